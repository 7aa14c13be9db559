// Stand-in for the driver module's error and status code tables (codes as the SDK's ErrorCode lists them).
using System.Collections.Generic;

namespace LORNEBEX
{
	internal static class DriverError
	{
		public const int PARAMETER = -106;
		public const int ODD_STRING_LENGTH = -108;
		public const int NO_DATA = -109;
		public const int UNKNOWN_MEM_ID = -113;
		public const int UNKNOWN_COMMAND = -117;
		public const int NULL_POINTER = -121;
		public const int UNKNOWN_TABLE_ID = -124;
		public const int ARRAY_BOUNDARY = -104;
		public const int OPEN_FILE = -129;
		public const int ALREADY_CONNECTED = -137;
		public const int NOT_CONNECTED = -138;
		public const int COM_PORT_NOT_FOUND = -1005;
		public const int USB_NO_DEVICE_FOUND = -1112;
		public const int TCP_SERVER_NOT_FOUND = -1204;
		public const int TCP_NO_CONNECTION = -1211;
		public const int TCP_SERVER_ADDRESS = -1212;
		public const int ISC_UNKNOWN_HANDLE = -4020;
		public const int ISC_PROTOCOL_LENGTH = -4030;
		public const int ISC_CHECKSUM = -4031;
		public const int ISC_FALSE_BUS_ADDRESS = -4037;
		public const int ISC_UNKNOWN_PARAMETER = -4050;
		public const int ISC_TASK_STILL_RUNNING = -4080;
		public const int ISC_TASK_NOT_STARTED = -4081;
		public const int ISC_TASK_PORT_ALREADY_IN_USE = -4086;
		public const int ISC_CRYPT_AUTHENT_PROCESS = -4092;

		private static readonly Dictionary<int, string> texts = new Dictionary<int, string>
		{
			{ 0, "OK" },
			{ -104, "array access out of boundary" },
			{ -106, "invalid parameter" },
			{ -108, "odd string length" },
			{ -109, "no data" },
			{ -113, "unknown memory id" },
			{ -117, "unknown command" },
			{ -118, "unsupported function" },
			{ -121, "null pointer" },
			{ -124, "unknown table id" },
			{ -129, "cannot open file" },
			{ -137, "already connected" },
			{ -138, "not connected" },
			{ -151, "task still running" },
			{ -200, "XML file not found" },
			{ -201, "XML file has no root element LORNEBEX" },
			{ -203, "XML tag not found or of an unknown type" },
			{ -204, "XML file not well formed" },
			{ -205, "XML tag has no valid value" },
			{ -206, "XML tag has not the expected attribute" },
			{ -1005, "port not found" },
			{ -1112, "no USB device found" },
			{ -1204, "server not found" },
			{ -1211, "no connection" },
			{ -1212, "invalid server address" },
			{ -4020, "unknown reader handle" },
			{ -4030, "protocol length error" },
			{ -4031, "checksum error" },
			{ -4037, "false bus address" },
			{ -4050, "unknown parameter" },
			{ -4080, "task still running" },
			{ -4081, "task not started" },
			{ -4086, "task port already in use" },
			{ -4092, "authentication failed" },
		};

		private static readonly Dictionary<int, string> statusTexts = new Dictionary<int, string>
		{
			{ 0x00, "OK" },
			{ 0x01, "no transponder" },
			{ 0x02, "data false" },
			{ 0x03, "write error" },
			{ 0x04, "address error" },
			{ 0x05, "wrong transponder type" },
			{ 0x10, "EEPROM failure" },
			{ 0x11, "parameter range error" },
			{ 0x12, "login request" },
			{ 0x13, "login error" },
			{ 0x14, "read protect" },
			{ 0x15, "write protect" },
			{ 0x19, "crypto processing error" },
			{ 0x80, "unknown command" },
			{ 0x81, "length error" },
			{ 0x82, "command not available" },
			{ 0x83, "RF communication error" },
			{ 0x84, "RF warning" },
			{ 0x93, "data buffer overflow" },
			{ 0x94, "more data" },
			{ 0x95, "ISO error" },
			{ 0x96, "ISO 14443 error" },
			{ 0x97, "crypto error" },
		};

		public static string Text(int code)
		{
			return texts.TryGetValue(code, out string t) ? t : "unknown error code " + code;
		}

		public static string StatusText(byte status)
		{
			return statusTexts.TryGetValue(status, out string t) ? t : "unknown status 0x" + status.ToString("X2");
		}
	}
}

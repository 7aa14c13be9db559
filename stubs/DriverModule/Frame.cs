// Stand-in for the driver's protocol framing: the reader's standard frame
// [len][bus][cmd][data][crc16] and advanced frame [02][lenHi][lenLo][bus][cmd][data][crc16]
// (CRC-16 with preset 0xFFFF and reflected polynomial 0x8408, low byte first on the wire).
using System;

namespace LORNEBEX
{
	internal static class Frame
	{
		public static ushort Crc(ReadOnlySpan<byte> data)
		{
			ushort crc = 0xFFFF;
			foreach (byte b in data)
			{
				crc ^= b;
				for (int i = 0; i < 8; i++)
					crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0x8408 : crc >> 1);
			}
			return crc;
		}

		/// <summary>A frame to or from bus address bus: body = command byte, [status,] data.</summary>
		public static byte[] Build(byte bus, byte[] body, bool advanced)
		{
			int head = advanced ? 3 : 1;
			byte[] f = new byte[head + 1 + body.Length + 2];
			if (advanced)
			{
				f[0] = 0x02;
				f[1] = (byte)(f.Length >> 8);
				f[2] = (byte)f.Length;
			}
			else
				f[0] = (byte)f.Length;
			f[head] = bus;
			body.CopyTo(f, head + 1);
			ushort crc = Crc(f.AsSpan(0, f.Length - 2));
			f[f.Length - 2] = (byte)crc;
			f[f.Length - 1] = (byte)(crc >> 8);
			return f;
		}

		/// <summary>Checks a frame's length and CRC; gives its bus address and body, or a driver error.</summary>
		public static int Split(byte[] f, out byte bus, out byte[] body)
		{
			bus = 0;
			body = null;
			if (f == null || f.Length < 5)
				return DriverError.ISC_PROTOCOL_LENGTH;
			bool advanced = f[0] == 0x02 && f.Length >= 7 && ((f[1] << 8) | f[2]) == f.Length;
			int head = advanced ? 3 : 1;
			if (!advanced && f[0] != f.Length)
				return DriverError.ISC_PROTOCOL_LENGTH;
			ushort crc = Crc(f.AsSpan(0, f.Length - 2));
			if (f[f.Length - 2] != (byte)crc || f[f.Length - 1] != (byte)(crc >> 8))
				return DriverError.ISC_CHECKSUM;
			bus = f[head];
			body = f.AsSpan(head + 1, f.Length - head - 3).ToArray();
			return 0;
		}
	}
}

// Stand-in for the driver module's logger and mutex: trace lines go to System.Diagnostics.Trace.
using System.Diagnostics;
using System.Threading;

namespace LORNEBEX
{
	public class NORTAVIO_Logger_MC
	{
		public const uint ERROR = 0x00000001;
		public const uint LOGLEVEL_LIB_NET = 0x00000010;
		public const uint LOGLEVEL_TCP_PORT_LAYER = 0x00000020;
		public const uint LOGLEVEL_USR0 = 0x00000040;
		public const uint LRF_COMMAND = 0x00000080;
		public const uint PARALOGLEVEL_DETAIL = 0x00000020;
		public const uint NORTAVIO_TRACE_EXCEPTION = 0x00010000;
		public const uint NORTAVIO_TRACE_PARAM0 = 0x00020000;
		public const uint NORTAVIO_TRACE_SELECT = 0x00040000;
		public const uint NORTAVIO_TRACE_UIFUNC = 0x00080000;
		public const uint IDA_COM_PORT = 4;
		public const uint IDA_USB_DEVICE_NUMBER = 5;

		private string props = "";

		public NORTAVIO_Logger_MC(ulong logFlags, int option, string startMessage)
		{
			Trace(LOGLEVEL_LIB_NET, startMessage);
		}

		public void Trace(uint logLevel, string text)
		{
			System.Diagnostics.Trace.WriteLine("[" + logLevel.ToString("X8") + props + "] " + text);
		}

		public void TraceWPara(uint logLevel, string function, uint paraLogLevel, string parameters)
		{
			Trace(logLevel, function + "(" + parameters + ")");
		}

		public void SetPropA(uint id, uint value)
		{
			props = " " + id + "=" + value;
		}

		public void SetPropA(uint portNumber, string host)
		{
			props = " " + host + ":" + portNumber;
		}

		public void Dispose()
		{
			Trace(LOGLEVEL_LIB_NET, "logger closed");
		}
	}

	/// <summary>The module's global lock: one per process, re-entrant for its owner thread.</summary>
	public class NORTAVIO_Mutex_MC
	{
		private static readonly object global = new object();

		public void Lock()
		{
			Monitor.Enter(global);
		}

		public void UnLock()
		{
			Monitor.Exit(global);
		}
	}
}

// Stand-in for the driver module's function unit object (antenna tuner / multiplexer on the reader).
namespace LORNEBEX
{
	public class NORTAVIO_ISCFunctionUnit_MC
	{
		private const int PENDING = DriverError.UNSUPPORTED;
		private readonly int fuType;

		public NORTAVIO_ISCFunctionUnit_MC(int readerHandle, int fuType)
		{
			this.fuType = fuType;
		}

		public int GetHandle() { return 0; }
		public int GetFUType() { return fuType; }
		public string GetErrorText(int error) { return DriverError.Text(error); }
		public int GetLastError() { return PENDING; }
		public string GetLibVersion() { return NORTAVIO_ISCReaderModule_MC.LIB_VERSION; }
		public int SendProtocol(byte cmdByte) { return PENDING; }
		public int GetData(string id, out bool data) { data = false; return PENDING; }
		public int GetData(string id, out byte data) { data = 0; return PENDING; }
		public int GetData(string id, out uint data) { data = 0; return PENDING; }
		public int GetData(string id, out long data) { data = 0; return PENDING; }
		public int GetData(string id, out string data) { data = null; return PENDING; }
		public int SetData(string id, bool data) { return PENDING; }
		public int SetData(string id, byte data) { return PENDING; }
		public int SetData(string id, uint data) { return PENDING; }
		public int SetData(string id, long data) { return PENDING; }
		public int SetData(string id, string data) { return PENDING; }
		public int AddChild(int outNr, int childHandle) { return PENDING; }
		public int DelChild(int outNr) { return PENDING; }
	}
}

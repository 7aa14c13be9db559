// Stand-in for the driver module: members whose work the stand-in does not do yet answer
// ERROR_UNSUPPORTED (-118). Each is moved to the file of its job when that job is made to work.
using System;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		private const int PENDING = DriverError.UNSUPPORTED;

		public int SendTclApduCommand(ref byte[] apduData, int apduLength, byte cid, byte nad, bool useCid, bool useNad, NortavioTclApduResponseDelegate responseDelegate) { return Result(PENDING); }
		public int SendTclPing(bool useCid, byte cid) { return Result(PENDING); }
		public int SendTclDeselect(bool useCid, byte cid) { return Result(PENDING); }
		public int GetTclIsoErrorCode() { return 0; }
		public int CancelTclApduCommand() { return Result(PENDING); }

		// Calls that reach the module through the C library (NativeExports.cs).
		internal int IsoCmdB2(byte bus, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen) { rspLen = 0; return PENDING; }
		internal int EpcCmdB3(byte bus, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen) { rspLen = 0; return PENDING; }
		internal int TranspCmdBD(int bus, byte mode, int rspLength, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen) { rspLen = 0; return PENDING; }
	}
}

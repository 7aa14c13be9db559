// Stand-in for the driver module: members whose work the stand-in does not do yet answer
// ERROR_UNSUPPORTED (-118). Each is moved to the file of its job when that job is made to work.
using System;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		private const int PENDING = DriverError.UNSUPPORTED;

		public int SendTransparent(string sendProtocol, bool calcCheckSum, out string recProtocol) { recProtocol = ""; return Result(PENDING); }
		public int BuildProtocol(byte cmdByte, out byte[] protocolBuffer) { protocolBuffer = null; return Err(PENDING); }
		public int SendQueueCommand(int mode, int commandCount, ref byte[] commandBuffer, int bufferLength, uint timeout, NortavioQueueResponseDelegate responseDelegate) { return Result(PENDING); }
		public int SendSAMCommand(int slot, ref byte[] sendProtocol, int length, uint timeout, NortavioSAMResponseDelegate responseDelegate) { return Result(PENDING); }
		public int SendTclApduCommand(ref byte[] apduData, int apduLength, byte cid, byte nad, bool useCid, bool useNad, NortavioTclApduResponseDelegate responseDelegate) { return Result(PENDING); }
		public int SendTclPing(bool useCid, byte cid) { return Result(PENDING); }
		public int SendTclDeselect(bool useCid, byte cid) { return Result(PENDING); }
		public int GetTclIsoErrorCode() { return 0; }
		public int CancelTclApduCommand() { return Result(PENDING); }

		public int StartAsyncTask(int taskID, int flags, object taskObject, int ipPort, int notifyWithAck, int inventoryTimeout, bool cryptoMode, string authentKey, NortavioNewTagDelegate newTagDelegate) { return Err(PENDING); }
		public int StartAsyncTask(int taskID, int flags, object taskObject, int ipPort, int notifyWithAck, int timeout, bool cryptoMode, string authentKey, bool keepAlive, int keepAliveIdleTime, int keepAliveIntervalTime, NortavioNewNotificationDelegate newNotificationDelegate) { return Err(PENDING); }
		public int StartAsyncScanTask(int ipPort, bool keepAlive, int keepAliveIdleTime, int keepAliveIntervalTime, NortavioScanEventDelegate scanEventDelegate) { return Err(PENDING); }
		public int CancelAsyncTask() { return Err(PENDING); }
		public void TriggerAsyncTask() { }

		// Calls that reach the module through the C library (NativeExports.cs).
		internal int AddIscEvent(IntPtr handler, int evt) { return PENDING; }
		internal int DelIscEvent(IntPtr handler, int evt) { return PENDING; }
		internal static int AddUsbEvent(IntPtr handler, int evt) { return PENDING; }
		internal static int DelUsbEvent(IntPtr handler, int evt) { return PENDING; }
		private void UsbEvent(bool connected) { }
		internal int SetOutput(byte bus, byte mode, byte numOut, ReadOnlySpan<byte> data) { return PENDING; }
		internal int IsoCmdB0(byte bus, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen) { rspLen = 0; return PENDING; }
		internal int IsoCmdB1(byte bus, int mode, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen) { rspLen = 0; return PENDING; }
		internal int IsoCmdB2(byte bus, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen) { rspLen = 0; return PENDING; }
		internal int EpcCmdB3(byte bus, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen) { rspLen = 0; return PENDING; }
		internal int TranspCmdBD(int bus, byte mode, int rspLength, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen) { rspLen = 0; return PENDING; }
		internal int TranspCmdBF(byte bus, int mode, int rspLength, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen) { rspLen = 0; return PENDING; }
		internal int SamCmdC0(byte bus, int slot, int timeout, ReadOnlySpan<byte> snd, Span<byte> rec, out int recLen) { recLen = 0; return PENDING; }
	}
}

// Stand-in for the driver module's SAM commands (reader command 0xC0): FEISC_0xC0_SAMCmd_Sync through the
// C library and SendSAMCommand, whose answer comes later through the SAM delegate. The APDU goes to the
// SAM in the named slot of the simulated reader; an empty slot answers status 0x01.
using System;
using System.Threading.Tasks;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		/// <summary>Delay [ms] of the SAM answer: the SDK stores its listener only after SendSAMCommand returned, and an earlier answer would find none.</summary>
		private const int SAM_ANSWER_TIME = 100;

		/// <summary>0xC0, raw form: request = slot, APDU; response = the SAM's answer (data, SW1 SW2).</summary>
		[RawCommand(0xC0)]
		private int Raw_0xC0(byte[] req, out byte[] rsp)
		{
			rsp = null;
			if (req.Length < 5)
				return 0x81;
			SimSam sam = Device.Sam(req[0]);
			if (sam == null)
				return 0x01;
			rsp = sam.Apdu(req.AsSpan(1).ToArray());
			return 0;
		}

		private static byte[] SamRequest(int slot, ReadOnlySpan<byte> apdu)
		{
			byte[] req = new byte[apdu.Length + 1];
			req[0] = (byte)slot;
			apdu.CopyTo(req.AsSpan(1));
			return req;
		}

		internal int SamCmdC0(byte bus, int slot, int timeout, ReadOnlySpan<byte> snd, Span<byte> rec, out int recLen)
		{
			recLen = 0;
			if (slot < 0 || slot > 255)
				return DriverError.PARAMETER;
			int status = ExecuteRaw(0xC0, SamRequest(slot, snd), out byte[] rsp, bus);
			return Copy(status, rsp, rec, out recLen);
		}

		/// <summary>Sends an APDU to the SAM in slot; the delegate gets (status, answer) on another thread after this returned.</summary>
		public int SendSAMCommand(int slot, ref byte[] sendProtocol, int length, uint timeout, NortavioSAMResponseDelegate responseDelegate)
		{
			byte[] req;
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret != 0)
					return Result(ret);
				if (sendProtocol == null || responseDelegate == null)
					return Result(DriverError.NULL_POINTER);
				if (slot < 0 || slot > 255 || length < 0 || length > sendProtocol.Length)
					return Result(DriverError.PARAMETER);
				req = SamRequest(slot, sendProtocol.AsSpan(0, length));
			}
			Task.Run(async () =>
			{
				await Task.Delay(SAM_ANSWER_TIME);
				int status;
				byte[] rsp = new byte[0];
				lock (Sync)
				{
					status = CheckAccess();
					if (status == 0)
						status = ExecuteRaw(0xC0, req, out rsp);
					Result(status);
				}
				responseDelegate(status, rsp);
			});
			return Result(0);
		}
	}
}

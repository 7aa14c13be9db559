// Stand-in for the driver module's ISO 14443-4 (T=CL) functions: an APDU to the selected card whose
// answer comes later through the APDU delegate (and can be cancelled while it is on its way), ping,
// deselect and the ISO error of the last exchange. They run the raw T=CL form of 0xB2 (0xBE).
using System;
using System.Threading.Tasks;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		private sealed class TclExchange
		{
			public byte[] Request;
			public NortavioTclApduResponseDelegate Delegate;
		}

		/// <summary>Status of a user abort, given to the delegate of a cancelled APDU.</summary>
		private const int TCL_USER_ABORT = -4280;
		private TclExchange tclPending;
		private int tclIsoError;

		/// <summary>One T=CL exchange (0x00 APDU, 0x01 ping, 0x02 deselect); status 0x96 keeps the card's ISO error.</summary>
		private int Tcl(byte function, byte[] apdu, out byte[] rsp)
		{
			byte[] req = new byte[2 + apdu.Length];
			req[0] = 0xBE;
			req[1] = function;
			apdu.CopyTo(req, 2);
			int status = ExecuteRaw(0xB2, req, out rsp);
			if (status == 0x96 && rsp.Length > 0)
				tclIsoError = rsp[0];
			return status;
		}

		/// <summary>
		/// Sends an APDU to the selected ISO 14443-4 card. The delegate gets (status, answer) on another thread
		/// after the card's frame waiting time (its setting "fwt", ms): 0 and the answer, 150 (0x96) and the ISO
		/// error, or another status with no data.
		/// </summary>
		public int SendTclApduCommand(ref byte[] apduData, int apduLength, byte cid, byte nad, bool useCid, bool useNad, NortavioTclApduResponseDelegate responseDelegate)
		{
			TclExchange x;
			int fwt;
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret != 0)
					return Result(ret);
				if (apduData == null || responseDelegate == null)
					return Result(DriverError.NULL_POINTER);
				if (apduLength < 1 || apduLength > apduData.Length)
					return Result(DriverError.PARAMETER);
				if (tclPending != null)
					return Result(DriverError.ISC_TASK_STILL_RUNNING);
				x = new TclExchange { Request = apduData.AsSpan(0, apduLength).ToArray(), Delegate = responseDelegate };
				tclPending = x;
				byte[] w;
				lock (Device.Sync)
				{
					w = Selected()?.Prop("fwt");
				}
				fwt = w != null && w.Length > 0 ? w[0] : 0;
			}
			Task.Run(async () =>
			{
				await Task.Delay(fwt);
				int status;
				byte[] rsp = new byte[0];
				lock (Sync)
				{
					if (tclPending != x)
						return;
					tclPending = null;
					status = CheckAccess();
					if (status == 0)
						status = Tcl(0x00, x.Request, out rsp);
					Result(status);
				}
				x.Delegate(status, rsp);
			});
			return Result(0);
		}

		public int SendTclPing(bool useCid, byte cid)
		{
			lock (Sync)
			{
				int ret = CheckAccess();
				return Result(ret != 0 ? ret : Tcl(0x01, new byte[0], out _));
			}
		}

		/// <summary>Deselects the selected card: it answers no T=CL frame until it is selected again.</summary>
		public int SendTclDeselect(bool useCid, byte cid)
		{
			lock (Sync)
			{
				int ret = CheckAccess();
				return Result(ret != 0 ? ret : Tcl(0x02, new byte[0], out _));
			}
		}

		public int GetTclIsoErrorCode()
		{
			return tclIsoError;
		}

		/// <summary>Aborts the APDU on its way: its delegate gets the user abort (-4280). Nothing on its way: 0.</summary>
		public int CancelTclApduCommand()
		{
			TclExchange x;
			lock (Sync)
			{
				x = tclPending;
				tclPending = null;
			}
			x?.Delegate(TCL_USER_ABORT, new byte[0]);
			return Result(0);
		}
	}
}

// Stand-in for the driver's event handlers: the protocol log (FEISC_AddEventHandler4DotNet: each frame
// that the simulated exchange sends and receives goes to the handlers as text or as raw frame) and the
// USB events (FEUSB_AddEventHandler4DotNet: the simulated USB device connected or disconnected).
// Handlers are native cdecl function pointers taking (ANSI string, event) or (device handle, device ID).
using System;
using System.Collections.Generic;
using System.Text;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		// Protocol events: 1 sent and received text, 2 sent text, 3 received text, 4 scanner frame,
		// 5 sent frame, 6 received frame (text = hex of the ASCII text, frame = hex of the bytes).
		private const int EVT_TRANSCEIVE_STRING = 1, EVT_SEND_STRING = 2, EVT_RECEIVE_STRING = 3, EVT_SCANNER_PRT = 4,
			EVT_SEND_PRT = 5, EVT_RECEIVE_PRT = 6;
		private const int USB_CONNECT = 1, USB_DISCONNECT = 2;

		/// <summary>Registered protocol handlers; a handler added twice for an event is kept twice until removed twice.</summary>
		private readonly List<(IntPtr fn, int evt)> iscEvents = new List<(IntPtr fn, int evt)>();
		private static readonly List<(IntPtr fn, int evt)> usbEvents = new List<(IntPtr fn, int evt)>();

		internal int AddIscEvent(IntPtr handler, int evt)
		{
			if (handler == IntPtr.Zero)
				return DriverError.NULL_POINTER;
			if (evt < EVT_TRANSCEIVE_STRING || evt > EVT_RECEIVE_PRT)
				return DriverError.PARAMETER;
			lock (iscEvents)
			{
				iscEvents.Add((handler, evt));
			}
			return 0;
		}

		internal int DelIscEvent(IntPtr handler, int evt)
		{
			lock (iscEvents)
			{
				return iscEvents.Remove((handler, evt)) ? 0 : DriverError.PARAMETER;
			}
		}

		partial void Protocol(byte cmdByte, byte[] req, int status, byte[] rsp)
		{
			if (iscEvents.Count == 0)
				return;
			bool advanced = protocolFrame == 2;
			byte[] send = new byte[1 + req.Length];
			send[0] = cmdByte;
			req.CopyTo(send, 1);
			LogFrame(Frame.Build(busAddress, send, advanced), EVT_SEND_STRING, EVT_SEND_PRT);
			// A negative status is an error of the driver: the reader answered nothing.
			if (status < 0)
				return;
			byte[] rec = new byte[2 + rsp.Length];
			rec[0] = cmdByte;
			rec[1] = (byte)status;
			rsp.CopyTo(rec, 2);
			LogFrame(Frame.Build(busAddress, rec, advanced), EVT_RECEIVE_STRING, EVT_RECEIVE_PRT);
		}

		/// <summary>Hands a frame to each handler registered for one of the events (once per handler and event).</summary>
		private void LogFrame(byte[] frame, params int[] evts)
		{
			List<(IntPtr fn, int evt)> calls = new List<(IntPtr fn, int evt)>();
			lock (iscEvents)
			{
				foreach (int evt in evts)
				{
					foreach ((IntPtr fn, int registered) in iscEvents)
					{
						bool covered = registered == evt || (registered == EVT_TRANSCEIVE_STRING && (evt == EVT_SEND_STRING || evt == EVT_RECEIVE_STRING));
						if (covered && !calls.Contains((fn, evt)))
							calls.Add((fn, evt));
					}
				}
			}
			string text = Hex.ToHex(Encoding.ASCII.GetBytes(BitConverter.ToString(frame).Replace('-', ' ')));
			foreach ((IntPtr fn, int evt) in calls)
				RaiseIsc(fn, evt == EVT_SEND_STRING || evt == EVT_RECEIVE_STRING ? text : Hex.ToHex(frame), evt);
		}

		private static unsafe void RaiseIsc(IntPtr fn, string protocol, int evt)
		{
			byte[] s = Encoding.ASCII.GetBytes(protocol + "\0");
			fixed (byte* p = s)
			{
				((delegate* unmanaged[Cdecl]<byte*, int, void>)fn)(p, evt);
			}
		}

		internal static int AddUsbEvent(IntPtr handler, int evt)
		{
			if (handler == IntPtr.Zero)
				return DriverError.NULL_POINTER;
			if (evt != USB_CONNECT && evt != USB_DISCONNECT)
				return DriverError.PARAMETER;
			lock (usbEvents)
			{
				usbEvents.Add((handler, evt));
			}
			return 0;
		}

		internal static int DelUsbEvent(IntPtr handler, int evt)
		{
			lock (usbEvents)
			{
				return usbEvents.Remove((handler, evt)) ? 0 : DriverError.PARAMETER;
			}
		}

		/// <summary>Tells the USB handlers that this module's USB device was connected or disconnected.</summary>
		private unsafe void UsbEvent(bool connected)
		{
			int evt = connected ? USB_CONNECT : USB_DISCONNECT;
			List<IntPtr> calls = new List<IntPtr>();
			lock (usbEvents)
			{
				foreach ((IntPtr fn, int registered) in usbEvents)
				{
					if (registered == evt && !calls.Contains(fn))
						calls.Add(fn);
				}
			}
			long deviceID = SimReader.Current.Settings.UsbDeviceId;
			foreach (IntPtr fn in calls)
				((delegate* unmanaged[Cdecl]<int, long, void>)fn)(handle, deviceID);
		}
	}
}

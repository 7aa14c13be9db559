// Stand-in for the driver's native libraries (managed side): the C library stubs/native/driver_sim.c
// exports the feisc/fetcp/feusb functions and hands each call to the entry points below, which the
// module initializer registers with every copy of the library beside this assembly.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace LORNEBEX
{
	internal static unsafe class NativeExports
	{
		/// <summary>Room assumed when the caller passes rspLen 0: its smallest such buffer (the my-d move handler's) has 64 bytes.</summary>
		private const int DEFAULT_RSP_CAPACITY = 64;
		private static readonly string[] libraries = { "feisc.dll", "fetcp.dll", "feusb.dll", "feisc" };

		[ModuleInitializer]
		internal static void Register()
		{
			void*[] entries =
			{
				(delegate* unmanaged<int, byte, byte, byte, byte*, int>)&SetOutput,
				(delegate* unmanaged<int, byte, byte*, int, byte*, int*, int, int>)&Iso0xB0,
				(delegate* unmanaged<int, byte, int, byte*, int, byte*, int*, int, int>)&Iso0xB1,
				(delegate* unmanaged<int, byte, byte*, int, byte*, int*, int, int>)&Iso0xB2,
				(delegate* unmanaged<int, byte, byte*, int, byte*, int*, int, int>)&Epc0xB3,
				(delegate* unmanaged<int, int, byte, int, byte*, int, byte*, int*, int, int>)&Transp0xBD,
				(delegate* unmanaged<int, byte, int, int, byte*, int, byte*, int*, int, int>)&Transp0xBF,
				(delegate* unmanaged<int, byte, int, int, byte*, int, byte*, int*, int>)&Sam0xC0,
				(delegate* unmanaged<int, IntPtr, int, int>)&IscAddEvent,
				(delegate* unmanaged<int, IntPtr, int, int>)&IscDelEvent,
				(delegate* unmanaged<byte*, int, int>)&TcpSocketState,
				(delegate* unmanaged<int, byte*, int>)&TcpErrorText,
				(delegate* unmanaged<int, IntPtr, int, int>)&UsbAddEvent,
				(delegate* unmanaged<int, IntPtr, int, int>)&UsbDelEvent,
			};
			foreach (string name in libraries)
			{
				if (!NativeLibrary.TryLoad(name, typeof(NativeExports).Assembly, null, out IntPtr lib) ||
					!NativeLibrary.TryGetExport(lib, "SIM_Register", out IntPtr register))
					continue;
				for (int i = 0; i < entries.Length; i++)
					((delegate* unmanaged<int, void*, void>)register)(i, entries[i]);
			}
		}

		private static NORTAVIO_ISCReaderModule_MC Module(int hnd)
		{
			return NORTAVIO_ISCReaderModule_MC.FromHandle(hnd);
		}

		/// <summary>Runs a call for a reader handle, sent to bus; exceptions must not cross into native code.</summary>
		private static int Call(int hnd, int bus, Func<NORTAVIO_ISCReaderModule_MC, int> call)
		{
			NORTAVIO_ISCReaderModule_MC m = Module(hnd);
			if (m == null)
				return DriverError.ISC_UNKNOWN_HANDLE;
			try
			{
				lock (m.Sync)
				{
					int ret = m.CheckAccess();
					if (ret == 0 && m.FalseBus(bus))
						ret = DriverError.ISC_FALSE_BUS_ADDRESS;
					return m.Result(ret != 0 ? ret : call(m));
				}
			}
			catch (Exception)
			{
				return DriverError.ISC_UNKNOWN_PARAMETER;
			}
		}

		private static int Capacity(int* len)
		{
			return *len > 0 ? *len : DEFAULT_RSP_CAPACITY;
		}

		[UnmanagedCallersOnly]
		private static int SetOutput(int hnd, byte bus, byte mode, byte numOut, byte* data)
		{
			return Call(hnd, bus, m => m.SetOutput(bus, mode, numOut, new ReadOnlySpan<byte>(data, 256)));
		}

		[UnmanagedCallersOnly]
		private static int Iso0xB0(int hnd, byte bus, byte* req, int reqLen, byte* rsp, int* rspLen, int fmt)
		{
			int n = 0, cap = Capacity(rspLen);
			int ret = Call(hnd, bus, m => m.IsoCmdB0(bus, new ReadOnlySpan<byte>(req, reqLen), new Span<byte>(rsp, cap), out n));
			*rspLen = n;
			return ret;
		}

		[UnmanagedCallersOnly]
		private static int Iso0xB1(int hnd, byte bus, int mode, byte* req, int reqLen, byte* rsp, int* rspLen, int fmt)
		{
			int n = 0, cap = Capacity(rspLen);
			int ret = Call(hnd, bus, m => m.IsoCmdB1(bus, mode, new ReadOnlySpan<byte>(req, reqLen), new Span<byte>(rsp, cap), out n));
			*rspLen = n;
			return ret;
		}

		[UnmanagedCallersOnly]
		private static int Iso0xB2(int hnd, byte bus, byte* req, int reqLen, byte* rsp, int* rspLen, int fmt)
		{
			int n = 0, cap = Capacity(rspLen);
			int ret = Call(hnd, bus, m => m.IsoCmdB2(bus, new ReadOnlySpan<byte>(req, reqLen), new Span<byte>(rsp, cap), out n));
			*rspLen = n;
			return ret;
		}

		[UnmanagedCallersOnly]
		private static int Epc0xB3(int hnd, byte bus, byte* req, int reqLen, byte* rsp, int* rspLen, int fmt)
		{
			int n = 0, cap = Capacity(rspLen);
			int ret = Call(hnd, bus, m => m.EpcCmdB3(bus, new ReadOnlySpan<byte>(req, reqLen), new Span<byte>(rsp, cap), out n));
			*rspLen = n;
			return ret;
		}

		[UnmanagedCallersOnly]
		private static int Transp0xBD(int hnd, int bus, byte mode, int rspLength, byte* req, int reqLen, byte* rsp, int* rspLen, int fmt)
		{
			int n = 0, cap = Capacity(rspLen);
			int ret = Call(hnd, bus, m => m.TranspCmdBD(bus, mode, rspLength, new ReadOnlySpan<byte>(req, reqLen), new Span<byte>(rsp, cap), out n));
			*rspLen = n;
			return ret;
		}

		[UnmanagedCallersOnly]
		private static int Transp0xBF(int hnd, byte bus, int mode, int rspLength, byte* req, int reqLen, byte* rsp, int* rspLen, int fmt)
		{
			int n = 0, cap = Capacity(rspLen);
			int ret = Call(hnd, bus, m => m.TranspCmdBF(bus, mode, rspLength, new ReadOnlySpan<byte>(req, reqLen), new Span<byte>(rsp, cap), out n));
			*rspLen = n;
			return ret;
		}

		[UnmanagedCallersOnly]
		private static int Sam0xC0(int hnd, byte bus, int slot, int timeout, byte* snd, int sndLen, byte* rec, int* recLen)
		{
			int n = 0, cap = Capacity(recLen);
			int ret = Call(hnd, bus, m => m.SamCmdC0(bus, slot, timeout, new ReadOnlySpan<byte>(snd, sndLen), new Span<byte>(rec, cap), out n));
			*recLen = n;
			return ret;
		}

		[UnmanagedCallersOnly]
		private static int IscAddEvent(int hnd, IntPtr d, int evt)
		{
			NORTAVIO_ISCReaderModule_MC m = Module(hnd);
			return m == null ? DriverError.ISC_UNKNOWN_HANDLE : m.AddIscEvent(d, evt);
		}

		[UnmanagedCallersOnly]
		private static int IscDelEvent(int hnd, IntPtr d, int evt)
		{
			NORTAVIO_ISCReaderModule_MC m = Module(hnd);
			return m == null ? DriverError.ISC_UNKNOWN_HANDLE : m.DelIscEvent(d, evt);
		}

		[UnmanagedCallersOnly]
		private static int TcpSocketState(byte* host, int port)
		{
			return host == null ? DriverError.TCP_SERVER_ADDRESS : NORTAVIO_ISCReaderModule_MC.SocketState(Marshal.PtrToStringAnsi((IntPtr)host), port);
		}

		[UnmanagedCallersOnly]
		private static int TcpErrorText(int error, byte* text)
		{
			byte[] t = Encoding.ASCII.GetBytes(DriverError.Text(error));
			int n = Math.Min(t.Length, 255);
			for (int i = 0; i < n; i++)
				text[i] = t[i];
			text[n] = 0;
			return 0;
		}

		[UnmanagedCallersOnly]
		private static int UsbAddEvent(int hnd, IntPtr d, int evt)
		{
			return NORTAVIO_ISCReaderModule_MC.AddUsbEvent(d, evt);
		}

		[UnmanagedCallersOnly]
		private static int UsbDelEvent(int hnd, IntPtr d, int evt)
		{
			return NORTAVIO_ISCReaderModule_MC.DelUsbEvent(d, evt);
		}
	}
}

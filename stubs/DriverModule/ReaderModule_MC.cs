// Stand-in for the driver module's reader object: the port to the simulated reader, the parameter
// store, the reader info/diagnostic pages, the record tables and the protocol engine. Each command
// of the protocol engine is a method marked [Command(0xNN)] in one of the ReaderModule_MC.*.cs files.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace LORNEBEX
{
	[AttributeUsage(AttributeTargets.Method)]
	internal sealed class CommandAttribute : Attribute
	{
		public readonly byte Cmd;
		public CommandAttribute(byte cmd) { Cmd = cmd; }
	}

	/// <summary>A command on raw request data (the frame's data after the command byte); gives the data after the status byte.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	internal sealed class RawCommandAttribute : Attribute
	{
		public readonly byte Cmd;
		public RawCommandAttribute(byte cmd) { Cmd = cmd; }
	}

	internal delegate int RawHandler(NORTAVIO_ISCReaderModule_MC m, byte[] req, out byte[] rsp);

	public partial class NORTAVIO_ISCReaderModule_MC
	{
		public const string LIB_VERSION = "05.06.00";

		private enum Port { None, COM, TCP, USB }

		private static readonly Dictionary<int, NORTAVIO_ISCReaderModule_MC> modules = new Dictionary<int, NORTAVIO_ISCReaderModule_MC>();
		private static readonly Dictionary<byte, Func<NORTAVIO_ISCReaderModule_MC, int>> commands = new Dictionary<byte, Func<NORTAVIO_ISCReaderModule_MC, int>>();
		private static readonly Dictionary<byte, RawHandler> rawCommands = new Dictionary<byte, RawHandler>();
		private static int nextHandle = 1;

		internal readonly object Sync = new object();
		internal readonly TmpStore Tmp = new TmpStore();
		internal readonly SimTable BrmTable = new SimTable(256);
		internal readonly SimTable IsoTable = new SimTable(256);
		/// <summary>The simulated reader while a port is open, else null.</summary>
		internal SimReader Device;

		private readonly int handle;
		private Port port = Port.None;
		private string tcpHost;
		private int tcpPort;
		private readonly Dictionary<string, string> portPara = new Dictionary<string, string>();
		private readonly Dictionary<string, string> logPara = new Dictionary<string, string>();
		private byte busAddress = 255;
		private byte readerType;
		private uint protocolFrame = 1;
		private bool authenticated;
		private int lastError;
		private int lastStatus;
		private Dictionary<string, Dictionary<string, string>> info;
		private Dictionary<string, Dictionary<string, string>> diag;

		static NORTAVIO_ISCReaderModule_MC()
		{
			foreach (MethodInfo m in typeof(NORTAVIO_ISCReaderModule_MC).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				CommandAttribute a = m.GetCustomAttribute<CommandAttribute>();
				if (a != null)
					commands[a.Cmd] = (Func<NORTAVIO_ISCReaderModule_MC, int>)Delegate.CreateDelegate(typeof(Func<NORTAVIO_ISCReaderModule_MC, int>), m);
				RawCommandAttribute r = m.GetCustomAttribute<RawCommandAttribute>();
				if (r != null)
					rawCommands[r.Cmd] = (RawHandler)Delegate.CreateDelegate(typeof(RawHandler), m);
			}
		}

		public NORTAVIO_ISCReaderModule_MC(string version)
		{
			lock (modules)
			{
				handle = nextHandle++;
				modules.Add(handle, this);
			}
		}

		/// <summary>The module object that owns a module or reader handle, or null.</summary>
		internal static NORTAVIO_ISCReaderModule_MC FromHandle(int handle)
		{
			lock (modules)
			{
				return modules.TryGetValue(handle, out NORTAVIO_ISCReaderModule_MC m) ? m : null;
			}
		}

		internal static List<NORTAVIO_ISCReaderModule_MC> All()
		{
			lock (modules)
			{
				return new List<NORTAVIO_ISCReaderModule_MC>(modules.Values);
			}
		}

		public void Dispose()
		{
			CancelAsyncTask();
			DisConnect();
			lock (modules)
			{
				modules.Remove(handle);
			}
		}

		public int GetHandle() { return handle; }
		public int GetReaderHnd() { return handle; }
		public string GetLibVersion() { return LIB_VERSION; }

		public int EvalLibDependencies(out string message)
		{
			message = GetDependentLibVersions();
			return 0;
		}

		public string GetDependentLibVersions()
		{
			return Misc.DependentLibVersions();
		}

		public int InitUnitTest()
		{
			lock (Sync)
			{
				Tmp.Mem.AsSpan().Clear();
				BrmTable.Reset();
				IsoTable.Reset();
				lastError = 0;
				lastStatus = 0;
				return 0;
			}
		}

		#region errors

		/// <summary>Records and returns a result: a negative value is the last error, others the last status.</summary>
		internal int Result(int ret)
		{
			if (ret < 0)
				lastError = ret;
			else
			{
				lastError = 0;
				lastStatus = ret;
			}
			return ret;
		}

		/// <summary>Records and returns the result of a call that sends nothing to the reader.</summary>
		internal int Err(int ret)
		{
			lastError = ret < 0 ? ret : 0;
			return ret;
		}

		public int GetLastError() { return lastError; }
		public int GetLastStatus() { return lastStatus; }
		public void SetLastError(int error) { lastError = error; }
		public string GetErrorText(int error) { return DriverError.Text(error); }
		public string GetStatusText(byte status) { return DriverError.StatusText(status); }

		#endregion

		#region port

		public int ConnectCOMM(int portNumber)
		{
			lock (Sync)
			{
				if (port != Port.None)
					return Result(DriverError.ALREADY_CONNECTED);
				SimReader r = SimReader.Current;
				if (portNumber != r.Settings.ComPort)
					return Result(DriverError.COM_PORT_NOT_FOUND);
				Open(r, Port.COM);
				return Result(0);
			}
		}

		public int ConnectTCP(string host, int portNumber)
		{
			lock (Sync)
			{
				if (port != Port.None)
					return Result(DriverError.ALREADY_CONNECTED);
				if (string.IsNullOrWhiteSpace(host))
					return Result(DriverError.TCP_SERVER_ADDRESS);
				SimReader r = SimReader.Current;
				if (!string.Equals(host, r.Settings.TcpHost, StringComparison.OrdinalIgnoreCase) || portNumber != r.Settings.TcpPort)
					return Result(DriverError.TCP_SERVER_NOT_FOUND);
				tcpHost = host;
				tcpPort = portNumber;
				Open(r, Port.TCP);
				return Result(0);
			}
		}

		/// <summary>Opens the USB device with the given serial number; -1 takes the first device.</summary>
		public int ConnectUSB(int deviceID)
		{
			lock (Sync)
			{
				if (port != Port.None)
					return Result(DriverError.ALREADY_CONNECTED);
				SimReader r = SimReader.Current;
				if (deviceID != -1 && deviceID != r.Settings.UsbDeviceId)
					return Result(DriverError.USB_NO_DEVICE_FOUND);
				Open(r, Port.USB);
			}
			UsbEvent(true);
			return Result(0);
		}

		private void Open(SimReader r, Port p)
		{
			Device = r;
			port = p;
			authenticated = false;
			busAddress = r.Settings.BusAddress;
		}

		public int DisConnect()
		{
			bool usb;
			lock (Sync)
			{
				if (port == Port.None)
					return Result(0);
				usb = port == Port.USB;
				port = Port.None;
				Device = null;
				info = null;
				diag = null;
				authenticated = false;
			}
			if (usb)
				UsbEvent(false);
			return Result(0);
		}

		public bool IsConnected() { return port != Port.None; }

		/// <summary>Socket state of this module's TCP connection: 1 = established.</summary>
		public int GetTcpConnectionState()
		{
			return port == Port.TCP ? 1 : Result(DriverError.TCP_NO_CONNECTION);
		}

		/// <summary>State of the socket that a module of this process holds to host:port.</summary>
		internal static int SocketState(string host, int portNumber)
		{
			foreach (NORTAVIO_ISCReaderModule_MC m in All())
			{
				if (m.port == Port.TCP && m.tcpPort == portNumber && string.Equals(m.tcpHost, host, StringComparison.OrdinalIgnoreCase))
					return 1;
			}
			return DriverError.TCP_NO_CONNECTION;
		}

		/// <summary>Baud rate search: 25 when the reader asks for authentication first.</summary>
		public int FindBaudRate()
		{
			if (port != Port.COM)
				return Result(DriverError.NOT_CONNECTED);
			return Result(Device.Settings.AuthentRequired && !authenticated ? 25 : 0);
		}

		/// <summary>AES host authentication: type 0/1/2 = AES-128/192/256 with a 32/48/64 hex-digit key.</summary>
		public int ReaderAuthentication(byte authentType, string authentKey)
		{
			lock (Sync)
			{
				if (port == Port.None)
					return Result(DriverError.NOT_CONNECTED);
				if (authentType > 2 || authentKey == null || authentKey.Length != 32 + 16 * authentType || Hex.ToBytes(authentKey) == null)
					return Result(DriverError.PARAMETER);
				if (!string.Equals(authentKey, Device.Settings.AuthentKey, StringComparison.OrdinalIgnoreCase))
					return Result(DriverError.ISC_CRYPT_AUTHENT_PROCESS);
				authenticated = true;
				return Result(0);
			}
		}

		/// <summary>True if the reader may be talked to; else the status or error that it answers.</summary>
		internal int CheckAccess()
		{
			if (port == Port.None)
				return DriverError.NOT_CONNECTED;
			if (Device.Settings.AuthentRequired && !authenticated)
				return 18;
			return 0;
		}

		/// <summary>True for a bus address that is neither the reader's nor the broadcast 255: no reader answers.</summary>
		internal bool FalseBus(int bus)
		{
			return bus != 255 && bus != Device.Settings.BusAddress;
		}

		public int SetPortPara(string parameter, string val)
		{
			if (parameter == null || val == null)
				return Err(DriverError.NULL_POINTER);
			portPara[parameter.ToUpperInvariant()] = val;
			return Err(0);
		}

		public string GetPortPara(string parameter)
		{
			if (parameter != null && portPara.TryGetValue(parameter.ToUpperInvariant(), out string v))
			{
				Err(0);
				return v;
			}
			Err(DriverError.ISC_UNKNOWN_PARAMETER);
			return "";
		}

		public int SetLogPara(string parameter, string value)
		{
			if (parameter == null || value == null)
				return Err(DriverError.NULL_POINTER);
			logPara[parameter] = value;
			return Err(0);
		}

		public int SetProtocolFrameSupport(uint frame)
		{
			if (frame != 1 && frame != 2)
				return Err(DriverError.PARAMETER);
			protocolFrame = frame;
			return Err(0);
		}

		public int GetProtocolFrameSupport()
		{
			Err(0);
			return (int)protocolFrame;
		}

		public void SetBusAddress(byte address) { busAddress = address; }
		public byte GetBusAddress() { return busAddress; }

		public string GetFamilyCode()
		{
			return Device != null ? Device.Settings.Family : "ISC";
		}

		public string GetReaderName()
		{
			return Device != null ? Device.Settings.Name : Misc.ReaderName(readerType);
		}

		public byte GetReaderType() { return readerType; }

		public int SetReaderType(uint type)
		{
			if (type > 255)
				return Err(DriverError.PARAMETER);
			readerType = (byte)type;
			return Err(0);
		}

		public string GetTransponderName(byte type)
		{
			return Misc.TransponderName(type);
		}

		#endregion

		#region reader info and diagnostic

		/// <summary>Reads every info page of the reader (command 0x66 for each mode).</summary>
		public int ReadReaderInfo()
		{
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret == 0 && FalseBus(busAddress))
					ret = DriverError.ISC_FALSE_BUS_ADDRESS;
				if (ret != 0)
					return Result(ret);
				info = Device.Settings.ReaderInfo;
				readerType = Device.ReaderType;
				return Result(0);
			}
		}

		public int GetReaderInfo(byte mode, out bool data)
		{
			data = info != null && info.ContainsKey(mode.ToString("X2"));
			return 0;
		}

		public int GetReaderInfo(byte mode, int dataID, out byte data)
		{
			byte[] v = Page(info, mode.ToString("X2"), dataID.ToString("X2"));
			data = v.Length > 0 ? v[0] : (byte)0;
			return 0;
		}

		public int GetReaderInfo(byte mode, int dataID, out byte[] data)
		{
			data = Page(info, mode.ToString("X2"), dataID.ToString("X2"));
			return 0;
		}

		public int GetReaderInfo(byte mode, int dataID, out string data)
		{
			data = Encoding.ASCII.GetString(Page(info, mode.ToString("X2"), dataID.ToString("X2"))).TrimEnd('\0');
			return 0;
		}

		public string GetReaderInfoReport()
		{
			return Report("Reader Info", info);
		}

		/// <summary>Reads the reader's diagnostic pages (command 0x6E).</summary>
		public int ReadReaderDiagnostic()
		{
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret == 0 && FalseBus(busAddress))
					ret = DriverError.ISC_FALSE_BUS_ADDRESS;
				if (ret != 0)
					return Result(ret);
				diag = Device.Settings.Diagnostic;
				return Result(0);
			}
		}

		public int GetReaderDiag(int mode, out bool data)
		{
			data = diag != null && diag.ContainsKey(mode.ToString("X2"));
			return 0;
		}

		public int GetReaderDiag(int mode, int dataID, out byte data)
		{
			byte[] v = Page(diag, mode.ToString("X2"), dataID.ToString());
			data = v.Length > 0 ? v[0] : (byte)0;
			return 0;
		}

		public int GetReaderDiag(int mode, int dataID, out uint data)
		{
			data = 0;
			foreach (byte b in Page(diag, mode.ToString("X2"), dataID.ToString()))
				data = (data << 8) | b;
			return 0;
		}

		public int GetReaderDiag(int mode, int dataID, out string data)
		{
			data = Encoding.ASCII.GetString(Page(diag, mode.ToString("X2"), dataID.ToString())).TrimEnd('\0');
			return 0;
		}

		public string GetReaderDiagReport()
		{
			return Report("Reader Diagnostic", diag);
		}

		/// <summary>Replaces one diagnostic page, as a diagnostic notification delivers it.</summary>
		internal void SetDiagPage(string mode, Dictionary<string, string> page)
		{
			diag = diag == null ? new Dictionary<string, Dictionary<string, string>>() : new Dictionary<string, Dictionary<string, string>>(diag);
			diag[mode] = page;
		}

		private static byte[] Page(Dictionary<string, Dictionary<string, string>> pages, string mode, string key)
		{
			if (pages != null && pages.TryGetValue(mode, out Dictionary<string, string> page) && page.TryGetValue(key, out string hex))
				return Hex.ToBytes(hex) ?? new byte[0];
			return new byte[0];
		}

		private static string Report(string title, Dictionary<string, Dictionary<string, string>> pages)
		{
			StringBuilder sb = new StringBuilder(title + "\n");
			if (pages != null)
			{
				foreach (KeyValuePair<string, Dictionary<string, string>> page in pages)
				{
					sb.Append("Mode 0x" + page.Key + ":");
					foreach (KeyValuePair<string, string> f in page.Value)
						sb.Append(" " + f.Key + "=" + f.Value);
					sb.Append('\n');
				}
			}
			return sb.ToString();
		}

		#endregion

		#region parameter store

		public int GetData(string id, out bool data)
		{
			lock (Sync)
			{
				int ret = Tmp.GetValue(id, out ulong v);
				data = v != 0;
				return Err(ret);
			}
		}

		public int GetData(string id, out byte data)
		{
			lock (Sync)
			{
				int ret = Tmp.GetValue(id, out ulong v);
				data = (byte)v;
				return Err(ret);
			}
		}

		public int GetData(string id, out uint data)
		{
			lock (Sync)
			{
				int ret = Tmp.GetValue(id, out ulong v);
				data = (uint)v;
				return Err(ret);
			}
		}

		public int GetData(string id, out long data)
		{
			lock (Sync)
			{
				int ret = Tmp.GetValue(id, out ulong v);
				data = (long)v;
				return Err(ret);
			}
		}

		public int GetData(string id, out string data)
		{
			lock (Sync)
				return Err(Tmp.GetString(id, out data));
		}

		public int GetData(string id, out byte[] data, int dataLength)
		{
			lock (Sync)
			{
				int ret = Tmp.GetBytes(id, out byte[] field);
				data = null;
				if (ret == 0)
				{
					data = new byte[dataLength];
					Array.Copy(field, data, Math.Min(dataLength, field.Length));
				}
				return Err(ret);
			}
		}

		public int GetData(int address, out byte[] data, int length, int memID)
		{
			lock (Sync)
				return Err(Tmp.GetBytes(address, length, memID, out data));
		}

		public int SetData(string id, bool data) { lock (Sync) return Err(Tmp.SetValue(id, data ? 1UL : 0UL)); }
		public int SetData(string id, byte data) { lock (Sync) return Err(Tmp.SetValue(id, data)); }
		public int SetData(string id, uint data) { lock (Sync) return Err(Tmp.SetValue(id, data)); }
		public int SetData(string id, long data) { lock (Sync) return Err(Tmp.SetValue(id, (ulong)data)); }
		public int SetData(string id, string data) { lock (Sync) return Err(Tmp.SetString(id, data)); }
		public int SetData(string id, ref byte[] data, int dataLength) { lock (Sync) return Err(Tmp.SetBytes(id, data, dataLength)); }

		#endregion

		#region protocol engine

		/// <summary>
		/// Runs one reader command: its request is taken from the parameter store (and the tables),
		/// its response is written back there. Returns the reader's status byte or a negative error.
		/// </summary>
		public int SendProtocol(byte cmdByte)
		{
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret != 0)
					return Result(ret);
				return Result(Execute(cmdByte, out _));
			}
		}

		/// <summary>
		/// Runs a command of the protocol engine sent to bus (-1: the module's bus address); an unknown command gets status 0x80.
		/// Gives the response data: the store fields the command wrote (the fields it read are its request data).
		/// </summary>
		internal int Execute(byte cmdByte, out byte[] rsp, int bus = -1)
		{
			int status = FalseBus(bus < 0 ? busAddress : bus) ? DriverError.ISC_FALSE_BUS_ADDRESS : 0x80;
			Tmp.Read = new List<byte>();
			Tmp.Written = new List<byte>();
			if (status > 0 && commands.TryGetValue(cmdByte, out Func<NORTAVIO_ISCReaderModule_MC, int> cmd))
			{
				lock (Device.Sync)
				{
					status = cmd(this);
				}
			}
			byte[] req = Tmp.Read.ToArray();
			rsp = Tmp.Written.ToArray();
			Tmp.Read = Tmp.Written = null;
			Protocol(cmdByte, req, status, rsp);
			return status;
		}

		/// <summary>
		/// Sends a command with the given request data (hex, the frame's data after the command byte)
		/// and gives the response data (hex, the frame's data after the status byte).
		/// </summary>
		public int SendProtocol(byte cmdByte, string requestData, out string responseData)
		{
			responseData = "";
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret != 0)
					return Result(ret);
				byte[] req = Hex.ToBytes(requestData ?? "");
				if (req == null)
					return Result(DriverError.ODD_STRING_LENGTH);
				ret = ExecuteRaw(cmdByte, req, out byte[] rsp);
				responseData = Hex.ToHex(rsp);
				return Result(ret);
			}
		}

		/// <summary>Runs a command on raw request data sent to bus (-1: the module's bus address); an unknown command gets status 0x80.</summary>
		internal int ExecuteRaw(byte cmdByte, byte[] req, out byte[] rsp, int bus = -1)
		{
			rsp = null;
			int status = FalseBus(bus < 0 ? busAddress : bus) ? DriverError.ISC_FALSE_BUS_ADDRESS : 0x80;
			if (status > 0 && rawCommands.TryGetValue(cmdByte, out RawHandler cmd))
			{
				lock (Device.Sync)
				{
					status = cmd(this, req, out rsp);
				}
			}
			rsp ??= new byte[0];
			Protocol(cmdByte, req, status, rsp);
			return status;
		}

		/// <summary>Reports one exchange with the reader (request and, for a status, response) to the protocol log.</summary>
		partial void Protocol(byte cmdByte, byte[] req, int status, byte[] rsp);

		#endregion
	}
}

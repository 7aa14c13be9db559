// Stand-in for the driver module's function unit object (antenna tuner / multiplexer on the reader).
// Each object has its own ID-addressed store (IDs "03 10 BBB OO LL SB BC" as NortavioIscFunctionUnitID:
// block 0 the unit's address, 1 software version, 2 multiplexer outputs, 3 antenna values, 4 tuner
// output/new address/mode, 5 and 6 UHF multiplexer power, error flags and last state) that SendProtocol
// exchanges with the unit on the simulated reader:
//   0x01 read  - the unit's values (blocks 1..6) into the store;
//   0x02 write - the unit's settable values from the store (multiplexer: block 2; tuner, antenna:
//                capacitors C1/C2 of block 3 and block 4).
// A multiplexer is addressed by its MUX address, a tuner or antenna by its DAT address. A unit that the
// settings place behind a multiplexer output answers only through it: its object must be the child
// (AddChild) at that output of a multiplexer object that reaches that multiplexer.
using System;
using System.Collections.Generic;

namespace LORNEBEX
{
	public class NORTAVIO_ISCFunctionUnit_MC
	{
		private const string MUX_ADR = "03 10 00 00 01 00 00";
		private const string DAT_ADR = "03 10 00 01 01 00 00";
		private const int BLOCK = 32;

		private static readonly Dictionary<int, NORTAVIO_ISCFunctionUnit_MC> units = new Dictionary<int, NORTAVIO_ISCFunctionUnit_MC>();
		private static int nextHandle = 1;

		private readonly int readerHandle;
		private readonly int fuType;
		private readonly int handle;
		private readonly TmpStore store = new TmpStore();
		private readonly NORTAVIO_ISCFunctionUnit_MC[] children = new NORTAVIO_ISCFunctionUnit_MC[8];
		private NORTAVIO_ISCFunctionUnit_MC parent;
		private int parentOutput;
		private int lastError;

		/// <summary>A unit object on the reader module of readerHandle; its handle stays 0 for an unknown reader or type.</summary>
		public NORTAVIO_ISCFunctionUnit_MC(int readerHandle, int fuType)
		{
			this.readerHandle = readerHandle;
			this.fuType = fuType;
			if (NORTAVIO_ISCReaderModule_MC.FromHandle(readerHandle) == null || (fuType != 1 && fuType != 10 && fuType != 11 && fuType != 12))
				return;
			lock (units)
			{
				handle = nextHandle++;
				units.Add(handle, this);
			}
		}

		private bool IsMux
		{
			get { return fuType == 10 || fuType == 12; }
		}

		private int Err(int ret)
		{
			lastError = ret < 0 ? ret : 0;
			return ret;
		}

		public int GetHandle() { return handle; }
		public int GetFUType() { return fuType; }
		public string GetErrorText(int error) { return DriverError.Text(error); }
		public int GetLastError() { return lastError; }
		public string GetLibVersion() { return NORTAVIO_ISCReaderModule_MC.LIB_VERSION; }

		/// <summary>Runs a unit command through the reader; returns the status (0x80 unknown command) or a negative error.</summary>
		public int SendProtocol(byte cmdByte)
		{
			NORTAVIO_ISCReaderModule_MC m = NORTAVIO_ISCReaderModule_MC.FromHandle(readerHandle);
			if (m == null)
				return Err(DriverError.ISC_UNKNOWN_HANDLE);
			lock (m.Sync)
			{
				int ret = m.CheckAccess();
				if (ret != 0)
					return Err(ret);
				lock (m.Device.Sync)
				{
					SimFunctionUnit u = Reach(m.Device);
					if (u == null)
						return Err(DriverError.ISC_FALSE_BUS_ADDRESS);
					switch (cmdByte)
					{
						case 0x01:
							Array.Copy(u.Values, 0, store.Mem, BLOCK, u.Values.Length);
							return Err(0);
						case 0x02:
							if (IsMux)
								Array.Copy(store.Mem, 2 * BLOCK, u.Values, BLOCK, BLOCK);
							else
							{
								Array.Copy(store.Mem, 3 * BLOCK, u.Values, 2 * BLOCK, 2);
								Array.Copy(store.Mem, 4 * BLOCK, u.Values, 3 * BLOCK, BLOCK);
							}
							return Err(0);
					}
					return Err(0x80);
				}
			}
		}

		/// <summary>The unit on the reader that this object addresses, if it can be reached from the reader.</summary>
		private SimFunctionUnit Reach(SimReader r)
		{
			SimFunctionUnit u = r.FindFunctionUnit(fuType, store.B(IsMux ? MUX_ADR : DAT_ADR));
			if (u == null || u.Mux == 0)
				return u;
			if (parent == null || parentOutput != u.Output || parent.store.B(MUX_ADR) != u.Mux || parent.Reach(r) == null)
				return null;
			return u;
		}

		public int GetData(string id, out bool data)
		{
			int ret = store.GetValue(id, out ulong v);
			data = v != 0;
			return Err(ret);
		}

		public int GetData(string id, out byte data)
		{
			int ret = store.GetValue(id, out ulong v);
			data = (byte)v;
			return Err(ret);
		}

		public int GetData(string id, out uint data)
		{
			int ret = store.GetValue(id, out ulong v);
			data = (uint)v;
			return Err(ret);
		}

		public int GetData(string id, out long data)
		{
			int ret = store.GetValue(id, out ulong v);
			data = (long)v;
			return Err(ret);
		}

		public int GetData(string id, out string data) { return Err(store.GetString(id, out data)); }
		public int SetData(string id, bool data) { return Err(store.SetValue(id, data ? 1UL : 0UL)); }
		public int SetData(string id, byte data) { return Err(store.SetValue(id, data)); }
		public int SetData(string id, uint data) { return Err(store.SetValue(id, data)); }
		public int SetData(string id, long data) { return Err(store.SetValue(id, (ulong)data)); }
		public int SetData(string id, string data) { return Err(store.SetString(id, data)); }

		/// <summary>Hangs the unit object childHandle on output outNr (1..8) of this multiplexer.</summary>
		public int AddChild(int outNr, int childHandle)
		{
			NORTAVIO_ISCFunctionUnit_MC child;
			lock (units)
			{
				units.TryGetValue(childHandle, out child);
				if (outNr < 1 || outNr > 8 || !IsMux || child == null || child.readerHandle != readerHandle || child.parent != null || children[outNr - 1] != null)
					return Err(DriverError.PARAMETER);
				for (NORTAVIO_ISCFunctionUnit_MC p = this; p != null; p = p.parent)
				{
					if (p == child)
						return Err(DriverError.PARAMETER);
				}
				children[outNr - 1] = child;
				child.parent = this;
				child.parentOutput = outNr;
			}
			return Err(0);
		}

		/// <summary>Takes the unit object off output outNr (1..8).</summary>
		public int DelChild(int outNr)
		{
			lock (units)
			{
				if (outNr < 1 || outNr > 8 || children[outNr - 1] == null)
					return Err(DriverError.PARAMETER);
				children[outNr - 1].parent = null;
				children[outNr - 1] = null;
			}
			return Err(0);
		}
	}

	/// <summary>A function unit behind the simulated reader; Values holds its blocks 1..6.</summary>
	internal sealed class SimFunctionUnit
	{
		public int Type;
		public byte Address;
		public byte Mux;
		public int Output;
		public readonly byte[] Values = new byte[6 * 32];
	}

	internal sealed partial class SimReader
	{
		private List<SimFunctionUnit> functionUnits;

		/// <summary>The unit of the given type and address (units are built from the settings at first use).</summary>
		public SimFunctionUnit FindFunctionUnit(int type, byte address)
		{
			if (functionUnits == null)
			{
				functionUnits = new List<SimFunctionUnit>();
				foreach (FunctionUnitSettings s in Settings.FunctionUnits)
				{
					SimFunctionUnit u = new SimFunctionUnit { Type = s.Type, Address = s.Address, Mux = s.Mux, Output = s.Output };
					foreach (KeyValuePair<string, string> v in s.Values)
					{
						byte[] b = Hex.ToBytes(v.Value) ?? new byte[0];
						Array.Copy(b, 0, u.Values, (Convert.ToInt32(v.Key, 16) - 1) * 32, Math.Min(b.Length, 32));
					}
					functionUnits.Add(u);
				}
			}
			return functionUnits.Find(u => u.Type == type && u.Address == address);
		}
	}

	internal sealed partial class ReaderSettings
	{
		/// <summary>Function units (multiplexers, tuners, antennas) behind the reader.</summary>
		public List<FunctionUnitSettings> FunctionUnits { get; set; } = new List<FunctionUnitSettings>();
	}

	internal sealed class FunctionUnitSettings
	{
		public int Type { get; set; }
		public byte Address { get; set; }
		/// <summary>Address of the multiplexer the unit hangs on; 0 = on the reader itself.</summary>
		public byte Mux { get; set; }
		public int Output { get; set; }
		/// <summary>Initial values by block (hex block number 01..06 -> hex bytes from the block's start).</summary>
		public Dictionary<string, string> Values { get; set; } = new Dictionary<string, string>();
	}
}

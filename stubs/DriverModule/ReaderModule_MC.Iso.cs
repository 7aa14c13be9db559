// Stand-in for the reader's ISO host commands (0xB0 and the commands built like it): the request is
// read from the parameter store (or the raw frame), the target tag and ISO-table entry are found from
// the request's address mode, and the sub-command goes to the [SubCommand] method of the tag's family.
// Also the field-wide sub-commands of 0xB0: 0x01 inventory and 0x25 select.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace LORNEBEX
{
	/// <summary>Tag families a sub-command or table hook can be bound to (SimTag.Family).</summary>
	internal enum TagFamily { Any, Iso15693, Iso14443, Epc }

	/// <summary>
	/// A sub-command of an ISO host command: <c>private int X(IsoRequest r)</c>. Family = the tag family it
	/// serves (Any = every tag without a family-specific method); Mfr = manufacturer byte (0xB1 commands);
	/// Field = works on the whole field, no target tag is looked for (inventory).
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	internal sealed class SubCommandAttribute : Attribute
	{
		public readonly byte Cmd, Sub;
		public readonly TagFamily Family;
		public int Mfr { get; set; } = -1;
		public bool Field { get; set; }
		public SubCommandAttribute(byte cmd, byte sub, TagFamily family = TagFamily.Any) { Cmd = cmd; Sub = sub; Family = family; }
	}

	/// <summary>Fills the family's own fields of an ISO-table entry: <c>private void X(SimTag t, TableEntry e)</c>.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	internal sealed class TagEntryAttribute : Attribute
	{
		public readonly TagFamily Family;
		public TagEntryAttribute(TagFamily family) { Family = family; }
	}

	/// <summary>
	/// Card information of a selected tag (select with CINF): <c>private byte X(IsoRequest r)</c> writes the
	/// card info into the parameter store (address 2048, see PutTmp) and returns the format (0 = none).
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	internal sealed class CardInfoAttribute : Attribute
	{
		public readonly TagFamily Family;
		public CardInfoAttribute(TagFamily family) { Family = family; }
	}

	/// <summary>Where an ISO host command keeps its request/response fields in the parameter store.</summary>
	internal sealed class IsoLayout
	{
		public string Cmd, Mode, Mfr, Uid, UidLen, IsoError;
		/// <summary>UID bytes when the mode's UID_LF bit is clear.</summary>
		public int UidDefault = 8;
		/// <summary>The command carries a tag's own command (transparent): one the stand-in does not know is the tag's 'not supported'.</summary>
		public bool Transparent;
	}

	/// <summary>One ISO host command being run: request, target and response.</summary>
	internal sealed class IsoRequest
	{
		public readonly NORTAVIO_ISCReaderModule_MC M;
		public readonly byte Cmd;
		public readonly IsoLayout Layout;
		public byte Sub, Mode;
		/// <summary>ISO 15693 request flags of a transparent frame (0xBF).</summary>
		public byte Flags;
		public int Mfr = -1;
		/// <summary>True for the raw form: request in Data (from Pos on), response into Rsp.</summary>
		public bool Raw;
		public byte[] Data = new byte[0];
		public int Pos;
		public readonly List<byte> Rsp = new List<byte>();
		/// <summary>Target: the tag, its ISO-table entry and the entry's index (-1: a scratch entry of the raw form).</summary>
		public byte[] Uid;
		public SimTag Tag;
		public TableEntry Entry;
		public int Index = -1;
		/// <summary>Block request (ReadBlockRange): bank byte, first block, block count, block size.</summary>
		public int Bank, DbAdr, Dbn, DbSize;

		public IsoRequest(NORTAVIO_ISCReaderModule_MC m, byte cmd, IsoLayout layout)
		{
			M = m;
			Cmd = cmd;
			Layout = layout;
		}

		public TmpStore Tmp { get { return M.Tmp; } }
		/// <summary>Mode bits 0..2: 0 non-addressed, 1 addressed, 2 selected.</summary>
		public int Adr { get { return Mode & 0x07; } }
		public bool Sec { get { return (Mode & 0x08) != 0; } }
		/// <summary>UID_LF (tag commands) / ANT (inventory).</summary>
		public bool Bit4 { get { return (Mode & 0x10) != 0; } }
		/// <summary>EXT_ADR (block commands) / CINF (select) / PRESC (inventory).</summary>
		public bool Bit5 { get { return (Mode & 0x20) != 0; } }
		/// <summary>DRV_SEL (select) / NOTIFY / READ_COMPLETE_BANK.</summary>
		public bool Bit6 { get { return (Mode & 0x40) != 0; } }
		public bool More { get { return (Mode & 0x80) != 0; } }

		public int Left { get { return Data.Length - Pos; } }

		public byte Next()
		{
			if (Pos >= Data.Length)
				throw new IsoLengthException();
			return Data[Pos++];
		}

		/// <summary>n bytes big-endian.</summary>
		public uint Next(int n)
		{
			uint v = 0;
			for (int i = 0; i < n; i++)
				v = (v << 8) | Next();
			return v;
		}

		public byte[] NextBytes(int n)
		{
			if (n < 0 || Pos + n > Data.Length)
				throw new IsoLengthException();
			byte[] b = new byte[n];
			Array.Copy(Data, Pos, b, 0, n);
			Pos += n;
			return b;
		}

		/// <summary>
		/// Block request of 0xB0: with EXT_ADR bank byte + 2-byte DB_ADR_EXT, else 1-byte DB_ADR; DBN; DB_SIZE
		/// when withSize (write). Raw form: the same fields in this order.
		/// </summary>
		public void ReadBlockRange(bool withSize)
		{
			if (Raw)
			{
				if (Bit5)
				{
					Bank = Next();
					DbAdr = (int)Next(2);
				}
				else
					DbAdr = Next();
				Dbn = Next();
				if (withSize)
					DbSize = Next();
				return;
			}
			if (Bit5)
			{
				Bank = Tmp.B("03 10 09 01 01 00 00");
				DbAdr = (int)Tmp.U("03 10 09 02 02 00 00");
			}
			else
				DbAdr = Tmp.B("03 10 09 03 01 00 00");
			Dbn = Tmp.B("03 10 09 04 01 00 00");
			if (withSize)
				DbSize = Tmp.B("03 10 09 05 01 00 00");
		}

		/// <summary>A request byte: the stored field id, or (raw form) the next byte.</summary>
		public byte Arg(string id)
		{
			return Raw ? Next() : Tmp.B(id);
		}

		/// <summary>Request bytes: the stored field id (its whole width), or the next n bytes.</summary>
		public byte[] Args(string id, int n)
		{
			return Raw ? NextBytes(n) : Tmp.Bytes(id);
		}

		/// <summary>A response field: into the stored field id, or (raw form) appended to the response.</summary>
		public void Reply(string id, byte[] v)
		{
			if (Raw)
				Rsp.AddRange(v);
			else
				Tmp.Put(id, v);
		}

		/// <summary>
		/// The tag answered an ISO error: status 0x95, code in the command's ISO_ERROR field; raw form: the
		/// code (0xB0 with EXT_ADR: + 2 bytes extended code).
		/// </summary>
		public int IsoError(byte code)
		{
			Tmp.Put(Layout.IsoError, code);
			if (Raw)
			{
				Rsp.Clear();
				Rsp.Add(code);
				if (Cmd == 0xB0 && Bit5)
				{
					Rsp.Add(0);
					Rsp.Add(0);
				}
			}
			return 0x95;
		}
	}

	/// <summary>Raw request shorter than its command needs (status 0x81).</summary>
	internal sealed class IsoLengthException : Exception
	{
	}

	internal delegate int SubCommandHandler(NORTAVIO_ISCReaderModule_MC m, IsoRequest r);
	internal delegate void TagEntryHandler(NORTAVIO_ISCReaderModule_MC m, SimTag t, TableEntry e);
	internal delegate byte CardInfoHandler(NORTAVIO_ISCReaderModule_MC m, IsoRequest r);

	public partial class NORTAVIO_ISCReaderModule_MC
	{
		private sealed class SubEntry
		{
			public SubCommandAttribute A;
			public SubCommandHandler H;
		}

		internal static readonly IsoLayout B0 = new IsoLayout
		{
			Cmd = "03 10 08 00 01 00 00", Mode = "03 10 08 01 01 00 00", Uid = "03 10 110 00 96 00 00",
			UidLen = "03 10 09 00 01 00 00", IsoError = "03 10 11 25 01 00 00",
		};

		private const string B0_REQ_ANT_SEL = "03 10 09 07 01 00 00";
		private const string B0_RSP_FORMAT = "03 10 10 06 01 00 00";
		/// <summary>Tags per inventory response; more give status 0x94 and wait for a request with MORE.</summary>
		private const int INVENTORY_FRAME = 16;

		private static readonly List<SubEntry> subCommands = new List<SubEntry>();
		private static readonly List<KeyValuePair<TagFamily, TagEntryHandler>> tagEntryHooks = new List<KeyValuePair<TagFamily, TagEntryHandler>>();
		private static readonly List<KeyValuePair<TagFamily, CardInfoHandler>> cardInfoHooks = new List<KeyValuePair<TagFamily, CardInfoHandler>>();
		private static readonly bool isoRegistered = RegisterIso();

		/// <summary>Tags of the last inventory still to be reported (status 0x94).</summary>
		private readonly List<SimTag> inventoryPending = new List<SimTag>();

		private static bool RegisterIso()
		{
			foreach (MethodInfo m in typeof(NORTAVIO_ISCReaderModule_MC).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				foreach (SubCommandAttribute a in m.GetCustomAttributes<SubCommandAttribute>())
					subCommands.Add(new SubEntry { A = a, H = (SubCommandHandler)Delegate.CreateDelegate(typeof(SubCommandHandler), m) });
				foreach (TagEntryAttribute a in m.GetCustomAttributes<TagEntryAttribute>())
					tagEntryHooks.Add(new KeyValuePair<TagFamily, TagEntryHandler>(a.Family, (TagEntryHandler)Delegate.CreateDelegate(typeof(TagEntryHandler), m)));
				foreach (CardInfoAttribute a in m.GetCustomAttributes<CardInfoAttribute>())
					cardInfoHooks.Add(new KeyValuePair<TagFamily, CardInfoHandler>(a.Family, (CardInfoHandler)Delegate.CreateDelegate(typeof(CardInfoHandler), m)));
			}
			return true;
		}

		[Command(0xB0)]
		private int Cmd_0xB0()
		{
			return RunIso(0xB0, B0);
		}

		[RawCommand(0xB0)]
		private int Raw_0xB0(byte[] req, out byte[] rsp)
		{
			return RunIsoRaw(0xB0, B0, req, out rsp);
		}

		/// <summary>Runs an ISO host command whose request is in the parameter store.</summary>
		internal int RunIso(byte cmd, IsoLayout layout)
		{
			IsoRequest r = new IsoRequest(this, cmd, layout);
			r.Sub = Tmp.B(layout.Cmd);
			r.Mode = Tmp.B(layout.Mode);
			if (layout.Mfr != null)
				r.Mfr = Tmp.B(layout.Mfr);
			Tmp.SetValue(layout.IsoError, 0);
			try
			{
				return Dispatch(r);
			}
			catch (IsoLengthException)
			{
				return 0x81;
			}
		}

		/// <summary>Runs an ISO host command from raw frame data: [mfr,] sub, mode, [UID], sub-command data.</summary>
		internal int RunIsoRaw(byte cmd, IsoLayout layout, byte[] req, out byte[] rsp)
		{
			IsoRequest r = new IsoRequest(this, cmd, layout) { Raw = true, Data = req };
			int status;
			try
			{
				if (layout.Mfr != null)
					r.Mfr = r.Next();
				r.Sub = r.Next();
				r.Mode = r.Next();
				status = Dispatch(r);
			}
			catch (IsoLengthException)
			{
				r.Rsp.Clear();
				status = 0x81;
			}
			rsp = r.Rsp.ToArray();
			return status;
		}

		private int Dispatch(IsoRequest r)
		{
			List<SubEntry> found = subCommands.FindAll(s => s.A.Cmd == r.Cmd && s.A.Sub == r.Sub && (s.A.Mfr == -1 || s.A.Mfr == r.Mfr));
			SubEntry field = found.Find(s => s.A.Field);
			if (field != null)
				return field.H(this, r);
			if (found.Count == 0 && r.Layout.Mfr == null && !r.Layout.Transparent)
				return 0x80;
			int ret = Resolve(r);
			if (ret != 0)
				return ret;
			// a manufacturer command reaches only the tags of its manufacturer (ISO 15693 UID byte 1)
			if (r.Mfr >= 0 && r.Tag.Family == TagFamily.Iso15693 && (r.Tag.Uid.Length < 2 || r.Tag.Uid[1] != r.Mfr))
				return r.IsoError(0x01);
			SubEntry h = found.Find(s => s.A.Family == r.Tag.Family) ?? found.Find(s => s.A.Family == TagFamily.Any);
			return h == null ? r.IsoError(0x01) : h.H(this, r);
		}

		/// <summary>
		/// Finds the target of a tag command: addressed -> the tag whose UID is the request's UID and its
		/// ISO-table entry (appended if the table has none); selected -> the entry with IS_SELECTED;
		/// non-addressed -> entry 0's tag, else the first tag in the field (for a manufacturer command the first
		/// of that manufacturer). 0x01 if no tag answers.
		/// </summary>
		private int Resolve(IsoRequest r)
		{
			switch (r.Adr)
			{
				case 0:
					{
						TableEntry e0 = IsoTable.At(0);
						List<SimTag> tags = Device.TagsInField(0).FindAll(x => !x.Quiet);
						SimTag t = e0.Bool(SimTable.IS_SNR) ? tags.Find(x => x.Uid.AsSpan().SequenceEqual(e0.Get(SimTable.SNR))) : null;
						if (t != null)
							tags.Insert(0, t);
						// a manufacturer command: the tags of other manufacturers keep silent
						t = tags.Find(x => r.Mfr < 0 || x.Family != TagFamily.Iso15693 || x.Mfr == r.Mfr) ?? (tags.Count > 0 ? tags[0] : null);
						if (t == null)
							return 0x01;
						r.Tag = t;
						r.Uid = t.Uid;
						SetTarget(r, 0, e0);
						return 0;
					}
				case 1:
					{
						int len = r.Layout.UidDefault;
						if (r.Bit4 && r.Layout.UidLen != null)
							len = r.Raw ? r.Next() : Tmp.B(r.Layout.UidLen);
						r.Uid = r.Raw ? r.NextBytes(len) : Tmp.Bytes(r.Layout.Uid).AsSpan(0, Math.Min(len, 96)).ToArray();
						r.Tag = Device.FindTag(r.Uid);
						if (r.Tag == null)
							return 0x01;
						int idx = EntryOf(r.Uid);
						if (idx < 0 && !r.Raw)
						{
							TableEntry e = IsoTable.Add();
							if (e == null)
								return 0x01;
							idx = IsoTable.Length - 1;
							FillEntry(r.Tag, e);
						}
						SetTarget(r, idx, idx < 0 ? null : IsoTable.At(idx));
						return 0;
					}
				case 2:
					{
						int idx = -1;
						for (int i = 0; i < IsoTable.Length && idx < 0; i++)
						{
							if (IsoTable.At(i).Bool(SimTable.IS_SELECTED))
								idx = i;
						}
						if (idx < 0)
							return 0x01;
						r.Uid = IsoTable.At(idx).Get(SimTable.SNR);
						r.Tag = Device.FindTag(r.Uid);
						if (r.Tag == null)
							return 0x01;
						SetTarget(r, idx, IsoTable.At(idx));
						return 0;
					}
				default:
					return 0x11;
			}
		}

		/// <summary>The raw form works on a scratch entry; the tables keep what only the stored request path writes.</summary>
		private static void SetTarget(IsoRequest r, int idx, TableEntry e)
		{
			if (r.Raw || e == null)
			{
				r.Index = -1;
				r.Entry = new TableEntry();
			}
			else
			{
				r.Index = idx;
				r.Entry = e;
			}
		}

		/// <summary>Index of the first ISO-table entry holding this UID, or -1.</summary>
		internal int EntryOf(byte[] uid)
		{
			for (int i = 0; i < IsoTable.Length; i++)
			{
				TableEntry e = IsoTable.At(i);
				if (e.Bool(SimTable.IS_SNR) && e.Get(SimTable.SNR).AsSpan().SequenceEqual(uid))
					return i;
			}
			return -1;
		}

		/// <summary>An ISO-table entry as an inventory leaves it: identity, then the family's own fields.</summary>
		internal void FillEntry(SimTag t, TableEntry e)
		{
			e.Set(SimTable.TRTYPE, t.Type);
			e.Set(SimTable.SNR_LEN, (byte)t.Uid.Length);
			e.Set(SimTable.SNR, (byte[])t.Uid.Clone());
			e.Set(SimTable.IS_SNR, true);
			e.Set(SimTable.IS_SELECTED, false);
			e.Set(SimTable.BLOCK_SIZE, (byte)t.BlockSize);
			foreach (KeyValuePair<TagFamily, TagEntryHandler> h in tagEntryHooks)
			{
				if (h.Key == t.Family || h.Key == TagFamily.Any)
					h.Value(this, t, e);
			}
		}

		/// <summary>Writes bytes into the parameter store at a linear address (e.g. card info at 2048).</summary>
		internal void PutTmp(int address, byte[] data)
		{
			Array.Copy(data, 0, Tmp.Mem, address, Math.Min(data.Length, TmpStore.SIZE - address));
		}

		/// <summary>
		/// 0xB0/0x01 inventory: MORE clear starts a new result (table reset) from every tag in the field on
		/// the antennas of ANT_SEL (mode bit ANT, else all); at most INVENTORY_FRAME entries per response,
		/// status 0x94 while more wait for a request with MORE. No tag: 0x01.
		/// </summary>
		[SubCommand(0xB0, 0x01, Field = true)]
		private int B0_Inventory(IsoRequest r)
		{
			byte antennas = 0;
			if (r.Bit4)
				antennas = r.Raw ? r.Next() : Tmp.B(B0_REQ_ANT_SEL);
			if (!r.More)
			{
				IsoTable.Reset();
				inventoryPending.Clear();
				foreach (SimTag t in Device.TagsInField(antennas))
				{
					if (!t.Quiet)
						inventoryPending.Add(t);
				}
				if (inventoryPending.Count == 0)
					return 0x01;
			}
			int n = 0;
			while (inventoryPending.Count > 0 && n < INVENTORY_FRAME)
			{
				SimTag t = inventoryPending[0];
				TableEntry e = IsoTable.Add();
				if (e == null)
					break;
				inventoryPending.RemoveAt(0);
				FillEntry(t, e);
				if (r.Bit4)
				{
					byte[] rssi = t.Prop("rssi");
					e.Set(SimTable.ANT_RSSI, new byte[] { 1, t.Antenna, 0, rssi != null && rssi.Length > 0 ? rssi[0] : (byte)0, 0, 0 });
					e.Set(SimTable.IS_RSSI, true);
				}
				n++;
				if (r.Raw)
				{
					r.Rsp.Add(t.Type);
					r.Rsp.AddRange(t.Uid);
				}
			}
			if (r.Raw)
				r.Rsp.Insert(0, (byte)n);
			return inventoryPending.Count > 0 ? 0x94 : 0;
		}

		/// <summary>
		/// 0xB0/0x25 select: the target's entry alone gets IS_SELECTED. With CINF the family's [CardInfo]
		/// method writes the card info and gives the format for RSP_FORMAT (0 without).
		/// </summary>
		[SubCommand(0xB0, 0x25)]
		private int B0_Select(IsoRequest r)
		{
			if (r.Index < 0)
				return 0x01;
			for (int i = 0; i < IsoTable.Length; i++)
				IsoTable.At(i).Set(SimTable.IS_SELECTED, false);
			r.Entry.Set(SimTable.IS_SELECTED, true);
			r.Tag.Quiet = false;
			byte format = 0;
			if (r.Bit5)
			{
				foreach (KeyValuePair<TagFamily, CardInfoHandler> h in cardInfoHooks)
				{
					if (h.Key == r.Tag.Family)
						format = h.Value(this, r);
				}
			}
			Tmp.Put(B0_RSP_FORMAT, format);
			return 0;
		}
	}
}

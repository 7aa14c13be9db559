// Stand-in for the reader's EPC Class 1 Gen 2 / ISO 18000-3 Mode 3 commands: the inventory fields
// (PC, IDDT, XPC, TID), bank read/write with 0xB0 (EXT_ADR bank byte, access password, complete-bank
// read in frames of 16 words with status 0x94), 0xB3 kill, lock, block permalock and its status, the
// raw 0xB3 forms (FEISC_0xB3_EPCCmd: select, untraceable, authenticate, challenge, read buffer) and
// 0xB4 for the SL900A sensor tag. Bank words sit in the ISO table low byte first. A refused access
// (wrong or missing password, locked memory) is the tag error 0x04, an address beyond a bank 0x03.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		private const byte EPC_OVERRUN = 0x03, EPC_LOCKED = 0x04, EPC_UNSUPPORTED = 0x01;
		private const long EPC_PC = 0x08000018;
		/// <summary>Words a complete-bank read gives per response.</summary>
		private const int EPC_FRAME_WORDS = 16;

		private static readonly IsoLayout B3 = new IsoLayout
		{
			Cmd = "03 10 27 00 01 00 00", Mode = "03 10 27 01 01 00 00", Uid = "03 10 113 00 96 00 00",
			UidLen = "03 10 28 00 01 00 00", IsoError = "03 10 11 28 01 00 00",
		};

		private static readonly IsoLayout B4 = new IsoLayout
		{
			Cmd = "03 10 37 00 01 00 00", Mfr = "03 10 37 01 01 00 00", Mode = "03 10 37 02 01 00 00", Uid = "03 10 116 00 96 00 00",
			UidLen = "03 10 37 03 01 00 00", IsoError = "03 10 11 29 01 00 00",
		};

		private static readonly long[] rxBank = { SimTable.RxDB_RES, SimTable.RxDB_EPC, SimTable.RxDB_TID, SimTable.RxDB };
		private static readonly long[] txBank = { SimTable.TxDB_RES, SimTable.TxDB_EPC, SimTable.TxDB_TID, SimTable.TxDB };

		[TagEntry(TagFamily.Epc)]
		private void EntryEpc(SimTag t, TableEntry e)
		{
			SimEpc s = t.Epc;
			e.Set(EPC_PC, s.Pc);
			e.S["IDDT"] = new[] { (byte)(s.Iddt ? 0x01 : 0x00) };
			e.S["XPC_W1"] = new byte[2];
			e.Set(SimTable.IS_EPC, true);
			ToTable(s.Banks[SimEpc.TID], 0, s.Banks[SimEpc.TID].Length / 2, e.Get(SimTable.RxDB_TID), 0);
		}

		/// <summary>Copies words from a bank (most significant byte first) to a table segment (low byte first).</summary>
		private static void ToTable(byte[] bank, int word, int n, byte[] seg, int segWord)
		{
			for (int i = 0; i < n && (segWord + i) * 2 + 1 < seg.Length; i++)
			{
				seg[(segWord + i) * 2] = bank[(word + i) * 2 + 1];
				seg[(segWord + i) * 2 + 1] = bank[(word + i) * 2];
			}
		}

		/// <summary>The password of a request: its length and bytes in the parameter store, or null if none is given.</summary>
		private byte[] Password(bool given, string lenId, string pwId)
		{
			return given ? Tmp.Bytes(pwId).AsSpan(0, Math.Min((int)Tmp.B(lenId), 31)).ToArray() : null;
		}

		/// <summary>Raw form: [0x80][length][password] after the UID when mode bit 5 is set.</summary>
		private static byte[] RawPassword(IsoRequest r)
		{
			if ((r.Mode & 0x20) == 0)
				return null;
			r.Next();
			return r.NextBytes(r.Next());
		}

		/// <summary>May the words [word, word + n) of a bank be read (write = false) or written with this password?</summary>
		private static bool EpcAccess(SimEpc s, int bank, int word, int n, byte[] password, bool write)
		{
			if (password != null && !s.Secured(password))
				return false;
			bool secured = s.Secured(password);
			for (int w = word; w < word + n; w++)
			{
				byte l = s.Locks[SimEpc.LockField(bank, w)];
				if (bank == SimEpc.RESERVED ? (l & 0x02) != 0 && !secured || (l & 0x03) == 0x03 : write && ((l & 0x02) != 0 && !secured || (l & 0x03) == 0x03))
					return false;
				if (write && bank == SimEpc.USER && s.PermalockedBlocks.Contains(w))
					return false;
			}
			return true;
		}

		/// <summary>0xB0 0x23 read words of a bank; with READ_COMPLETE_BANK and DBN 0 the bank from DB_ADR_EXT on, 16 words a response (0x94 while more follow).</summary>
		[SubCommand(0xB0, 0x23, TagFamily.Epc)]
		private int B0_EpcRead(IsoRequest r)
		{
			r.ReadBlockRange(false);
			SimEpc s = r.Tag.Epc;
			int bank = r.Bank & 0x03;
			byte[] b = s.Banks[bank];
			int words = b.Length / 2, n = r.Dbn;
			bool complete = r.Bit6 && n == 0;
			if (complete)
				n = Math.Min(EPC_FRAME_WORDS, Math.Max(0, words - r.DbAdr));
			if (r.DbAdr + n > words || n == 0)
				return r.IsoError(EPC_OVERRUN);
			byte[] pw = r.Raw ? null : Password((r.Bank & 0x80) != 0, "03 10 24 00 01 00 00", "03 10 24 01 31 00 00");
			if (!EpcAccess(s, bank, r.DbAdr, n, pw, false))
				return r.IsoError(EPC_LOCKED);
			r.Entry.Set(SimTable.BLOCK_SIZE, (byte)2);
			ToTable(b, r.DbAdr, n, r.Entry.Get(rxBank[bank]), r.DbAdr);
			Tmp.Put("03 10 10 02 01 00 00", (ulong)n);
			if (r.Raw)
				r.Rsp.AddRange(b.AsSpan(r.DbAdr * 2, n * 2).ToArray());
			return complete && r.DbAdr + n < words ? 0x94 : 0;
		}

		/// <summary>0xB0 0x24 write words (2 bytes, whatever DB_SIZE says) of a bank from the table; an EPC write changes the tag's SNR.</summary>
		[SubCommand(0xB0, 0x24, TagFamily.Epc)]
		private int B0_EpcWrite(IsoRequest r)
		{
			r.ReadBlockRange(true);
			SimEpc s = r.Tag.Epc;
			int bank = r.Bank & 0x03;
			byte[] b = s.Banks[bank];
			if (r.DbAdr + r.Dbn > b.Length / 2)
				return r.IsoError(EPC_OVERRUN);
			byte[] pw = r.Raw ? null : Password((r.Bank & 0x80) != 0, "03 10 24 00 01 00 00", "03 10 24 01 31 00 00");
			if (!EpcAccess(s, bank, r.DbAdr, r.Dbn, pw, true))
				return r.IsoError(EPC_LOCKED);
			byte[] seg = r.Raw ? null : r.Entry.Get(txBank[bank]);
			for (int i = 0; i < r.Dbn; i++)
			{
				int w = r.DbAdr + i;
				if (r.Raw)
				{
					b[w * 2] = r.Next();
					b[w * 2 + 1] = r.Next();
				}
				else
				{
					b[w * 2] = seg[w * 2 + 1];
					b[w * 2 + 1] = seg[w * 2];
				}
			}
			if (bank == SimEpc.EPC)
				s.UpdateEpc();
			return 0;
		}

		[Command(0xB3)]
		private int Cmd_0xB3()
		{
			return RunIso(0xB3, B3);
		}

		[RawCommand(0xB3)]
		private int Raw_0xB3(byte[] req, out byte[] rsp)
		{
			return RunIsoRaw(0xB3, B3, req, out rsp);
		}

		internal int EpcCmdB3(byte bus, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen)
		{
			int status = ExecuteRaw(0xB3, req.ToArray(), out byte[] r, bus);
			return Copy(status, r, rsp, out rspLen);
		}

		/// <summary>0xB3 0xC4 kill with the kill password (a tag whose kill password is zero is not killed); with recommissioning flags the tag stays.</summary>
		[SubCommand(0xB3, 0xC4, TagFamily.Epc)]
		private int B3_Kill(IsoRequest r)
		{
			SimEpc s = r.Tag.Epc;
			byte[] pw = Password(true, "03 10 30 00 01 00 00", "03 10 30 01 31 00 00");
			if (Array.TrueForAll(s.KillPassword, x => x == 0) || !pw.AsSpan().SequenceEqual(s.KillPassword))
				return r.IsoError(EPC_LOCKED);
			if (!r.Sec || Tmp.B("03 10 28 26 01 00 00") == 0)
				r.Tag.InField = false;
			return 0;
		}

		/// <summary>0xB3 0xC5 lock: 10 mask bits then 10 action bits (kill, access, EPC, TID, user: lock, permalock).</summary>
		[SubCommand(0xB3, 0xC5, TagFamily.Epc)]
		private int B3_Lock(IsoRequest r)
		{
			SimEpc s = r.Tag.Epc;
			byte[] m = Tmp.Bytes("03 10 31 01 03 00 00");
			byte[] pw = Password(Tmp.B("03 10 32 00 01 00 00") > 0, "03 10 32 00 01 00 00", "03 10 32 01 31 00 00");
			if (!s.Secured(pw))
				return r.IsoError(EPC_LOCKED);
			int v = (m[0] << 12) | (m[1] << 4) | (m[2] >> 4);
			byte[] locks = (byte[])s.Locks.Clone();
			for (int f = 0; f < 5; f++)
			{
				int mask = (v >> (18 - 2 * f)) & 3, action = (v >> (8 - 2 * f)) & 3;
				if (mask == 0)
					continue;
				if ((locks[f] & 0x01) != 0 && ((action ^ locks[f]) & mask) != 0)
					return r.IsoError(EPC_LOCKED);
				locks[f] = (byte)((locks[f] & ~mask) | (action & mask));
			}
			locks.CopyTo(s.Locks, 0);
			return 0;
		}

		/// <summary>0xB3 0xC9 block permalock of user blocks: pointer and range in units of 16 blocks, mask most significant bit first.</summary>
		[SubCommand(0xB3, 0xC9, TagFamily.Epc)]
		[SubCommand(0xB3, 0xCA, TagFamily.Epc)]
		private int B3_BlockPermalock(IsoRequest r)
		{
			SimEpc s = r.Tag.Epc;
			int bank = Tmp.B("03 10 28 01 01 00 00") & 0x03, first = (int)Tmp.U("03 10 28 07 02 00 00") * 16, range = Tmp.B("03 10 28 09 01 00 00");
			byte[] pw = Password((Tmp.B("03 10 28 01 01 00 00") & 0x80) != 0, "03 10 32 00 01 00 00", "03 10 32 01 31 00 00");
			if (bank != SimEpc.USER || range == 0 || range > 4 || first + range * 16 > s.Banks[bank].Length / 2 + 15)
				return r.IsoError(EPC_OVERRUN);
			if (!s.Secured(pw))
				return r.IsoError(EPC_LOCKED);
			byte[] mask = r.Sub == 0xC9 ? Tmp.Bytes("03 10 28 10 08 00 00") : new byte[8];
			for (int i = 0; i < range * 16; i++)
			{
				if (r.Sub == 0xC9 && (mask[i / 8] & (0x80 >> (i % 8))) != 0)
					s.PermalockedBlocks.Add(first + i);
				if (s.PermalockedBlocks.Contains(first + i))
					mask[i / 8] |= (byte)(0x80 >> (i % 8));
			}
			if (r.Sub == 0xCA)
				Tmp.Put("03 10 28 18 08 00 00", mask);
			return 0;
		}

		/// <summary>0xB3 0x0A select (raw): target, action, bank, bit pointer, bit length, mask; sets the flags of every EPC tag.</summary>
		[SubCommand(0xB3, 0x0A, Field = true)]
		private int B3_Select(IsoRequest r)
		{
			byte target = r.Next(), action = r.Next(), bank = r.Next();
			int pointer = (int)r.Next(4), bits = r.Next();
			byte[] mask = r.NextBytes((bits + 7) / 8);
			if (target > 4 || action > 7 || bank > 3)
				return 0x11;
			foreach (SimTag t in Device.TagsInField(0))
			{
				if (t.Family != TagFamily.Epc)
					continue;
				bool match = t.Epc.Matches(bank, pointer, bits, mask);
				// per action: what matching / other tags do (1 assert, 0 deassert, 2 toggle, -1 nothing)
				int[] onMatch = { 1, 1, -1, 2, 0, 0, -1, -1 }, onOther = { 0, -1, 0, -1, 1, -1, 1, 2 };
				int a = match ? onMatch[action] : onOther[action];
				if (a >= 0)
					t.Epc.Flags[target] = a == 2 ? !t.Epc.Flags[target] : a == 1;
			}
			return 0;
		}

		/// <summary>0xB3 0x30 untraceable (raw): access password, U flag, hide bits, range.</summary>
		[SubCommand(0xB3, 0x30, TagFamily.Epc)]
		private int B3_Untraceable(IsoRequest r)
		{
			SimEpc s = r.Tag.Epc;
			byte[] pw = RawPassword(r);
			byte u = r.Next();
			ushort hide = (ushort)r.Next(2);
			byte range = r.Next();
			if (pw == null || !s.Secured(pw))
				return r.IsoError(EPC_LOCKED);
			s.UntraceableFlags = u;
			s.Hide = hide;
			s.UntraceableRange = range;
			return 0;
		}

		/// <summary>
		/// Crypto of 0xB3 0x31 authenticate / 0x32 challenge (raw): [password], auth mode, CSI, [crypto time], [response
		/// length], message. The tag (setting "authkey", crypto suite 0 = AES-128) encrypts the message into its buffer.
		/// </summary>
		private int EpcCrypto(IsoRequest r, out byte[] result)
		{
			result = null;
			SimEpc s = r.Tag.Epc;
			byte[] pw = r.Sub == 0x31 ? RawPassword(r) : null;
			byte mode = r.Next(), csi = r.Next();
			if ((mode & 0x04) != 0)
				r.Next();
			if ((mode & 0x08) != 0)
				r.Next(2);
			byte[] msg = r.NextBytes((int)r.Next(2));
			byte[] key = r.Tag.Prop("authkey");
			if (key == null || key.Length != 16 || csi != 0)
				return r.IsoError(EPC_UNSUPPORTED);
			if (pw != null && !s.Secured(pw))
				return r.IsoError(EPC_LOCKED);
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				byte[] padded = new byte[(msg.Length + 15) / 16 * 16];
				msg.CopyTo(padded, 0);
				result = aes.EncryptEcb(padded, PaddingMode.None);
			}
			s.Buffer = result;
			return 0;
		}

		[SubCommand(0xB3, 0x31, TagFamily.Epc)]
		private int B3_Authenticate(IsoRequest r)
		{
			int ret = EpcCrypto(r, out byte[] result);
			if (ret == 0)
			{
				r.Rsp.Add((byte)(result.Length >> 8));
				r.Rsp.Add((byte)result.Length);
				r.Rsp.AddRange(result);
			}
			return ret;
		}

		[SubCommand(0xB3, 0x32, TagFamily.Epc)]
		private int B3_Challenge(IsoRequest r)
		{
			return EpcCrypto(r, out _);
		}

		/// <summary>0xB3 0x33 read buffer (raw): [password], bit address, bit count; answer [length (2)][bytes].</summary>
		[SubCommand(0xB3, 0x33, TagFamily.Epc)]
		private int B3_ReadBuffer(IsoRequest r)
		{
			SimEpc s = r.Tag.Epc;
			byte[] pw = RawPassword(r);
			int adr = (int)r.Next(2), bits = (int)r.Next(2);
			if (pw != null && !s.Secured(pw))
				return r.IsoError(EPC_LOCKED);
			if (s.Buffer == null || adr + bits > s.Buffer.Length * 8)
				return r.IsoError(EPC_OVERRUN);
			byte[] d = new byte[(bits + 7) / 8];
			for (int i = 0; i < bits; i++)
			{
				int p = adr + i;
				if (((s.Buffer[p / 8] >> (7 - p % 8)) & 1) != 0)
					d[i / 8] |= (byte)(0x80 >> (i % 8));
			}
			r.Rsp.Add((byte)(d.Length >> 8));
			r.Rsp.Add((byte)d.Length);
			r.Rsp.AddRange(d);
			return 0;
		}

		#region 0xB4 SL900A (manufacturer 0x36)

		[Command(0xB4)]
		private int Cmd_0xB4()
		{
			return RunIso(0xB4, B4);
		}

		private const string SL_REQ = "03 10 82 ", SL_REQ2 = "03 10 83 ", SL_RSP = "03 10 84 ", SL_RSP2 = "03 10 85 ";

		/// <summary>SL900A commands 0xA0..0xAF: what the setters send is kept and given back by the getters.</summary>
		[SubCommand(0xB4, 0xA0, TagFamily.Epc, Mfr = 0x36)] [SubCommand(0xB4, 0xA1, TagFamily.Epc, Mfr = 0x36)]
		[SubCommand(0xB4, 0xA2, TagFamily.Epc, Mfr = 0x36)] [SubCommand(0xB4, 0xA3, TagFamily.Epc, Mfr = 0x36)]
		[SubCommand(0xB4, 0xA4, TagFamily.Epc, Mfr = 0x36)] [SubCommand(0xB4, 0xA5, TagFamily.Epc, Mfr = 0x36)]
		[SubCommand(0xB4, 0xA6, TagFamily.Epc, Mfr = 0x36)] [SubCommand(0xB4, 0xA7, TagFamily.Epc, Mfr = 0x36)]
		[SubCommand(0xB4, 0xA8, TagFamily.Epc, Mfr = 0x36)] [SubCommand(0xB4, 0xA9, TagFamily.Epc, Mfr = 0x36)]
		[SubCommand(0xB4, 0xAA, TagFamily.Epc, Mfr = 0x36)] [SubCommand(0xB4, 0xAB, TagFamily.Epc, Mfr = 0x36)]
		[SubCommand(0xB4, 0xAC, TagFamily.Epc, Mfr = 0x36)] [SubCommand(0xB4, 0xAD, TagFamily.Epc, Mfr = 0x36)]
		[SubCommand(0xB4, 0xAE, TagFamily.Epc, Mfr = 0x36)] [SubCommand(0xB4, 0xAF, TagFamily.Epc, Mfr = 0x36)]
		private int B4_Sl900a(IsoRequest r)
		{
			SimTag t = r.Tag;
			if (t.Chip != "sl900a")
				return r.IsoError(EPC_UNSUPPORTED);
			SimEpc s = t.Epc;
			byte[] pw = Password((Tmp.B("03 10 37 04 01 00 00") & 0x80) != 0, "03 10 39 00 01 00 00", "03 10 39 01 31 00 00");
			if (!s.Secured(pw))
				return r.IsoError(EPC_LOCKED);
			Dictionary<string, byte[]> k = s.Logger;
			byte[] Kept(string name, int n) => k.TryGetValue(name, out byte[] v) ? v : new byte[n];
			void Keep(string id) => k[id] = Tmp.Bytes(id);
			switch (r.Sub)
			{
				case 0xA0:	// set password of a level
					k["pw" + Tmp.B(SL_REQ + "00 01 00 00")] = Tmp.Bytes(SL_REQ + "01 04 00 00");
					break;
				case 0xA1: Keep(SL_REQ + "05 03 00 00"); break;		// log mode (config, interval)
				case 0xA2: Keep(SL_REQ + "08 05 00 00"); break;		// log limits
				case 0xA4: Keep(SL_REQ + "13 02 00 00"); break;		// SFE parameters
				case 0xA5: Keep(SL_REQ + "15 07 00 00"); break;		// calibration data
				case 0xA6: s.Logging = false; break;				// end log
				case 0xA7: Keep(SL_REQ + "22 04 00 00"); s.Logging = true; break;	// start log (start time)
				case 0xAB: Keep(SL_REQ2 + "00 04 00 00"); Keep(SL_REQ2 + "04 04 00 00"); break;	// shelf life
				case 0xAC: Keep(SL_REQ2 + "08 02 00 00"); Keep(SL_REQ2 + "10 02 00 00"); break;	// initialize (delay, application data)
				case 0xA3:	// measurement setup
					Tmp.Put(SL_RSP + "00 04 00 00", Kept(SL_REQ + "22 04 00 00", 4));
					Tmp.Put(SL_RSP + "04 05 00 00", Kept(SL_REQ + "08 05 00 00", 5));
					Tmp.Put(SL_RSP + "09 03 00 00", Kept(SL_REQ + "05 03 00 00", 3));
					Tmp.Put(SL_RSP + "12 02 00 00", Kept(SL_REQ2 + "08 02 00 00", 2));
					Tmp.Put(SL_RSP + "14 02 00 00", Kept(SL_REQ2 + "10 02 00 00", 2));
					break;
				case 0xA8:	// log state: counters, system status (bit 0 active), shelf life words
					Tmp.Put(SL_RSP + "16 04 00 00", new byte[4]);
					Tmp.Put(SL_RSP + "20 04 00 00", new byte[] { 0, 0, 0, (byte)(s.Logging ? 1 : 0) });
					Tmp.Put(SL_RSP + "24 04 00 00", Kept(SL_REQ2 + "00 04 00 00", 4));
					Tmp.Put(SL_RSP + "28 04 00 00", Kept(SL_REQ2 + "04 04 00 00", 4));
					Tmp.Put(SL_RSP2 + "00 03 00 00", new byte[3]);
					Tmp.Put(SL_RSP2 + "03 01 00 00", (ulong)(s.Logging ? 1 : 0));
					break;
				case 0xA9:	// calibration data
					Tmp.Put(SL_RSP2 + "04 07 00 00", Kept(SL_REQ + "15 07 00 00", 7));
					Tmp.Put(SL_RSP2 + "11 02 00 00", Kept(SL_REQ + "13 02 00 00", 2));
					break;
				case 0xAA:	// battery level
					Tmp.Put(SL_RSP2 + "13 02 00 00", t.Prop("battery") ?? new byte[2]);
					break;
				case 0xAD:	// sensor value
					Tmp.Put(SL_RSP2 + "15 02 00 00", t.Prop("sensor") ?? new byte[2]);
					break;
				case 0xAE:	// open area: the password of the level
					if (!Kept("pw" + Tmp.B(SL_REQ + "00 01 00 00"), 4).AsSpan().SequenceEqual(Tmp.Bytes(SL_REQ + "01 04 00 00")))
						return r.IsoError(EPC_LOCKED);
					break;
				case 0xAF:	// FIFO: write (5) keeps the payload, read (4) gives it, status (6) gives its length
					{
						byte bits = Tmp.B(SL_REQ2 + "13 01 00 00");
						int sub = bits >> 5;
						if (sub == 5)
							k["fifo"] = Tmp.Bytes(SL_REQ2 + "14 08 00 00").AsSpan(0, Math.Min(8, bits & 0x0F)).ToArray();
						else if (sub == 4)
							Tmp.Put(SL_RSP2 + "17 08 00 00", Kept("fifo", 0));
						else if (sub == 6)
							Tmp.Put(SL_RSP2 + "17 08 00 00", new[] { (byte)Kept("fifo", 0).Length });
						break;
					}
			}
			return 0;
		}

		#endregion
	}
}

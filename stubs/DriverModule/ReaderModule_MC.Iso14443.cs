// Stand-in for the reader's ISO 14443 commands: the ISO-table fields and the card information of a
// selected card (select with CINF, TMP address 2048), block read/write (0xB0 0x23/0x24) and halt
// (0xB0 0xC0), the special commands of 0xB2 (MIFARE Classic authentication and value commands,
// Ultralight and my-d authentication), the raw 0xB2 forms (Innovatron APDU/discard, ISO 14443-4
// T=CL exchange) and the transparent command 0xBD (my-d move frames). Cards refuse with the ISO error
// 0x04 (not allowed: wrong key, not authenticated, locked) or 0x10 (block not available).
using System;
using System.Collections.Generic;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		private const byte CARD_REFUSED = 0x04, CARD_NO_BLOCK = 0x10;
		/// <summary>ISO 14443-4 error of status 0x96: the card gives no T=CL answer.</summary>
		private const byte TCL_NO_ANSWER = 0x01;
		private const long TRINFO = 0x0800000F, OPTINFO = 0x08000010, PROTOINFO = 0x08000017;
		private const int CARD_INFO_ADR = 2048;

		private static readonly IsoLayout B2 = new IsoLayout
		{
			Cmd = "03 10 14 00 01 00 00", Mode = "03 10 14 01 01 00 00", Uid = "03 10 110 00 96 00 00",
			IsoError = "03 10 11 27 01 00 00",
		};

		/// <summary>Table fields of an ISO 14443 card that the table item reads (from the card's settings).</summary>
		[TagEntry(TagFamily.Iso14443)]
		private void Entry14443(SimTag t, TableEntry e)
		{
			e.Set(TRINFO, First(t, "trinfo"));
			e.Set(OPTINFO, First(t, "optinfo"));
			e.Set(PROTOINFO, First(t, "protoinfo"));
			foreach (string name in new[] { "chipID", "verlog", "config", "productCode", "fabCode", "appCode", "embedderCode" })
				e.S[name] = new[] { First(t, name.ToLowerInvariant()) };
			byte[] atr = t.Prop("atr") ?? new byte[0];
			e.S["atr-len"] = new[] { (byte)atr.Length };
			e.S["atr"] = atr;
		}

		private static byte First(SimTag t, string prop)
		{
			byte[] v = t.Prop(prop);
			return v != null && v.Length > 0 ? v[0] : (byte)0;
		}

		/// <summary>Select with CINF: the card's information (settings "cardinfo") at TMP address 2048 and its format ("format").</summary>
		[CardInfo(TagFamily.Iso14443)]
		private byte CardInfo14443(IsoRequest r)
		{
			SimTag t = r.Tag;
			t.AuthSector = -1;
			t.Authenticated = false;
			t.CompatWrite = -1;
			if (t.Chip == "desfire")
				t.Desfire.Select(0);
			PutTmp(CARD_INFO_ADR, t.Prop("cardinfo") ?? new byte[0]);
			return First(t, "format");
		}

		/// <summary>Read blocks into RxDB (block positions) with BLOCK_SIZE and SEC_STATUS.</summary>
		[SubCommand(0xB0, 0x23, TagFamily.Iso14443)]
		private int B0_Read14443(IsoRequest r)
		{
			r.ReadBlockRange(false);
			SimTag t = r.Tag;
			if (t.Quiet)
				return 0x01;
			if (r.DbAdr + r.Dbn > t.Blocks)
				return r.IsoError(CARD_NO_BLOCK);
			for (int b = r.DbAdr; b < r.DbAdr + r.Dbn; b++)
			{
				if (!Readable(t, b))
					return r.IsoError(CARD_REFUSED);
			}
			int bs = t.BlockSize;
			r.Entry.Set(SimTable.BLOCK_SIZE, (byte)bs);
			byte[] rx = r.Entry.Get(SimTable.RxDB);
			byte[] sec = r.Entry.Get(SimTable.SEC_STATUS);
			if ((r.DbAdr + r.Dbn) * bs > rx.Length)
				return r.IsoError(CARD_NO_BLOCK);
			Array.Copy(t.Memory, r.DbAdr * bs, rx, r.DbAdr * bs, r.Dbn * bs);
			for (int b = r.DbAdr; b < r.DbAdr + r.Dbn && b < sec.Length; b++)
				sec[b] = (byte)(t.Locked[b] ? 1 : 0);
			if (r.Raw)
				r.Rsp.AddRange(t.Memory.AsSpan(r.DbAdr * bs, r.Dbn * bs).ToArray());
			return 0;
		}

		/// <summary>Write blocks from TxDB (block positions, DB_SIZE = the card's block size).</summary>
		[SubCommand(0xB0, 0x24, TagFamily.Iso14443)]
		private int B0_Write14443(IsoRequest r)
		{
			r.ReadBlockRange(true);
			SimTag t = r.Tag;
			if (t.Quiet)
				return 0x01;
			int bs = t.BlockSize;
			if (r.DbSize != bs)
				return 0x11;
			if (r.DbAdr + r.Dbn > t.Blocks)
				return r.IsoError(CARD_NO_BLOCK);
			for (int b = r.DbAdr; b < r.DbAdr + r.Dbn; b++)
			{
				if (t.Locked[b] || !Readable(t, b))
					return r.IsoError(CARD_REFUSED);
			}
			byte[] data = r.Raw ? r.NextBytes(r.Dbn * bs) : r.Entry.Get(SimTable.TxDB).AsSpan(r.DbAdr * bs, r.Dbn * bs).ToArray();
			Array.Copy(data, 0, t.Memory, r.DbAdr * bs, data.Length);
			return 0;
		}

		/// <summary>Halt: the card stops answering (inventory, selected commands) until it is selected again.</summary>
		[SubCommand(0xB0, 0xC0, TagFamily.Iso14443)]
		private int B0_Halt(IsoRequest r)
		{
			if (r.Tag.Quiet)
				return 0x01;
			r.Tag.Quiet = true;
			r.Entry.Set(SimTable.IS_SELECTED, false);
			return 0;
		}

		private static bool Crypto1(SimTag t)
		{
			return t.Chip == "classic" || t.Chip == "plus-sl1";
		}

		/// <summary>A Crypto1 card gives a block only after its sector was authenticated.</summary>
		private static bool Readable(SimTag t, int block)
		{
			return !Crypto1(t) || t.AuthSector == block / 4;
		}

		[Command(0xB2)]
		private int Cmd_0xB2()
		{
			return RunIso(0xB2, B2);
		}

		/// <summary>
		/// 0xB2 0xB0 MIFARE Classic authentication of a block's sector with key A (key type 0/0x60) or B: the key
		/// from the request (`03 10 06 02 06`, mode bit 3) or from the reader's key store (`03 10 15 11`).
		/// </summary>
		[SubCommand(0xB2, 0xB0, TagFamily.Iso14443)]
		private int B2_ClassicAuthent(IsoRequest r)
		{
			SimTag t = r.Tag;
			if (t.Quiet)
				return 0x01;
			if (!Crypto1(t))
				return r.IsoError(0x01);
			int block = Tmp.B("03 10 15 10 01 00 00");
			bool keyB = (Tmp.B("03 10 15 12 01 00 00") & 0x01) != 0;
			byte[] key = r.Sec ? Tmp.Bytes("03 10 06 02 06 00 00") : Device.Settings.ReaderKey(Tmp.B("03 10 15 11 01 00 00"));
			int trailer = (block / 4) * 4 + 3;
			t.AuthSector = -1;
			if (trailer >= t.Blocks || key == null || !t.Memory.AsSpan(trailer * 16 + (keyB ? 10 : 0), 6).SequenceEqual(key))
				return r.IsoError(CARD_REFUSED);
			t.AuthSector = block / 4;
			return 0;
		}

		/// <summary>
		/// 0xB2 0x30 value command: increment (0xC1), decrement (0xC0) or restore (0xC2) the value block `15 10`
		/// by `15 15`, result to block `15 13` (value, inverted value, value, address bytes).
		/// </summary>
		[SubCommand(0xB2, 0x30, TagFamily.Iso14443)]
		private int B2_Value(IsoRequest r)
		{
			SimTag t = r.Tag;
			if (t.Quiet)
				return 0x01;
			if (!Crypto1(t))
				return r.IsoError(0x01);
			byte cmd = Tmp.B("03 10 15 14 01 00 00");
			int src = Tmp.B("03 10 15 10 01 00 00"), dst = Tmp.B("03 10 15 13 01 00 00");
			uint value = Tmp.U("03 10 15 15 04 00 00");
			if (src >= t.Blocks || dst >= t.Blocks || src % 4 == 3 || dst % 4 == 3 || !Readable(t, src) || !Readable(t, dst))
				return r.IsoError(CARD_REFUSED);
			byte[] b = t.Memory.AsSpan(src * 16, 16).ToArray();
			uint v = BitConverter.ToUInt32(b, 0);
			if (v != BitConverter.ToUInt32(b, 8) || v != ~BitConverter.ToUInt32(b, 4))
				return r.IsoError(CARD_REFUSED);
			if (cmd == 0xC1)
				v += value;
			else if (cmd == 0xC0)
				v -= value;
			else if (cmd != 0xC2)
				return r.IsoError(CARD_REFUSED);
			BitConverter.GetBytes(v).CopyTo(b, 0);
			BitConverter.GetBytes(~v).CopyTo(b, 4);
			BitConverter.GetBytes(v).CopyTo(b, 8);
			b.CopyTo(t.Memory, dst * 16);
			return 0;
		}

		/// <summary>0xB2 0xB2 Ultralight C authentication with the reader key `15 19` against the card's key.</summary>
		[SubCommand(0xB2, 0xB2, TagFamily.Iso14443)]
		private int B2_UltralightAuthent(IsoRequest r)
		{
			return KeyAuthent(r, "ultralight", Device.Settings.ReaderKey(Tmp.B("03 10 15 19 01 00 00")), r.Tag.Prop("key"));
		}

		/// <summary>0xB2 0xB1 my-d authentication with the reader key `16 01` against the key in the card's memory at block `16 00`.</summary>
		[SubCommand(0xB2, 0xB1, TagFamily.Iso14443)]
		private int B2_MydAuthent(IsoRequest r)
		{
			SimTag t = r.Tag;
			byte[] key = Device.Settings.ReaderKey(Tmp.B("03 10 16 01 01 00 00"));
			int adr = Tmp.B("03 10 16 00 01 00 00") * t.BlockSize;
			byte[] cardKey = key != null && adr + key.Length <= t.Memory.Length ? t.Memory.AsSpan(adr, key.Length).ToArray() : null;
			return KeyAuthent(r, "myd", key, cardKey);
		}

		private int KeyAuthent(IsoRequest r, string chip, byte[] key, byte[] cardKey)
		{
			SimTag t = r.Tag;
			if (t.Quiet)
				return 0x01;
			if (t.Chip != chip)
				return r.IsoError(0x01);
			t.Authenticated = key != null && cardKey != null && key.AsSpan().SequenceEqual(cardKey);
			return t.Authenticated ? 0 : r.IsoError(CARD_REFUSED);
		}

		/// <summary>
		/// 0xB2, raw form: [0xBB][0x00 transmit | 0x01 discard][APDU] to the Innovatron card; [0xBE][0x00 APDU |
		/// 0x01 ping | 0x02 deselect][APDU] over ISO 14443-4 to the selected card (status 0x96 with the ISO error
		/// when the card gives no T=CL answer); other sub-commands as the stored-request form.
		/// </summary>
		[RawCommand(0xB2)]
		private int Raw_0xB2(byte[] req, out byte[] rsp)
		{
			rsp = null;
			if (req.Length < 2)
				return 0x81;
			byte[] apdu = req.AsSpan(2).ToArray();
			if (req[0] == 0xBB)
			{
				SimTag card = Selected();
				if (card == null || card.Chip != "innovatron" || card.Quiet)
					card = Device.TagsInField(0).Find(x => x.Chip == "innovatron" && !x.Quiet);
				if (card == null)
					return 0x01;
				if (req[1] == 0x01)
				{
					card.Quiet = true;
					return 0;
				}
				if (apdu.Length == 0)
					return 0x81;
				rsp = card.Apdu(apdu);
				return 0;
			}
			if (req[0] == 0xBE)
			{
				SimTag card = Selected();
				if (card == null)
					return 0x01;
				if (!card.Tcl || card.Quiet)
				{
					rsp = new[] { TCL_NO_ANSWER };
					return 0x96;
				}
				if (req[1] == 0x02)
					card.Quiet = true;
				else if (req[1] == 0x00)
					rsp = card.Apdu(apdu);
				return 0;
			}
			return RunIsoRaw(0xB2, B2, req, out rsp);
		}

		/// <summary>The card of the ISO-table entry with IS_SELECTED, if it is in the field.</summary>
		internal SimTag Selected()
		{
			for (int i = 0; i < IsoTable.Length; i++)
			{
				TableEntry e = IsoTable.At(i);
				if (e.Bool(SimTable.IS_SELECTED))
					return Device.FindTag(e.Get(SimTable.SNR));
			}
			return null;
		}

		internal int IsoCmdB2(byte bus, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen)
		{
			int status = ExecuteRaw(0xB2, req.ToArray(), out byte[] r, bus);
			return Copy(status, r, rsp, out rspLen);
		}

		#region 0xBD transparent frames (my-d move)

		/// <summary>
		/// 0xBD (readers of type 82 to 86), raw form: [mode][response bits (2)][request]; the request is [0x7F][header][00 00 00][bits][frame]
		/// for the selected card. The answer is [received bits (2)][data][CRC] or, for a 4-bit answer, [00 04][ACK 0x0A | NAK].
		/// </summary>
		[RawCommand(0xBD)]
		private int Raw_0xBD(byte[] req, out byte[] rsp)
		{
			rsp = null;
			if (readerType < 82 || readerType > 86)
				return 0x80;
			if (req.Length < 10 || req[3] != 0x7F)
				return 0x81;
			SimTag card = Selected();
			if (card == null || card.Quiet)
				return 0x01;
			rsp = card.Chip == "mydmove" ? MydMove(card, req.AsSpan(8).ToArray(), req[8]) : Nak();
			return 0;
		}

		internal int TranspCmdBD(int bus, byte mode, int rspLength, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen)
		{
			byte[] raw = new byte[3 + req.Length];
			raw[0] = mode;
			raw[1] = (byte)(rspLength >> 8);
			raw[2] = (byte)rspLength;
			req.CopyTo(raw.AsSpan(3));
			int status = ExecuteRaw(0xBD, raw, out byte[] r, bus);
			return Copy(status, r, rsp, out rspLen);
		}

		private static byte[] Ack() { return new byte[] { 0x00, 0x04, 0x0A }; }
		private static byte[] Nak() { return new byte[] { 0x00, 0x04, 0x00 }; }

		private static byte[] DataFrame(byte[] data)
		{
			ushort crc = SimTag.CrcA(data);
			int bits = (data.Length + 2) * 8;
			List<byte> f = new List<byte> { (byte)(bits >> 8), (byte)bits };
			f.AddRange(data);
			f.Add((byte)crc);
			f.Add((byte)(crc >> 8));
			return f.ToArray();
		}

		/// <summary>The my-d move card's answer to one frame: [bits][command][parameters].</summary>
		private static byte[] MydMove(SimTag t, byte[] f, byte bits)
		{
			if (f.Length < 2)
				return Nak();
			if (bits == 0x80 && t.CompatWrite >= 0 && f.Length >= 17)
			{
				int a = t.CompatWrite;
				t.CompatWrite = -1;
				if (t.Locked[a])
					return Nak();
				Array.Copy(f, 1, t.Memory, a * 4, 4);
				return Ack();
			}
			t.CompatWrite = -1;
			byte cmd = f[1];
			int adr = f.Length > 2 ? f[2] : 0;
			switch (cmd)
			{
				case 0x30:	// read 4 blocks (wrapping at the end of memory)
				case 0x31:	// read 2 blocks
					{
						if (adr >= t.Blocks)
							return Nak();
						byte[] d = new byte[cmd == 0x30 ? 16 : 8];
						for (int i = 0; i < d.Length; i++)
							d[i] = t.Memory[(adr * 4 + i) % t.Memory.Length];
						return DataFrame(d);
					}
				case 0xA2:	// write 1 block
				case 0xA1:	// write 2 blocks
					{
						int n = cmd == 0xA2 ? 1 : 2;
						if (f.Length < 3 + 4 * n || adr + n > t.Blocks || t.Locked[adr] || t.Locked[adr + n - 1])
							return Nak();
						Array.Copy(f, 3, t.Memory, adr * 4, 4 * n);
						return Ack();
					}
				case 0xA0:	// compatibility write: the data frame follows
					if (adr >= t.Blocks)
						return Nak();
					t.CompatWrite = adr;
					return Ack();
				case 0xB1:	// set password
					if (f.Length < 6)
						return Nak();
					t.Props["password"] = f.AsSpan(2, 4).ToArray();
					return DataFrame(t.Props["password"]);
				case 0xB2:	// access with password
					byte[] pw = t.Prop("password");
					return f.Length >= 6 && pw != null && pw.AsSpan().SequenceEqual(f.AsSpan(2, 4)) ? Ack() : Nak();
				case 0xD0:	// decrement the counter (12 bits, low byte first)
					{
						if (f.Length < 4)
							return Nak();
						byte[] c = t.Prop("counter") ?? new byte[2];
						int counter = c[0] | (c[1] << 8), value = f[2] | (f[3] << 8);
						if (value > counter)
							return Nak();
						counter -= value;
						t.Props["counter"] = new[] { (byte)counter, (byte)(counter >> 8) };
						return DataFrame(t.Props["counter"]);
					}
				default:
					return Nak();
			}
		}

		#endregion
	}
}

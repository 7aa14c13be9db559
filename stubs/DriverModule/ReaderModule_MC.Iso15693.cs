// Stand-in for the reader's ISO 15693 host commands (0xB0 sub-commands on an ISO 15693 tag of the
// field: stay quiet, block lock/read/write, reset to ready, AFI, DSFID, system information, block
// security status; ISO 29167 authenticate/challenge/read buffer) and for FEISC_0xB0_ISOCmd.
using System;
using System.Security.Cryptography;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		private const string B0_RSP_DBN = "03 10 10 02 01 00 00";
		private const string B0_RSP_DB_SIZE = "03 10 10 03 01 00 00";
		private const string B0_RSP_DB_EXT_ADR_E = "03 10 10 04 02 00 00";

		/// <summary>FEISC_0xB0_ISOCmd: a raw 0xB0 request (sub-command, mode, [UID], data).</summary>
		internal int IsoCmdB0(byte bus, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen)
		{
			int status = ExecuteRaw(0xB0, req.ToArray(), out byte[] data, bus);
			return Copy(status, data, rsp, out rspLen);
		}

		/// <summary>Copies a response into the caller's buffer; ARRAY_BOUNDARY if it does not fit, else the status.</summary>
		private static int Copy(int status, byte[] data, Span<byte> rsp, out int rspLen)
		{
			rspLen = 0;
			if (data.Length > rsp.Length)
				return DriverError.ARRAY_BOUNDARY;
			data.CopyTo(rsp);
			rspLen = data.Length;
			return status;
		}

		/// <summary>An entry field of at least n bytes (grown, keeping its bytes).</summary>
		private static byte[] Field(TableEntry e, long id, int n)
		{
			byte[] v = e.Get(id);
			if (v.Length < n)
			{
				Array.Resize(ref v, n);
				e.Set(id, v);
			}
			return v;
		}

		[TagEntry(TagFamily.Iso15693)]
		private void Iso15693Entry(SimTag t, TableEntry e)
		{
			e.Set(SimTable.DSFID, t.Dsfid);
		}

		[SubCommand(0xB0, 0x02, TagFamily.Iso15693)]
		private int B0_StayQuiet(IsoRequest r)
		{
			r.Tag.Quiet = true;
			return 0;
		}

		[SubCommand(0xB0, 0x22, TagFamily.Iso15693)]
		private int B0_LockBlocks(IsoRequest r)
		{
			r.ReadBlockRange(false);
			byte err = r.Tag.LockBlocks(r.DbAdr, r.Dbn);
			return err != 0 ? r.IsoError(err) : 0;
		}

		/// <summary>Read multiple blocks: RxDB and SEC_STATUS of the entry at the blocks' positions; raw: DBN, DB_SIZE, {sec, data}.</summary>
		[SubCommand(0xB0, 0x23, TagFamily.Iso15693)]
		private int B0_ReadBlocks(IsoRequest r)
		{
			r.ReadBlockRange(false);
			SimTag t = r.Tag;
			byte err = t.CheckBlocks(r.DbAdr, r.Dbn);
			if (err != 0)
				return r.IsoError(err);
			int bs = t.BlockSize, end = r.DbAdr + r.Dbn;
			r.Entry.Set(SimTable.BLOCK_SIZE, (byte)bs);
			byte[] rx = Field(r.Entry, SimTable.RxDB, end * bs);
			byte[] sec = Field(r.Entry, SimTable.SEC_STATUS, end);
			Array.Copy(t.Memory, r.DbAdr * bs, rx, r.DbAdr * bs, r.Dbn * bs);
			r.Rsp.Add((byte)r.Dbn);
			r.Rsp.Add((byte)bs);
			for (int b = r.DbAdr; b < end; b++)
			{
				sec[b] = t.SecurityStatus(b);
				r.Rsp.Add(sec[b]);
				r.Rsp.AddRange(t.ReadBlocks(b, 1));
			}
			Tmp.Put(B0_RSP_DBN, (ulong)r.Dbn);
			Tmp.Put(B0_RSP_DB_SIZE, (ulong)bs);
			return 0;
		}

		/// <summary>Write multiple blocks from the entry's TxDB (raw: the request's data); a size other than the tag's is not understood.</summary>
		[SubCommand(0xB0, 0x24, TagFamily.Iso15693)]
		private int B0_WriteBlocks(IsoRequest r)
		{
			r.ReadBlockRange(true);
			SimTag t = r.Tag;
			byte[] data;
			if (r.Raw)
				data = r.NextBytes(r.Dbn * r.DbSize);
			else
			{
				byte[] tx = r.Entry.Get(SimTable.TxDB);
				data = new byte[r.Dbn * r.DbSize];
				if ((r.DbAdr + r.Dbn) * r.DbSize <= tx.Length)
					Array.Copy(tx, r.DbAdr * r.DbSize, data, 0, data.Length);
			}
			if (r.DbSize != t.BlockSize)
				return r.IsoError(SimTag.ISO_NOT_RECOGNIZED);
			byte err = t.WriteBlocks(r.DbAdr, r.Dbn, data);
			if (err != 0)
			{
				for (int b = r.DbAdr; b < r.DbAdr + r.Dbn; b++)
				{
					if (b >= t.Blocks || t.Locked[b])
					{
						Tmp.Put(B0_RSP_DB_EXT_ADR_E, (ulong)b);
						break;
					}
				}
				return r.IsoError(err);
			}
			return 0;
		}

		[SubCommand(0xB0, 0x26, TagFamily.Iso15693)]
		private int B0_ResetToReady(IsoRequest r)
		{
			r.Tag.Quiet = false;
			if (r.Index >= 0)
				r.Entry.Set(SimTable.IS_SELECTED, false);
			return 0;
		}

		/// <summary>Write AFI: the value is the entry's AFI (raw: the next byte).</summary>
		[SubCommand(0xB0, 0x27, TagFamily.Iso15693)]
		private int B0_WriteAfi(IsoRequest r)
		{
			byte afi = r.Raw ? r.Next() : r.Entry.Byte(SimTable.AFI);
			if (r.Tag.AfiLocked)
				return r.IsoError(SimTag.ISO_LOCKED);
			r.Tag.Afi = afi;
			return 0;
		}

		[SubCommand(0xB0, 0x28, TagFamily.Iso15693)]
		private int B0_LockAfi(IsoRequest r)
		{
			if (r.Tag.AfiLocked)
				return r.IsoError(SimTag.ISO_ALREADY_LOCKED);
			r.Tag.AfiLocked = true;
			return 0;
		}

		[SubCommand(0xB0, 0x29, TagFamily.Iso15693)]
		private int B0_WriteDsfid(IsoRequest r)
		{
			byte dsfid = r.Raw ? r.Next() : r.Entry.Byte(SimTable.DSFID);
			if (r.Tag.DsfidLocked)
				return r.IsoError(SimTag.ISO_LOCKED);
			r.Tag.Dsfid = dsfid;
			return 0;
		}

		[SubCommand(0xB0, 0x2A, TagFamily.Iso15693)]
		private int B0_LockDsfid(IsoRequest r)
		{
			if (r.Tag.DsfidLocked)
				return r.IsoError(SimTag.ISO_ALREADY_LOCKED);
			r.Tag.DsfidLocked = true;
			return 0;
		}

		/// <summary>
		/// System information into the entry (SNR, DSFID, AFI, MEM_SIZE = block size - 1 and block count - 1,
		/// IC_REF); raw: DSFID, UID, AFI, size, count (2 bytes past 256 blocks), IC ref; with EXT_ADR (extended
		/// syntax) led by the info flags.
		/// </summary>
		[SubCommand(0xB0, 0x2B, TagFamily.Iso15693)]
		private int B0_SystemInfo(IsoRequest r)
		{
			SimTag t = r.Tag;
			int cnt = t.Blocks - 1;
			byte[] count = cnt > 0xFF ? new byte[] { (byte)(cnt >> 8), (byte)cnt } : new byte[] { (byte)cnt };
			TableEntry e = r.Entry;
			e.Set(SimTable.SNR, (byte[])t.Uid.Clone());
			e.Set(SimTable.DSFID, t.Dsfid);
			e.Set(SimTable.AFI, t.Afi);
			e.Set(SimTable.IS_AFI, true);
			byte[] mem = new byte[1 + count.Length];
			mem[0] = (byte)((t.BlockSize - 1) & 0x1F);
			count.CopyTo(mem, 1);
			e.Set(SimTable.MEM_SIZE, mem);
			e.Set(SimTable.IC_REF, t.IcRef);
			e.Set(SimTable.IS_SYSINFO, true);
			if (r.Bit5)
				r.Rsp.Add((byte)(0x0F | (count.Length > 1 ? 0x10 : 0)));
			r.Rsp.Add(t.Dsfid);
			r.Rsp.AddRange(t.Uid);
			r.Rsp.Add(t.Afi);
			r.Rsp.Add((byte)((t.BlockSize - 1) & (r.Bit5 ? 0x3F : 0x1F)));
			r.Rsp.AddRange(count);
			r.Rsp.Add(t.IcRef);
			return 0;
		}

		[SubCommand(0xB0, 0x2C, TagFamily.Iso15693)]
		private int B0_SecurityStatus(IsoRequest r)
		{
			r.ReadBlockRange(false);
			SimTag t = r.Tag;
			byte err = t.CheckBlocks(r.DbAdr, r.Dbn);
			if (err != 0)
				return r.IsoError(err);
			byte[] sec = Field(r.Entry, SimTable.SEC_STATUS, r.DbAdr + r.Dbn);
			r.Rsp.Add((byte)r.Dbn);
			for (int b = r.DbAdr; b < r.DbAdr + r.Dbn; b++)
			{
				sec[b] = t.SecurityStatus(b);
				r.Rsp.Add(sec[b]);
			}
			return 0;
		}

		/// <summary>
		/// ISO 29167 authenticate (0x35) and challenge (0x39): [0x80, len, password] when mode bit 5, auth mode,
		/// CSI, [crypto time], [response length], message length, message. The tag answers with its AES-128
		/// key (prop "aesKey") over the message (zero-padded blocks) for a CSI it lists (prop "csi"); the
		/// challenge keeps the answer for read buffer (0x3A).
		/// </summary>
		[SubCommand(0xB0, 0x35, TagFamily.Iso15693)]
		[SubCommand(0xB0, 0x39, TagFamily.Iso15693)]
		private int B0_Authenticate(IsoRequest r)
		{
			if (r.Bit5)
			{
				if (r.Next() != 0x80)
					return r.IsoError(SimTag.ISO_NOT_RECOGNIZED);
				r.NextBytes(r.Next());
			}
			byte mode = r.Next();
			byte csi = r.Next();
			if ((mode & 0x04) != 0)
				r.Next();
			if ((mode & 0x08) != 0)
				r.Next(2);
			byte[] msg = r.NextBytes((int)r.Next(2));
			byte[] key = r.Tag.Prop("aesKey");
			byte[] csis = r.Tag.Prop("csi");
			if (key == null || key.Length != 16 || csis == null || Array.IndexOf(csis, csi) < 0)
				return r.IsoError(SimTag.ISO_OPTION);
			byte[] answer;
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				byte[] padded = new byte[(msg.Length + 15) / 16 * 16];
				msg.CopyTo(padded, 0);
				answer = aes.EncryptEcb(padded, PaddingMode.None);
			}
			if (r.Sub == 0x39)
			{
				r.Tag.SetState("cryptoBuffer", answer);
				return 0;
			}
			r.Rsp.Add((byte)(answer.Length >> 8));
			r.Rsp.Add((byte)answer.Length);
			r.Rsp.AddRange(answer);
			return 0;
		}

		/// <summary>Read buffer (0x3A): the answer a challenge left on the tag; none -> 'no valid data'.</summary>
		[SubCommand(0xB0, 0x3A, TagFamily.Iso15693)]
		private int B0_ReadBuffer(IsoRequest r)
		{
			byte[] answer = r.Tag.Prop("cryptoBuffer");
			if (answer == null)
				return r.IsoError(SimTag.ISO_UNKNOWN);
			r.Rsp.Add((byte)(answer.Length >> 8));
			r.Rsp.Add((byte)answer.Length);
			r.Rsp.AddRange(answer);
			return 0;
		}
	}
}

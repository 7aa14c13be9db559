// Stand-in for the reader's ISO 15693 transparent command (FEISC_0xBF_ISOTranspCmd): the request is
// a raw ISO 15693 frame (after 2 or 4 bytes of timing), which the addressed tag of the field answers
// with its response flags, data and CRC: read/write/lock single block on its memory, the NXP ICODE
// DNA configuration commands and the Maxim secret/buffer/MAC commands, plus the ST25DV commands
// (ReaderModule_MC.Iso15693Mfr.cs, registered for 0xBF too).
using System;
using System.Collections.Generic;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		private static readonly IsoLayout BF = new IsoLayout { Transparent = true };
		private const byte MAXIM = 0x2B;

		/// <summary>FEISC_0xBF_ISOTranspCmd: runs the raw form [mode, response bits (2 bytes), request].</summary>
		internal int TranspCmdBF(byte bus, int mode, int rspLength, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen)
		{
			byte[] frame = new byte[req.Length + 3];
			frame[0] = (byte)mode;
			frame[1] = (byte)(rspLength >> 8);
			frame[2] = (byte)rspLength;
			req.CopyTo(frame.AsSpan(3));
			int status = ExecuteRaw(0xBF, frame, out byte[] data, bus);
			return Copy(status, data, rsp, out rspLen);
		}

		/// <summary>
		/// Transparent ISO 15693 frame: mode, response length, command-response delay (2 bytes; modes 3-5 two
		/// more), then flags, command, [IC manufacturer for custom commands 0xA0-0xDF], [UID, LSB first, when
		/// addressed], parameters. Status 0: response flags 0, data, CRC; 0x95: the tag's error code.
		/// </summary>
		[RawCommand(0xBF)]
		private int Raw_0xBF(byte[] req, out byte[] rsp)
		{
			rsp = new byte[0];
			int mode = req.Length > 0 ? req[0] & 0x0F : 0;
			int pos = 5 + (mode >= 3 && mode <= 5 ? 2 : 0);
			if (req.Length < pos + 2)
				return 0x81;
			IsoRequest r = new IsoRequest(this, 0xBF, BF) { Raw = true, Flags = req[pos], Sub = req[pos + 1] };
			pos += 2;
			if (r.Sub >= 0xA0 && r.Sub <= 0xDF && pos < req.Length)
				r.Mfr = req[pos++];
			r.Mode = (byte)((r.Flags & 0x20) != 0 ? 1 : (r.Flags & 0x10) != 0 ? 2 : 0);
			List<byte> data = new List<byte>();
			if (r.Mode == 1)
			{
				if (req.Length < pos + 8)
					return 0x81;
				for (int i = pos + 7; i >= pos; i--)
					data.Add(req[i]);
				pos += 8;
			}
			data.AddRange(req.AsSpan(pos).ToArray());
			r.Data = data.ToArray();
			int status;
			try
			{
				status = Dispatch(r);
			}
			catch (IsoLengthException)
			{
				r.Rsp.Clear();
				status = 0x81;
			}
			if (status == 0)
			{
				r.Rsp.Insert(0, 0x00);
				ushort crc = Crc15693(r.Rsp);
				r.Rsp.Add((byte)crc);
				r.Rsp.Add((byte)(crc >> 8));
			}
			rsp = r.Rsp.ToArray();
			return status;
		}

		/// <summary>ISO 15693 frame CRC (CRC-16, reflected polynomial 0x8408, preset 0xFFFF, complemented).</summary>
		private static ushort Crc15693(List<byte> data)
		{
			ushort crc = 0xFFFF;
			foreach (byte b in data)
			{
				crc ^= b;
				for (int i = 0; i < 8; i++)
					crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0x8408 : crc >> 1);
			}
			return (ushort)~crc;
		}

		/// <summary>Read single block (0x20): [security status when the option flag is set], block data.</summary>
		[SubCommand(0xBF, 0x20, TagFamily.Iso15693)]
		private int Bf_ReadBlock(IsoRequest r)
		{
			byte b = r.Next();
			byte err = r.Tag.CheckBlocks(b, 1);
			if (err != 0)
				return r.IsoError(err);
			if ((r.Flags & 0x40) != 0)
				r.Rsp.Add(r.Tag.SecurityStatus(b));
			r.Rsp.AddRange(r.Tag.ReadBlocks(b, 1));
			return 0;
		}

		[SubCommand(0xBF, 0x21, TagFamily.Iso15693)]
		private int Bf_WriteBlock(IsoRequest r)
		{
			byte b = r.Next();
			byte err = r.Tag.WriteBlocks(b, 1, r.NextBytes(r.Tag.BlockSize));
			return err != 0 ? r.IsoError(err) : 0;
		}

		[SubCommand(0xBF, 0x22, TagFamily.Iso15693)]
		private int Bf_LockBlock(IsoRequest r)
		{
			byte b = r.Next();
			byte err = r.Tag.LockBlocks(b, 1);
			return err != 0 ? r.IsoError(err) : 0;
		}

		/// <summary>NXP read configuration (0xC0): block address, count - 1; 4-byte configuration blocks.</summary>
		[SubCommand(0xBF, 0xC0, TagFamily.Iso15693, Mfr = NXP)]
		private int Bf_NxpReadConfig(IsoRequest r)
		{
			int adr = r.Next(), n = r.Next() + 1;
			byte[] config = r.Tag.State("config", 256);
			if ((adr + n) * 4 > config.Length)
				return r.IsoError(SimTag.ISO_BLOCK_NOT_AVAILABLE);
			r.Rsp.AddRange(config.AsSpan(adr * 4, n * 4).ToArray());
			return 0;
		}

		[SubCommand(0xBF, 0xC1, TagFamily.Iso15693, Mfr = NXP)]
		private int Bf_NxpWriteConfig(IsoRequest r)
		{
			int adr = r.Next();
			byte[] config = r.Tag.State("config", 256);
			if ((adr + 1) * 4 > config.Length)
				return r.IsoError(SimTag.ISO_BLOCK_NOT_AVAILABLE);
			r.NextBytes(4).CopyTo(config, adr * 4);
			return 0;
		}

		[SubCommand(0xBF, 0xC2, TagFamily.Iso15693, Mfr = NXP)]
		private int Bf_NxpPickRandomId(IsoRequest r)
		{
			r.Tag.SetState("randomId", 1);
			return 0;
		}

		#region Maxim

		/// <summary>The 32 bytes of a Maxim memory page (4 blocks of 8 bytes; missing blocks 0xFF).</summary>
		private static byte[] MaximPage(SimTag t, int page)
		{
			byte[] data = new byte[32];
			for (int i = 0; i < 32; i++)
			{
				int adr = page * 32 + i;
				data[i] = adr < t.Memory.Length ? t.Memory[adr] : (byte)0xFF;
			}
			return data;
		}

		/// <summary>The common message of a Maxim SHA-1 MAC (SimTag.Mac): secret, 32 data bytes (0xFF past page 4's two blocks), UID.</summary>
		private static byte[] MaximBlock(SimTag t, byte[] secret, byte[] data, int page)
		{
			byte[] m = new byte[55];
			Array.Copy(secret, 0, m, 0, 4);
			Array.Copy(data, 0, m, 4, 32);
			if (page == 4)
				m.AsSpan(20, 16).Fill(0xFF);
			Array.Copy(t.Uid, 0, m, 41, 7);
			Array.Copy(secret, 4, m, 48, 4);
			return m;
		}

		/// <summary>Generate secret (0xA0): control byte 0xAA locks the secret, others compute a new one from the partial secret and page 0.</summary>
		[SubCommand(0xBF, 0xA0, TagFamily.Iso15693, Mfr = MAXIM)]
		private int Maxim_GenerateSecret(IsoRequest r)
		{
			byte control = r.Next();
			byte[] partial = r.NextBytes(8);
			SimTag t = r.Tag;
			if (Flag(t, "secretLocked"))
				return r.IsoError(SimTag.ISO_LOCKED);
			if (control == 0xAA)
				t.SetState("secretLocked", 1);
			else
			{
				byte[] m = MaximBlock(t, t.State("secret", 8), MaximPage(t, 0), 0);
				m.AsSpan(36, 4).Fill(0xFF);
				m[40] = (byte)(partial[0] & 0x3F);
				Array.Copy(partial, 1, m, 41, 7);
				m.AsSpan(52, 3).Fill(0xFF);
				t.SetState("secret", SimTag.Mac(m).AsSpan(0, 8).ToArray());
			}
			r.Rsp.Add(0x00);
			return 0;
		}

		[SubCommand(0xBF, 0xA1, TagFamily.Iso15693, Mfr = MAXIM)]
		private int Maxim_WriteBuffer(IsoRequest r)
		{
			byte b = r.Next();
			byte[] data = r.NextBytes(8);
			byte err = r.Tag.CheckBlocks(b, 1);
			if (err != 0)
				return r.IsoError(err);
			r.Tag.SetState("buffer", data);
			r.Tag.SetState("bufferBlock", b);
			return 0;
		}

		[SubCommand(0xBF, 0xA2, TagFamily.Iso15693, Mfr = MAXIM)]
		private int Maxim_ReadBuffer(IsoRequest r)
		{
			byte[] data = r.Tag.Prop("buffer");
			if (data == null)
				return r.IsoError(0xA3);
			r.Rsp.Add(r.Tag.StateByte("bufferBlock"));
			r.Rsp.AddRange(data);
			return 0;
		}

		/// <summary>Copy buffer (0xA3): the buffer goes to its block when the MAC over secret, page, buffer, integrity bytes and UID is right.</summary>
		[SubCommand(0xBF, 0xA3, TagFamily.Iso15693, Mfr = MAXIM)]
		private int Maxim_CopyBuffer(IsoRequest r)
		{
			byte b = r.Next();
			byte[] mac = r.NextBytes(20);
			SimTag t = r.Tag;
			byte[] data = t.Prop("buffer");
			if (data == null)
				return r.IsoError(0xA3);
			if (t.StateByte("bufferBlock") != b)
				return r.IsoError(0xA4);
			int page = b / 4;
			byte[] m = MaximBlock(t, t.State("secret", 8), MaximPage(t, page), page);
			if (page == 4)
				m.AsSpan(20, 12).Fill(0xFF);
			Array.Copy(data, 0, m, 32, 8);
			m[40] = (byte)page;
			byte[] counter = t.State("counter" + b.ToString("X2"), 2);
			m[52] = counter[0];
			m[53] = counter[1];
			m[54] = 0xFF;
			if (!SimTag.Mac(m).AsSpan().SequenceEqual(mac))
				return r.IsoError(0xA6);
			byte err = t.WriteBlocks(b, 1, data);
			if (err != 0)
				return r.IsoError(err);
			int n = (counter[0] | counter[1] << 8) + 1;
			t.SetState("counter" + b.ToString("X2"), (byte)n, (byte)(n >> 8));
			r.Rsp.Add(0x00);
			return 0;
		}

		/// <summary>Custom read block (0xA4): [security status], block data, integrity bytes (the block's copy counter).</summary>
		[SubCommand(0xBF, 0xA4, TagFamily.Iso15693, Mfr = MAXIM)]
		private int Maxim_CustomRead(IsoRequest r)
		{
			int status = Bf_ReadBlock(r);
			if (status == 0)
				r.Rsp.AddRange(r.Tag.State("counter" + r.Data[r.Pos - 1].ToString("X2"), 2));
			return status;
		}

		/// <summary>Compute page MAC (0xA5): page number, 5-byte challenge; page CRC status and the 20-byte MAC.</summary>
		[SubCommand(0xBF, 0xA5, TagFamily.Iso15693, Mfr = MAXIM)]
		private int Maxim_ComputePageMac(IsoRequest r)
		{
			byte page = r.Next();
			byte[] challenge = r.NextBytes(5);
			if (page > 4)
				return r.IsoError(0xA2);
			SimTag t = r.Tag;
			byte[] m = MaximBlock(t, t.State("secret", 8), MaximPage(t, page), page);
			m[36] = challenge[0];
			m[37] = challenge[1];
			m[38] = 0xFF;
			m[39] = 0xFF;
			m[40] = (byte)(0x40 | page);
			Array.Copy(challenge, 2, m, 52, 3);
			r.Rsp.Add(0x00);
			r.Rsp.AddRange(SimTag.Mac(m));
			return 0;
		}

		#endregion
	}
}

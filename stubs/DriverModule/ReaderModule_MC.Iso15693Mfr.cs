// Stand-in for the reader's ISO 15693 manufacturer commands (host command 0xB1 and
// FEISC_0xB1_ISOCustAndPropCmd): custom and proprietary commands of the NXP, STM, TI, Infineon,
// Fujitsu, EM, KSW and IDS tags, each on the addressed tag's own state. A command of another
// manufacturer than the tag's is not supported by the tag (see Dispatch).
using System;
using System.Security.Cryptography;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		internal static readonly IsoLayout B1 = new IsoLayout
		{
			Cmd = "03 10 11 00 01 00 00", Mode = "03 10 11 01 01 00 00", Mfr = "03 10 11 02 01 00 00",
			Uid = "03 10 11 06 08 00 00", IsoError = "03 10 11 26 01 00 00",
		};

		private const byte NXP = 0x04, STM = 0x02, TI = 0x07, IFX = 0x05, FUJITSU = 0x08, EM = 0x16, KSW = 0x17, IDS = 0x36;
		private const string B1_RSP_DB_ADR_E = "03 10 17 27 01 00 00";

		[Command(0xB1)]
		private int Cmd_0xB1()
		{
			return RunIso(0xB1, B1);
		}

		/// <summary>Raw form: manufacturer, sub-command, mode, [UID], data.</summary>
		[RawCommand(0xB1)]
		private int Raw_0xB1(byte[] req, out byte[] rsp)
		{
			return RunIsoRaw(0xB1, B1, req, out rsp);
		}

		/// <summary>FEISC_0xB1_ISOCustAndPropCmd: mode = manufacturer; request = sub-command, mode, [UID], data.</summary>
		internal int IsoCmdB1(byte bus, int mode, ReadOnlySpan<byte> req, Span<byte> rsp, out int rspLen)
		{
			byte[] frame = new byte[req.Length + 1];
			frame[0] = (byte)mode;
			req.CopyTo(frame.AsSpan(1));
			int status = ExecuteRaw(0xB1, frame, out byte[] data, bus);
			return Copy(status, data, rsp, out rspLen);
		}

		/// <summary>Wrong password: the tag's error.</summary>
		private static int Refused(IsoRequest r)
		{
			return r.IsoError(SimTag.ISO_UNKNOWN);
		}

		/// <summary>Sets (value 1) or reads a flag of the tag's state that a password may protect.</summary>
		private static bool Flag(SimTag t, string name)
		{
			return t.StateByte(name) != 0;
		}

		#region NXP ICODE

		/// <summary>Set EAS (0xA2) / reset EAS (0xA3): refused while EAS is locked or protected without its password.</summary>
		[SubCommand(0xB1, 0xA2, TagFamily.Iso15693, Mfr = NXP)]
		[SubCommand(0xB1, 0xA3, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_SetEas(IsoRequest r)
		{
			SimTag t = r.Tag;
			if (Flag(t, "easProtected") && !t.Presented.Contains(0x10))
				return Refused(r);
			if (Flag(t, "easLocked"))
				return r.IsoError(SimTag.ISO_LOCKED);
			t.SetState("eas", (byte)(r.Sub == 0xA2 ? 1 : 0));
			return 0;
		}

		[SubCommand(0xB1, 0xA4, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_LockEas(IsoRequest r)
		{
			SimTag t = r.Tag;
			if (Flag(t, "easProtected") && !t.Presented.Contains(0x10))
				return Refused(r);
			if (Flag(t, "easLocked"))
				return r.IsoError(SimTag.ISO_ALREADY_LOCKED);
			t.SetState("easLocked", 1);
			return 0;
		}

		/// <summary>EAS alarm: only a tag with EAS set answers.</summary>
		[SubCommand(0xB1, 0xA5, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_EasAlarm(IsoRequest r)
		{
			return Flag(r.Tag, "eas") ? 0 : 0x01;
		}

		/// <summary>Password protect EAS (mode bit 4 clear) or AFI (set): needs the EAS/AFI password (0x10).</summary>
		[SubCommand(0xB1, 0xA6, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_PasswordProtect(IsoRequest r)
		{
			if (!r.Tag.Presented.Contains(0x10))
				return Refused(r);
			r.Tag.SetState(r.Bit4 ? "afiProtected" : "easProtected", 1);
			return 0;
		}

		[SubCommand(0xB1, 0xA7, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_WriteEasId(IsoRequest r)
		{
			byte[] id = r.Args("03 10 12 07 02 00 00", 2);
			if (Flag(r.Tag, "easProtected") && !r.Tag.Presented.Contains(0x10))
				return Refused(r);
			r.Tag.SetState("easId", id);
			return 0;
		}

		[SubCommand(0xB1, 0xA8, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_ReadEpc(IsoRequest r)
		{
			r.Reply("03 10 17 03 12 00 00", r.Tag.State("epc", 12));
			return 0;
		}

		/// <summary>NXP system information (raw): protection pointer, condition, lock bits (AFI, EAS, DSFID, pointer), feature flags.</summary>
		[SubCommand(0xB1, 0xAB, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_SystemInfo(IsoRequest r)
		{
			SimTag t = r.Tag;
			r.Rsp.Add(t.StateByte("protPointer"));
			r.Rsp.Add(t.StateByte("protCond"));
			r.Rsp.Add((byte)((t.AfiLocked ? 1 : 0) | (Flag(t, "easLocked") ? 2 : 0) | (t.DsfidLocked ? 4 : 0) | (Flag(t, "protLocked") ? 8 : 0)));
			r.Rsp.AddRange(t.State("features", 4));
			return 0;
		}

		[SubCommand(0xB1, 0xB2, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_GetRandomNumber(IsoRequest r)
		{
			byte[] random = RandomNumberGenerator.GetBytes(2);
			r.Reply("03 10 17 01 02 00 00", random);
			return 0;
		}

		/// <summary>Set password (0xB3): presents password id; a wrong one is refused. The privacy password ends privacy.</summary>
		[SubCommand(0xB1, 0xB3, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_SetPassword(IsoRequest r)
		{
			byte id = r.Arg("03 10 12 09 01 00 00");
			if (!r.Tag.PresentPassword(id, r.Args("03 10 12 10 04 00 00", 4)))
				return Refused(r);
			if (id == 0x04)
				r.Tag.SetState("privacy", 0);
			return 0;
		}

		[SubCommand(0xB1, 0xB4, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_WritePassword(IsoRequest r)
		{
			byte id = r.Arg("03 10 12 09 01 00 00");
			byte[] pwd = r.Args("03 10 12 10 04 00 00", 4);
			if (!r.Tag.Presented.Contains(id))
				return Refused(r);
			byte err = r.Tag.WritePassword(id, pwd);
			return err != 0 ? r.IsoError(err) : 0;
		}

		[SubCommand(0xB1, 0xB5, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_LockPassword(IsoRequest r)
		{
			byte id = r.Arg("03 10 12 09 01 00 00");
			if (!r.Tag.Presented.Contains(id))
				return Refused(r);
			r.Tag.SetState("pwdLock" + id.ToString("X2"), 1);
			return 0;
		}

		/// <summary>Protect page (0xB6): page / protection pointer and its status; refused once the condition is locked.</summary>
		[SubCommand(0xB1, 0xB6, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_ProtectPage(IsoRequest r)
		{
			byte page = r.Arg("03 10 12 04 01 00 00");
			byte status = r.Arg("03 10 12 05 01 00 00");
			SimTag t = r.Tag;
			if (Flag(t, "protLocked") || Flag(t, "pageLock" + page.ToString("X2")))
				return r.IsoError(SimTag.ISO_LOCKED);
			t.SetState("page" + page.ToString("X2"), status);
			t.SetState("protPointer", page);
			t.SetState("protCond", status);
			return 0;
		}

		[SubCommand(0xB1, 0xB7, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_LockPageProtection(IsoRequest r)
		{
			byte page = r.Arg("03 10 12 04 01 00 00");
			r.Tag.SetState("pageLock" + page.ToString("X2"), 1);
			r.Tag.SetState("protLocked", 1);
			return 0;
		}

		/// <summary>Block protection status (0xB8): per block its page's protection status (4 blocks a page) and lock bit, into SEC_STATUS.</summary>
		[SubCommand(0xB1, 0xB8, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_BlockProtectionStatus(IsoRequest r)
		{
			byte first = r.Arg("03 10 12 26 01 00 00");
			byte n = r.Arg("03 10 12 27 01 00 00");
			SimTag t = r.Tag;
			byte err = t.CheckBlocks(first, n);
			if (err != 0)
				return r.IsoError(err);
			byte[] sec = Field(r.Entry, SimTable.SEC_STATUS, first + n);
			for (int b = first; b < first + n; b++)
			{
				sec[b] = (byte)(t.SecurityStatus(b) | (t.StateByte("page" + (b / 4).ToString("X2")) << 1));
				r.Rsp.Add(sec[b]);
			}
			return 0;
		}

		/// <summary>Destroy (0xB9): needs the destroy password (0x08); the tag then leaves the field for good.</summary>
		[SubCommand(0xB1, 0xB9, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_Destroy(IsoRequest r)
		{
			if (!r.Tag.Presented.Contains(0x08))
				return Refused(r);
			r.Tag.InField = false;
			return 0;
		}

		[SubCommand(0xB1, 0xBA, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_EnablePrivacy(IsoRequest r)
		{
			if (!r.Tag.Presented.Contains(0x04))
				return Refused(r);
			r.Tag.SetState("privacy", 1);
			return 0;
		}

		[SubCommand(0xB1, 0xBB, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_PasswordProtection(IsoRequest r)
		{
			byte param = r.Arg("03 10 12 06 01 00 00");
			if (!r.Tag.Presented.Contains(0x01) && !r.Tag.Presented.Contains(0x02))
				return Refused(r);
			r.Tag.SetState("pwdProtection", param);
			return 0;
		}

		[SubCommand(0xB1, 0xBD, TagFamily.Iso15693, Mfr = NXP)]
		private int Nxp_ReadSignature(IsoRequest r)
		{
			r.Rsp.AddRange(r.Tag.State("signature", 32));
			return 0;
		}

		#endregion

		#region STM

		/// <summary>Kill (0xA6) with the kill code (password 0): the tag leaves the field for good.</summary>
		[SubCommand(0xB1, 0xA6, TagFamily.Iso15693, Mfr = STM)]
		private int Stm_Kill(IsoRequest r)
		{
			if (!r.Tag.PresentPassword(0, r.Args("03 10 12 15 04 00 00", 4)))
				return Refused(r);
			r.Tag.InField = false;
			return 0;
		}

		/// <summary>Write password (0xB1): number and password (raw: 8 bytes, ST25DV); the kill code needs no presenting.</summary>
		[SubCommand(0xB1, 0xB1, TagFamily.Iso15693, Mfr = STM)]
		[SubCommand(0xBF, 0xB1, TagFamily.Iso15693, Mfr = STM)]
		private int Stm_WritePassword(IsoRequest r)
		{
			byte nr = r.Arg("03 10 12 14 01 00 00");
			byte[] pwd = StmPassword(r);
			if (nr != 0 && !r.Tag.Presented.Contains(nr))
				return Refused(r);
			if (r.Tag.StateByte("pwdLock" + nr.ToString("X2")) != 0)
				return r.IsoError(SimTag.ISO_LOCKED);
			r.Tag.SetState("pwd" + nr.ToString("X2"), pwd);
			return 0;
		}

		[SubCommand(0xB1, 0xB3, TagFamily.Iso15693, Mfr = STM)]
		[SubCommand(0xBF, 0xB3, TagFamily.Iso15693, Mfr = STM)]
		private int Stm_PresentPassword(IsoRequest r)
		{
			byte nr = r.Arg("03 10 12 14 01 00 00");
			return r.Tag.PresentPassword(nr, StmPassword(r)) ? 0 : Refused(r);
		}

		/// <summary>Password of a request: stored field (4 bytes); raw 0xB1 the rest (8 bytes); a transparent frame sends it LSB first.</summary>
		private static byte[] StmPassword(IsoRequest r)
		{
			byte[] pwd = r.Raw ? r.NextBytes(r.Left) : r.Tmp.Bytes("03 10 12 15 04 00 00");
			if (r.Cmd == 0xBF)
				Array.Reverse(pwd);
			return pwd;
		}

		/// <summary>
		/// Lock (0xB2) by info byte: 0x80/0x81 lock a password (number in block no), 0x01 a memory area (by block),
		/// 0x02 a sector; the protect status is kept and shows in the blocks' security status.
		/// </summary>
		[SubCommand(0xB1, 0xB2, TagFamily.Iso15693, Mfr = STM)]
		private int Stm_Lock(IsoRequest r)
		{
			byte info = r.Arg("03 10 12 19 01 00 00");
			byte nr = r.Arg("03 10 12 20 01 00 00");
			byte status = r.Arg("03 10 12 21 01 00 00");
			SimTag t = r.Tag;
			if ((info & 0x80) != 0)
				t.SetState("pwdLock" + nr.ToString("X2"), 1);
			else
			{
				int sector = info == 0x01 ? nr / 32 : nr;
				if (t.CheckBlocks(sector * 32, 1) != 0)
					return r.IsoError(SimTag.ISO_BLOCK_NOT_AVAILABLE);
				t.SetState("prot" + sector.ToString("X2"), status);
			}
			return 0;
		}

		/// <summary>M24LRxxE-R read configuration (0xA0) / check EH enable (0xA3); ST25DV (raw) read configuration register.</summary>
		[SubCommand(0xB1, 0xA0, TagFamily.Iso15693, Mfr = STM)]
		[SubCommand(0xB1, 0xA3, TagFamily.Iso15693, Mfr = STM)]
		[SubCommand(0xBF, 0xA0, TagFamily.Iso15693, Mfr = STM)]
		private int Stm_ReadCfg(IsoRequest r)
		{
			if (!r.Raw)
				r.Reply("03 10 13 29 01 00 00", new byte[] { r.Tag.StateByte(r.Sub == 0xA3 ? "ehCtrl" : "cfg") });
			else
				r.Rsp.Add(r.Tag.State("cfg", 256)[r.Next()]);
			return 0;
		}

		/// <summary>M24LRxxE-R write EH configuration (0xA1, bits 0-2), reset EH enable (0xA2), write DO configuration (0xA4, bit 3).</summary>
		[SubCommand(0xB1, 0xA2, TagFamily.Iso15693, Mfr = STM)]
		[SubCommand(0xB1, 0xA4, TagFamily.Iso15693, Mfr = STM)]
		private int Stm_WriteEhCfg(IsoRequest r)
		{
			byte d = r.Tmp.B("03 10 13 28 01 00 00");
			SimTag t = r.Tag;
			if (r.Sub == 0xA2)
				t.SetState("ehCtrl", (byte)((t.StateByte("ehCtrl") & 0xFE) | (d & 0x01)));
			else
				t.SetState("cfg", (byte)((t.StateByte("cfg") & 0xF7) | ((d & 0x01) << 3)));
			return 0;
		}

		/// <summary>0xA1: M24LRxxE-R write EH configuration; ST25DV (raw) write configuration register, needing password 0.</summary>
		[SubCommand(0xB1, 0xA1, TagFamily.Iso15693, Mfr = STM)]
		[SubCommand(0xBF, 0xA1, TagFamily.Iso15693, Mfr = STM)]
		private int Stm_WriteCfg(IsoRequest r)
		{
			SimTag t = r.Tag;
			if (!r.Raw)
			{
				t.SetState("cfg", (byte)((t.StateByte("cfg") & 0xF8) | (r.Tmp.B("03 10 13 28 01 00 00") & 0x07)));
				return 0;
			}
			byte ptr = r.Next();
			byte val = r.Next();
			if (!t.Presented.Contains(0))
				return Refused(r);
			t.State("cfg", 256)[ptr] = val;
			return 0;
		}

		[SubCommand(0xB1, 0xA9, TagFamily.Iso15693, Mfr = STM)]
		[SubCommand(0xBF, 0xA9, TagFamily.Iso15693, Mfr = STM)]
		private int St25_ManageGpo(IsoRequest r)
		{
			r.Tag.SetState("gpo", r.Next());
			return 0;
		}

		/// <summary>ST25DV write message (0xAA): length - 1, message bytes; kept in the mailbox.</summary>
		[SubCommand(0xB1, 0xAA, TagFamily.Iso15693, Mfr = STM)]
		[SubCommand(0xBF, 0xAA, TagFamily.Iso15693, Mfr = STM)]
		private int St25_WriteMessage(IsoRequest r)
		{
			int n = r.Next() + 1;
			r.Tag.SetState("mailbox", r.NextBytes(n));
			return 0;
		}

		/// <summary>ST25DV read message length (0xAB): length - 1 of the mailbox's message.</summary>
		[SubCommand(0xB1, 0xAB, TagFamily.Iso15693, Mfr = STM)]
		[SubCommand(0xBF, 0xAB, TagFamily.Iso15693, Mfr = STM)]
		private int St25_ReadMessageLength(IsoRequest r)
		{
			byte[] msg = r.Tag.Prop("mailbox");
			if (msg == null || msg.Length == 0)
				return r.IsoError(SimTag.ISO_UNKNOWN);
			r.Rsp.Add((byte)(msg.Length - 1));
			return 0;
		}

		/// <summary>ST25DV read message (0xAC): pointer, count - 1; 0xB1 answers count - 1 and the bytes, a transparent frame the bytes.</summary>
		[SubCommand(0xB1, 0xAC, TagFamily.Iso15693, Mfr = STM)]
		[SubCommand(0xBF, 0xAC, TagFamily.Iso15693, Mfr = STM)]
		private int St25_ReadMessage(IsoRequest r)
		{
			byte ptr = r.Next();
			int n = r.Next() + 1;
			byte[] msg = r.Tag.Prop("mailbox");
			if (msg == null || ptr + n > msg.Length)
				return r.IsoError(SimTag.ISO_UNKNOWN);
			if (r.Cmd == 0xB1)
				r.Rsp.Add((byte)(n - 1));
			r.Rsp.AddRange(msg.AsSpan(ptr, n).ToArray());
			return 0;
		}

		[SubCommand(0xB1, 0xAD, TagFamily.Iso15693, Mfr = STM)]
		[SubCommand(0xBF, 0xAD, TagFamily.Iso15693, Mfr = STM)]
		private int St25_ReadDynCfg(IsoRequest r)
		{
			r.Rsp.Add(r.Tag.State("dyn", 256)[r.Next()]);
			return 0;
		}

		[SubCommand(0xB1, 0xAE, TagFamily.Iso15693, Mfr = STM)]
		[SubCommand(0xBF, 0xAE, TagFamily.Iso15693, Mfr = STM)]
		private int St25_WriteDynCfg(IsoRequest r)
		{
			byte ptr = r.Next();
			r.Tag.State("dyn", 256)[ptr] = r.Next();
			return 0;
		}

		#endregion

		#region TI, Infineon, Fujitsu, EM

		/// <summary>TI write 2 blocks (0xA2): even and odd block from DB_ADR; the failing block in DB_ADR_E.</summary>
		[SubCommand(0xB1, 0xA2, TagFamily.Iso15693, Mfr = TI)]
		private int Ti_Write2Blocks(IsoRequest r)
		{
			byte adr = Tmp.B("03 10 11 14 01 00 00");
			byte[] data = new byte[8];
			Tmp.Bytes("03 10 13 03 04 00 00").CopyTo(data, 0);
			Tmp.Bytes("03 10 13 07 04 00 00").CopyTo(data, 4);
			if (Tmp.B("03 10 13 02 01 00 00") != r.Tag.BlockSize)
				return r.IsoError(SimTag.ISO_NOT_RECOGNIZED);
			return BlockResult(r, adr, 2, r.Tag.WriteBlocks(adr, 2, data));
		}

		[SubCommand(0xB1, 0xA3, TagFamily.Iso15693, Mfr = TI)]
		private int Ti_Lock2Blocks(IsoRequest r)
		{
			byte adr = Tmp.B("03 10 11 14 01 00 00");
			return BlockResult(r, adr, 2, r.Tag.LockBlocks(adr, 2));
		}

		/// <summary>An ISO error of a block command, with the first failing block in DB_ADR_E.</summary>
		private int BlockResult(IsoRequest r, int first, int n, byte err)
		{
			if (err == 0)
				return 0;
			int b = first;
			while (b < first + n - 1 && b < r.Tag.Blocks && !r.Tag.Locked[b])
				b++;
			Tmp.Put(B1_RSP_DB_ADR_E, (ulong)b);
			return r.IsoError(err);
		}

		[SubCommand(0xB1, 0xA4, TagFamily.Iso15693, Mfr = TI)]
		private int Ti_Kill(IsoRequest r)
		{
			if (!r.Tag.PresentPassword(0, Tmp.Bytes("03 10 12 00 04 00 00")))
				return Refused(r);
			r.Tag.InField = false;
			return 0;
		}

		[SubCommand(0xB1, 0xA5, TagFamily.Iso15693, Mfr = TI)]
		private int Ti_WriteBlockPassword(IsoRequest r)
		{
			byte adr = Tmp.B("03 10 11 14 01 00 00");
			if (!r.Tag.PresentPassword(0, Tmp.Bytes("03 10 12 00 04 00 00")))
				return Refused(r);
			return BlockResult(r, adr, 1, r.Tag.WriteBlocks(adr, 1, Tmp.Bytes("03 10 11 15 04 00 00")));
		}

		/// <summary>Infineon read (0x10): blocks into RxDB/SEC_STATUS, their number and size.</summary>
		[SubCommand(0xB1, 0x10, TagFamily.Iso15693, Mfr = IFX)]
		private int Ifx_Read(IsoRequest r)
		{
			byte first = Tmp.B("03 10 12 28 01 00 00");
			byte n = Tmp.B("03 10 12 29 01 00 00");
			SimTag t = r.Tag;
			byte err = t.CheckBlocks(first, n);
			if (err != 0)
				return r.IsoError(err);
			int bs = t.BlockSize;
			r.Entry.Set(SimTable.BLOCK_SIZE, (byte)bs);
			Array.Copy(t.Memory, first * bs, Field(r.Entry, SimTable.RxDB, (first + n) * bs), first * bs, n * bs);
			byte[] sec = Field(r.Entry, SimTable.SEC_STATUS, first + n);
			for (int b = first; b < first + n; b++)
				sec[b] = t.SecurityStatus(b);
			Tmp.Put("03 10 17 28 01 00 00", n);
			Tmp.Put("03 10 17 29 01 00 00", (ulong)bs);
			return 0;
		}

		/// <summary>Infineon write (0x30, block size given) / write byte (0x90): blocks from the entry's TxDB.</summary>
		[SubCommand(0xB1, 0x30, TagFamily.Iso15693, Mfr = IFX)]
		[SubCommand(0xB1, 0x90, TagFamily.Iso15693, Mfr = IFX)]
		private int Ifx_Write(IsoRequest r)
		{
			byte first = Tmp.B("03 10 12 28 01 00 00");
			byte n = Tmp.B("03 10 12 29 01 00 00");
			int bs = r.Sub == 0x30 ? Tmp.B("03 10 13 00 01 00 00") : r.Tag.BlockSize;
			if (bs != r.Tag.BlockSize)
				return r.IsoError(SimTag.ISO_NOT_RECOGNIZED);
			byte[] data = new byte[n * bs];
			byte[] tx = r.Entry.Get(SimTable.TxDB);
			if ((first + n) * bs <= tx.Length)
				Array.Copy(tx, first * bs, data, 0, data.Length);
			return BlockResult(r, first, n, r.Tag.WriteBlocks(first, n, data));
		}

		[SubCommand(0xB1, 0xAB, TagFamily.Iso15693, Mfr = IFX)]
		private int Ifx_SetAdvancedQuietBit(IsoRequest r)
		{
			r.Tag.SetState("aqm", Tmp.B("03 10 13 01 01 00 00"));
			return 0;
		}

		/// <summary>Fujitsu EAS (0xA0): only a tag with its EAS bit set answers.</summary>
		[SubCommand(0xB1, 0xA0, TagFamily.Iso15693, Mfr = FUJITSU)]
		private int Fujitsu_Eas(IsoRequest r)
		{
			return Flag(r.Tag, "eas") ? 0 : 0x01;
		}

		[SubCommand(0xB1, 0xA1, TagFamily.Iso15693, Mfr = FUJITSU)]
		private int Fujitsu_WriteEas(IsoRequest r)
		{
			r.Tag.SetState("eas", Tmp.B("03 10 13 11 01 00 00"));
			return 0;
		}

		[SubCommand(0xB1, 0xA2, TagFamily.Iso15693, Mfr = FUJITSU)]
		private int Fujitsu_Refresh(IsoRequest r)
		{
			return 0;
		}

		[SubCommand(0xB1, 0xA6, TagFamily.Iso15693, Mfr = FUJITSU)]
		private int Fujitsu_Kill(IsoRequest r)
		{
			r.Tag.InField = false;
			return 0;
		}

		/// <summary>EM toggle EAS (0xA0) and login (0xE4), each with the tag's password.</summary>
		[SubCommand(0xB1, 0xA0, TagFamily.Iso15693, Mfr = EM)]
		[SubCommand(0xB1, 0xE4, TagFamily.Iso15693, Mfr = EM)]
		private int Em_Password(IsoRequest r)
		{
			if (!r.Tag.PresentPassword(0, Tmp.Bytes("03 10 12 22 04 00 00")))
				return Refused(r);
			if (r.Sub == 0xA0)
				r.Tag.SetState("eas", (byte)(r.Tag.StateByte("eas") ^ 1));
			return 0;
		}

		#endregion

		#region KSW, IDS

		private static readonly string[] kswLog = { "03 10 13 18 01 00 00", "03 10 13 19 01 00 00", "03 10 13 24 02 00 00", "03 10 13 20 02 00 00", "03 10 13 22 02 00 00" };
		private static readonly int[] kswLogWidth = { 1, 1, 2, 2, 2 };

		[SubCommand(0xB1, 0xA0, TagFamily.Iso15693, Mfr = KSW)]
		[SubCommand(0xB1, 0xA3, TagFamily.Iso15693, Mfr = KSW)]
		private int Ksw_Command(IsoRequest r)
		{
			if (r.Sub == 0xA0)
				r.Tag.SetState("passive", 1);
			return 0;
		}

		/// <summary>KSW set log (0xA1): flags, pointer, period, low and high limit; refused while the tag is locked.</summary>
		[SubCommand(0xB1, 0xA1, TagFamily.Iso15693, Mfr = KSW)]
		private int Ksw_SetLog(IsoRequest r)
		{
			if (Flag(r.Tag, "locked"))
				return r.IsoError(SimTag.ISO_LOCKED);
			foreach (string id in kswLog)
				r.Tag.SetState("log" + id, Tmp.Bytes(id));
			return 0;
		}

		[SubCommand(0xB1, 0xA2, TagFamily.Iso15693, Mfr = KSW)]
		private int Ksw_GetLogStatus(IsoRequest r)
		{
			for (int i = 0; i < kswLog.Length; i++)
				Tmp.Put(kswLog[i], r.Tag.State("log" + kswLog[i], kswLogWidth[i]));
			Tmp.Put("03 10 13 26 02 00 00", r.Tag.State("ticks", 2));
			return 0;
		}

		/// <summary>KSW lock (0xA4) / unlock (0xA5) with the tag's 6-byte password.</summary>
		[SubCommand(0xB1, 0xA4, TagFamily.Iso15693, Mfr = KSW)]
		[SubCommand(0xB1, 0xA5, TagFamily.Iso15693, Mfr = KSW)]
		private int Ksw_Lock(IsoRequest r)
		{
			if (!r.Tag.PresentPassword(0, Tmp.Bytes("03 10 13 12 06 00 00")))
				return Refused(r);
			r.Tag.SetState("locked", (byte)(r.Sub == 0xA4 ? 1 : 0));
			return 0;
		}

		/// <summary>IDS set password (0xA0): presents a level's password (`79 01`); a wrong one is refused.</summary>
		[SubCommand(0xB1, 0xA0, TagFamily.Iso15693, Mfr = IDS)]
		private int Ids_SetPassword(IsoRequest r)
		{
			byte level = Tmp.B("03 10 79 00 01 00 00");
			return r.Tag.PresentPassword(level & 0x7F, Tmp.Bytes("03 10 79 01 04 00 00")) ? 0 : Refused(r);
		}

		/// <summary>IDS verify password (0xAB): whether the level's password was presented.</summary>
		[SubCommand(0xB1, 0xAB, TagFamily.Iso15693, Mfr = IDS)]
		private int Ids_VerifyPassword(IsoRequest r)
		{
			byte level = Tmp.B("03 10 79 00 01 00 00");
			return r.Tag.Presented.Contains(level & 0x7F) ? 0 : Refused(r);
		}

		/// <summary>IDS commands that keep a request field: log mode, log limits, calibration data, start log (active), initialize (delay).</summary>
		[SubCommand(0xB1, 0xA1, TagFamily.Iso15693, Mfr = IDS)]
		[SubCommand(0xB1, 0xA2, TagFamily.Iso15693, Mfr = IDS)]
		[SubCommand(0xB1, 0xA4, TagFamily.Iso15693, Mfr = IDS)]
		[SubCommand(0xB1, 0xA5, TagFamily.Iso15693, Mfr = IDS)]
		[SubCommand(0xB1, 0xA6, TagFamily.Iso15693, Mfr = IDS)]
		[SubCommand(0xB1, 0xA7, TagFamily.Iso15693, Mfr = IDS)]
		[SubCommand(0xB1, 0xAC, TagFamily.Iso15693, Mfr = IDS)]
		private int Ids_Set(IsoRequest r)
		{
			SimTag t = r.Tag;
			switch (r.Sub)
			{
				case 0xA1: t.SetState("logMode", Tmp.Bytes("03 10 79 05 04 00 00")); break;
				case 0xA2: t.SetState("logLimits", Tmp.Bytes("03 10 79 09 04 00 00")); break;
				case 0xA4: t.SetState("extCal", Tmp.Bytes("03 10 79 13 04 00 00")); break;
				case 0xA5: t.SetState("intCal", Tmp.Bytes("03 10 79 17 04 00 00")); break;
				case 0xA6: t.SetState("active", 0); break;
				case 0xA7:
					t.SetState("startTime", Tmp.Bytes("03 10 79 21 04 00 00"));
					t.SetState("active", 1);
					break;
				case 0xAC: t.SetState("delay", Tmp.Bytes("03 10 79 25 04 00 00")); break;
			}
			return 0;
		}

		/// <summary>IDS get measurement setup (0xA3), log state (0xA8), calibration data (0xA9), battery level (0xAA), temperature (0xAD).</summary>
		[SubCommand(0xB1, 0xA3, TagFamily.Iso15693, Mfr = IDS)]
		[SubCommand(0xB1, 0xA8, TagFamily.Iso15693, Mfr = IDS)]
		[SubCommand(0xB1, 0xA9, TagFamily.Iso15693, Mfr = IDS)]
		[SubCommand(0xB1, 0xAA, TagFamily.Iso15693, Mfr = IDS)]
		[SubCommand(0xB1, 0xAD, TagFamily.Iso15693, Mfr = IDS)]
		private int Ids_Get(IsoRequest r)
		{
			SimTag t = r.Tag;
			switch (r.Sub)
			{
				case 0xA3:
					Tmp.Put("03 10 80 00 04 00 00", t.State("startTime", 4));
					Tmp.Put("03 10 80 04 04 00 00", t.State("logLimits", 4));
					Tmp.Put("03 10 80 08 04 00 00", t.State("logMode", 4));
					Tmp.Put("03 10 80 12 04 00 00", t.State("delay", 4));
					break;
				case 0xA8:
					Tmp.Put("03 10 80 16 04 00 00", t.StateByte("active"));
					Tmp.Put("03 10 80 20 04 00 00", t.State("limitCounters", 4));
					break;
				case 0xA9:
					Tmp.Put("03 10 80 24 04 00 00", t.State("intCal", 4));
					Tmp.Put("03 10 80 28 04 00 00", t.State("extCal", 4));
					break;
				case 0xAA: Tmp.Put("03 10 81 00 01 00 00", t.State("battery", 1)); break;
				case 0xAD: Tmp.Put("03 10 81 01 02 00 00", t.State("temperature", 2)); break;
			}
			return 0;
		}

		#endregion
	}
}

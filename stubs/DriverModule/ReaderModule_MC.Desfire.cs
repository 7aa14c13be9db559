// Stand-in for the reader's DESFire commands on the selected card: 0xC1 (crypto in the reader: each
// secured command selects its application and authenticates with a key of the reader's key store) and
// 0xC3 (commands on the card's current application; authentication with a reader key or, in SAM mode,
// with a key of the SAM in the named slot; variable answer data at TMP block 129). A card error answers
// status 0x97 with error source 1 (card) and the card's status code.
using System;
using System.Collections.Generic;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		private const int C3_RSP_DATA = 129 * 32 + 2;

		/// <summary>A field of n bytes read low byte first (the byte order of the card's own numbers).</summary>
		private uint FieldLe(string id)
		{
			byte[] b = Tmp.Bytes(id);
			uint v = 0;
			for (int i = b.Length - 1; i >= 0; i--)
				v = (v << 8) | b[i];
			return v;
		}

		private static byte[] Bytes(byte[] b, int n)
		{
			return b.AsSpan(0, Math.Min(n, b.Length)).ToArray();
		}

		private int DesfireError(byte status, string source, string code)
		{
			Tmp.Put(source, 1);
			Tmp.Put(code, status);
			return 0x97;
		}

		[Command(0xC1)]
		private int Cmd_0xC1()
		{
			TableEntry e = SelectedCard(out SimTag t);
			if (e == null)
				return 0x01;
			if (t.Chip != "desfire")
				return DesfireError(SimDesfire.ILLEGAL_COMMAND, "03 10 44 00 01 00 00", "03 10 44 01 02 00 00");
			SimDesfire d = t.Desfire;
			byte cmd = Tmp.B("03 10 41 00 01 00 00");
			byte st = d.Select(FieldLe("03 10 41 02 03 00 00"));
			if (st == SimDesfire.OK)
				st = d.Authenticate(Tmp.B("03 10 41 06 01 00 00"), Device.Settings.ReaderKey(Tmp.B("03 10 41 05 01 00 00")));
			if (st == SimDesfire.OK)
				st = DesfireSecured(d, e, cmd, "03 10 41 24 04 00 00");
			return st == SimDesfire.OK ? 0 : DesfireError(st, "03 10 44 00 01 00 00", "03 10 44 01 02 00 00");
		}

		/// <summary>The secured commands that 0xC1 and 0xC3 share; debit takes its value from debitId.</summary>
		private byte DesfireSecured(SimDesfire d, TableEntry e, byte cmd, string debitId)
		{
			byte no = Tmp.B("03 10 41 07 01 00 00");
			int offset = (int)Tmp.U("03 10 41 09 03 00 00"), len = (int)Tmp.U("03 10 41 12 03 00 00");
			byte st;
			byte[] data;
			switch (cmd)
			{
				case 0x0A:
					return SimDesfire.OK;
				case 0x54:
					return d.ChangeKeySettings(Tmp.B("03 10 42 02 01 00 00"));
				case 0xC4:
					{
						int n = Tmp.B("03 10 42 05 01 00 00");
						return d.ChangeKey(Tmp.B("03 10 42 03 01 00 00"), Bytes(Tmp.Bytes("03 10 42 06 24 00 00"), n),
							Bytes(Tmp.Bytes("03 10 43 00 24 00 00"), n), Tmp.B("03 10 42 04 01 00 00"));
					}
				case 0x5F:
					{
						byte[] rights = Tmp.Bytes("03 10 42 00 02 00 00");
						return d.ChangeFileSettings(no, Tmp.B("03 10 41 08 01 00 00"), rights[0], rights[1]);
					}
				case 0xBD:
					st = d.ReadData(no, offset, len, out data);
					if (st == SimDesfire.OK && offset + data.Length <= SimTable.DefaultWidth(SimTable.RxDB))
						data.CopyTo(e.Get(SimTable.RxDB), offset);
					return st;
				case 0x3D:
				case 0x3B:
					if (offset + len > SimTable.DefaultWidth(SimTable.TxDB))
						return SimDesfire.BOUNDARY_ERROR;
					data = e.Get(SimTable.TxDB).AsSpan(offset, len).ToArray();
					return cmd == 0x3D ? d.WriteData(no, offset, data) : d.WriteRecord(no, offset, data);
				case 0x6C:
					st = d.GetValue(no, out uint value);
					if (st == SimDesfire.OK)
						e.Set(SimTable.VALUE, new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
					return st;
				case 0x0C:
					return d.ChangeValue(no, Tmp.U("03 10 41 24 04 00 00"), false);
				case 0x1C:
					return d.ChangeValue(no, Tmp.U("03 10 41 24 04 00 00"), true);
				case 0xDC:
					return d.ChangeValue(no, -(long)Tmp.U(debitId), false);
				case 0xBB:
					st = d.ReadRecords(no, (int)Tmp.U("03 10 41 15 03 00 00"), (int)Tmp.U("03 10 41 18 03 00 00"), out data);
					if (st == SimDesfire.OK && data.Length <= SimTable.DefaultWidth(SimTable.RxDB))
						data.CopyTo(e.Get(SimTable.RxDB), 0);
					return st;
				case 0xEB:
					return d.ClearRecordFile(no);
				default:
					return SimDesfire.ILLEGAL_COMMAND;
			}
		}

		/// <summary>A native command with all its frames (0xAF); the data without status bytes.</summary>
		private static byte NativeAll(SimDesfire d, byte[] apdu, List<byte> data)
		{
			byte[] r = d.Command(apdu);
			while (r.Length > 0 && r[0] == SimDesfire.MORE)
			{
				data.AddRange(r.AsSpan(1).ToArray());
				r = d.Command(new[] { SimDesfire.MORE });
			}
			if (r.Length > 1)
				data.AddRange(r.AsSpan(1).ToArray());
			return r.Length > 0 ? r[0] : SimDesfire.LENGTH_ERROR;
		}

		[Command(0xC3)]
		private int Cmd_0xC3()
		{
			TableEntry e = SelectedCard(out SimTag t);
			if (e == null)
				return 0x01;
			if (t.Chip != "desfire")
				return DesfireError(SimDesfire.ILLEGAL_COMMAND, "03 10 44 03 01 00 00", "03 10 44 04 02 00 00");
			SimDesfire d = t.Desfire;
			byte cmd = Tmp.B("03 10 75 00 01 00 00");
			bool samMode = Tmp.B("03 10 75 01 01 00 00") != 0;
			SimSam sam = Device.Sam(Tmp.B("03 10 75 02 01 00 00"));
			if (samMode && sam == null && (cmd == 0x0A || cmd == 0xC4))
				return 0x01;
			byte no = Tmp.B("03 10 41 07 01 00 00");
			byte[] rights = Tmp.Bytes("03 10 42 00 02 00 00");
			List<byte> data = new List<byte>();
			byte st;
			switch (cmd)
			{
				case 0x0A:
					st = d.Authenticate(Tmp.B("03 10 41 06 01 00 00"), samMode ? sam.Key(Tmp.B("03 10 75 06 01 00 00"))
						: Device.Settings.ReaderKey(Tmp.B("03 10 41 05 01 00 00")));
					break;
				case 0xC4:
					if (!samMode)
						goto default;
					st = d.ChangeKey(Tmp.B("03 10 42 03 01 00 00"), sam.Key(Tmp.B("03 10 75 27 01 00 00")),
						sam.Key(Tmp.B("03 10 75 29 01 00 00")), Tmp.B("03 10 75 30 01 00 00"));
					break;
				case 0x45:
					data.AddRange(d.KeySettings());
					st = SimDesfire.OK;
					break;
				case 0x64:
					st = NativeAll(d, new[] { cmd, Tmp.B("03 10 41 06 01 00 00") }, data);
					break;
				case 0xCA:
					st = d.CreateApplication(FieldLe("03 10 41 02 03 00 00"), Tmp.B("03 10 76 03 01 00 00"), Tmp.B("03 10 76 04 01 00 00"),
						(int)Tmp.U("03 10 76 05 02 00 00"), Bytes(Tmp.Bytes("03 10 76 08 16 00 00"), Tmp.B("03 10 76 07 01 00 00")));
					break;
				case 0xDA:
					st = NativeAll(d, new[] { cmd, Tmp.B("03 10 41 02 01 00 00"), Tmp.B("03 10 41 03 01 00 00"), Tmp.B("03 10 41 04 01 00 00") }, data);
					break;
				case 0x5A:
					st = d.Select(FieldLe("03 10 41 02 03 00 00"));
					break;
				case 0x6A: case 0x6E: case 0x6D: case 0xFC: case 0x60: case 0x51: case 0x6F: case 0x61: case 0xC7: case 0xA7:
					st = NativeAll(d, new[] { cmd }, data);
					break;
				case 0x5C:	// SetConfiguration: taken as it is
					st = SimDesfire.OK;
					break;
				case 0xF5:
				case 0xDF:
					st = NativeAll(d, new[] { cmd, no }, data);
					break;
				case 0xCD:
				case 0xCB:
					st = d.CreateFile(no, cmd == 0xCD ? (byte)0x00 : (byte)0x01, C3IsoId(), Tmp.B("03 10 41 08 01 00 00"), rights[0], rights[1],
						(int)FieldLe("03 10 77 00 03 00 00"), 0, 0, 0, 0, false);
					break;
				case 0xCC:
					st = d.CreateFile(no, 0x02, -1, Tmp.B("03 10 41 08 01 00 00"), rights[0], rights[1], 0, (int)FieldLe("03 10 78 20 04 00 00"),
						(int)FieldLe("03 10 78 24 04 00 00"), (int)FieldLe("03 10 78 28 04 00 00"), 0, Tmp.B("03 10 76 27 01 00 00") != 0);
					break;
				case 0xC1:
				case 0xC0:
					st = d.CreateFile(no, cmd == 0xC1 ? (byte)0x03 : (byte)0x04, C3IsoId(), Tmp.B("03 10 41 08 01 00 00"), rights[0], rights[1],
						(int)FieldLe("03 10 41 21 03 00 00"), 0, 0, 0, (int)FieldLe("03 10 41 18 03 00 00"), false);
					break;
				default:
					st = DesfireSecured(d, e, cmd, "03 10 41 28 04 00 00");
					break;
			}
			if (st != SimDesfire.OK)
				return DesfireError(st, "03 10 44 03 01 00 00", "03 10 44 04 02 00 00");
			Tmp.Put("03 10 129 00 02 00 00", (ulong)data.Count);
			PutTmp(C3_RSP_DATA, data.ToArray());
			return 0;
		}

		/// <summary>ISO file ID of a new file: sent only when application level flag bit 0 is set.</summary>
		private int C3IsoId()
		{
			return (Tmp.B("03 10 76 01 01 00 00") & 0x01) != 0 ? (int)Tmp.U("03 10 76 05 02 00 00") : -1;
		}
	}
}

// Stand-in for the reader's MIFARE Plus command set (0xC2) on the selected card: AES authentication
// with a key of the reader's key store against the card's AES keys (settings "aesNNNN", key block
// number in hex), block reads/writes through the ISO table (16-byte blocks) and value commands with
// the card's value buffer. A card error answers status 0x97 with error source 1 (card) and its code.
using System;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		private const byte PLUS_AUTH_ERROR = 0x06, PLUS_NO_BLOCK = 0x0A, PLUS_NOT_ALLOWED = 0x0B, PLUS_FORMAT = 0x0F;
		/// <summary>Key block of the security level 1 AES authentication.</summary>
		private const int PLUS_SL1_KEY = 0x9004;

		/// <summary>The selected card and its ISO-table entry; null if no card is selected or it does not answer.</summary>
		private TableEntry SelectedCard(out SimTag t)
		{
			t = null;
			for (int i = 0; i < IsoTable.Length; i++)
			{
				TableEntry e = IsoTable.At(i);
				if (e.Bool(SimTable.IS_SELECTED))
				{
					t = Device.FindTag(e.Get(SimTable.SNR));
					if (t == null || t.Quiet)
						t = null;
					return t == null ? null : e;
				}
			}
			return null;
		}

		private int PlusError(byte code)
		{
			Tmp.Put("03 10 47 00 01 00 00", 1);
			Tmp.Put("03 10 47 01 02 00 00", code);
			return 0x97;
		}

		[Command(0xC2)]
		private int Cmd_0xC2()
		{
			TableEntry e = SelectedCard(out SimTag t);
			if (e == null)
				return 0x01;
			if (!t.Chip.StartsWith("plus-"))
				return PlusError(PLUS_NOT_ALLOWED);
			byte cmd = Tmp.B("03 10 45 00 01 00 00");
			byte[] readerKey = Device.Settings.ReaderKey(Tmp.B("03 10 45 02 01 00 00"));
			switch (cmd)
			{
				case 0x70:	// first authentication
				case 0x76:	// following authentication
					return PlusAuthent(t, (int)Tmp.U("03 10 45 03 02 00 00"), readerKey);
				case 0x77:	// SL1 AES authentication
					return PlusAuthent(t, PLUS_SL1_KEY, readerKey);
				case 0x75:	// SL2 AES and Crypto1 authentication of a block's sector
					{
						int block = Tmp.B("03 10 45 19 01 00 00");
						int ret = PlusAuthent(t, 0x4000 + 2 * (block / 4) + (Tmp.B("03 10 45 20 01 00 00") & 1), readerKey);
						if (ret == 0)
							t.AuthSector = block / 4;
						return ret;
					}
				case 0x78:	// reset authentication
					t.Authenticated = false;
					return 0;
			}
			if (!t.Authenticated)
				return PlusError(PLUS_NOT_ALLOWED);
			if (cmd == 0x38 || (cmd >= 0x30 && cmd <= 0x37))
			{
				int block = (int)Tmp.U(cmd == 0x38 ? "03 10 45 15 02 00 00" : "03 10 45 12 02 00 00"), n = Tmp.B("03 10 45 14 01 00 00");
				int slot = cmd == 0x38 ? block : block & 0xFF;
				if (block + n > t.Blocks || (slot + n) * 16 > SimTable.DefaultWidth(SimTable.RxDB))
					return PlusError(PLUS_NO_BLOCK);
				e.Set(SimTable.BLOCK_SIZE, (byte)16);
				Array.Copy(t.Memory, block * 16, e.Get(SimTable.RxDB), slot * 16, n * 16);
				return 0;
			}
			if (cmd == 0xA8 || (cmd >= 0xA0 && cmd <= 0xA3))
			{
				int block = (int)Tmp.U("03 10 45 12 02 00 00"), n = Tmp.B("03 10 45 14 01 00 00");
				int slot = cmd == 0xA8 ? block : block & 0xFF;
				if (block + n > t.Blocks || (slot + n) * 16 > SimTable.DefaultWidth(SimTable.TxDB))
					return PlusError(PLUS_NO_BLOCK);
				for (int b = block; b < block + n; b++)
				{
					if (t.Locked[b])
						return PlusError(PLUS_NOT_ALLOWED);
				}
				Array.Copy(e.Get(SimTable.TxDB), slot * 16, t.Memory, block * 16, n * 16);
				return 0;
			}
			int src = (int)Tmp.U("03 10 45 15 02 00 00"), dst = (int)Tmp.U("03 10 45 17 02 00 00");
			uint value = Tmp.U("03 10 45 22 04 00 00");
			switch (cmd)
			{
				case 0xB0: case 0xB1: case 0xB6: case 0xB7:	// increment [and transfer]
				case 0xB2: case 0xB3: case 0xB8: case 0xB9:	// decrement [and transfer]
				case 0xC2: case 0xC3:						// restore
					{
						if (!ValueOf(t, src, out uint v))
							return PlusError(src >= t.Blocks ? PLUS_NO_BLOCK : PLUS_FORMAT);
						bool inc = cmd == 0xB0 || cmd == 0xB1 || cmd == 0xB6 || cmd == 0xB7;
						bool dec = cmd == 0xB2 || cmd == 0xB3 || cmd == 0xB8 || cmd == 0xB9;
						v = inc ? v + value : dec ? v - value : v;
						t.ValueBuffer = BitConverter.GetBytes(v);
						if (cmd < 0xB6 || cmd > 0xB9)
							return 0;
						return PlusTransfer(t, dst);
					}
				case 0xB4:	// transfer
				case 0xB5:
					return PlusTransfer(t, dst);
				default:
					return PlusError(PLUS_NOT_ALLOWED);
			}
		}

		private int PlusAuthent(SimTag t, int keyBlock, byte[] readerKey)
		{
			byte[] cardKey = t.Prop("aes" + keyBlock.ToString("X4"));
			t.Authenticated = cardKey != null && readerKey != null && cardKey.AsSpan().SequenceEqual(readerKey);
			return t.Authenticated ? 0 : PlusError(PLUS_AUTH_ERROR);
		}

		/// <summary>The value of a value block (value, inverted value, value, address bytes).</summary>
		private static bool ValueOf(SimTag t, int block, out uint v)
		{
			v = 0;
			if (block >= t.Blocks || t.BlockSize != 16)
				return false;
			v = BitConverter.ToUInt32(t.Memory, block * 16);
			return v == BitConverter.ToUInt32(t.Memory, block * 16 + 8) && v == ~BitConverter.ToUInt32(t.Memory, block * 16 + 4);
		}

		/// <summary>Writes the value buffer to a block as a value block (its address bytes kept).</summary>
		private int PlusTransfer(SimTag t, int block)
		{
			if (t.ValueBuffer == null)
				return PlusError(PLUS_NOT_ALLOWED);
			if (block >= t.Blocks)
				return PlusError(PLUS_NO_BLOCK);
			if (t.Locked[block])
				return PlusError(PLUS_NOT_ALLOWED);
			uint v = BitConverter.ToUInt32(t.ValueBuffer, 0);
			BitConverter.GetBytes(v).CopyTo(t.Memory, block * 16);
			BitConverter.GetBytes(~v).CopyTo(t.Memory, block * 16 + 4);
			BitConverter.GetBytes(v).CopyTo(t.Memory, block * 16 + 8);
			t.ValueBuffer = null;
			return 0;
		}
	}
}

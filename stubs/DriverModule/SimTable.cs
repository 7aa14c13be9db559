// Stand-in for the driver module's record tables (BRM table = 1, ISO table = 2): entries whose fields
// are kept by data id (32-bit codes) or by name, as GetTableData/SetTableData address them.
using System;
using System.Collections.Generic;

namespace LORNEBEX
{
	internal sealed class TableEntry
	{
		public readonly Dictionary<long, byte[]> F = new Dictionary<long, byte[]>();
		public readonly Dictionary<string, byte[]> S = new Dictionary<string, byte[]>();

		public byte[] Get(long id)
		{
			if (!F.TryGetValue(id, out byte[] v))
			{
				v = new byte[SimTable.DefaultWidth(id)];
				F[id] = v;
			}
			return v;
		}

		public void Set(long id, byte[] v) { F[id] = v; }
		public void Set(long id, byte v) { F[id] = new byte[] { v }; }
		public void Set(long id, bool v) { F[id] = new byte[] { (byte)(v ? 1 : 0) }; }
		public byte Byte(long id) { byte[] v = Get(id); return v.Length > 0 ? v[0] : (byte)0; }
		public bool Bool(long id) { return Byte(id) != 0; }
	}

	internal sealed class SimTable
	{
		public const long TRTYPE = 0x08000001, SNR = 0x08000002, SNR_LEN = 0x08000003,
			AFI = 0x0800000B, DSFID = 0x0800000C, MEM_SIZE = 0x0800000D, IC_REF = 0x0800000E,
			RxDB = 0x04000001, TxDB = 0x04000002, SEC_STATUS = 0x04000003, BLOCK_SIZE = 0x04000004, VALUE = 0x04000005,
			ANT_RSSI = 0x0400000A, RxDB_EPC = 0x04001001, TxDB_EPC = 0x04001002, RxDB_TID = 0x04001003, TxDB_TID = 0x04001004,
			RxDB_RES = 0x04001005, TxDB_RES = 0x04001006, RxCB = 0x02000001, TxCB = 0x02000002,
			IS_SELECTED = 0x80000002, IS_SNR = 0x80000003, IS_EPC = 0x80000004,
			IS_AFI = 0x80000005, IS_SYSINFO = 0x80000008, IS_RSSI = 0x8000000F;

		public TableEntry[] Items;
		public int Length;

		public SimTable(int size)
		{
			Items = new TableEntry[size];
		}

		public int Size
		{
			get { return Items.Length; }
		}

		/// <summary>Width in bytes of a field that was never written.</summary>
		public static int DefaultWidth(long id)
		{
			switch (id)
			{
				case RxDB: case TxDB: return 8192;
				case SEC_STATUS: case RxDB_EPC: case TxDB_EPC: case RxDB_TID: case TxDB_TID: case RxDB_RES: case TxDB_RES: return 256;
				case RxCB: case TxCB: return 16;
				case ANT_RSSI: return 129;
				case VALUE: return 4;
				case MEM_SIZE: return 2;
				case 0x01000001: return 4;   // BRM timer
				case 0x01000003: return 2;   // BRM number of data blocks
				case 0x01000005: return 5;   // BRM date
				case 0x01000008: return 6;   // BRM MAC address
				default: return 1;
			}
		}

		/// <summary>Size in bytes of one block of a block-addressed field.</summary>
		public int BlockWidth(TableEntry e, long id)
		{
			switch (id)
			{
				case SEC_STATUS: return 1;
				case RxCB: case TxCB: return 4;
				default:
					int bs = e.Byte(BLOCK_SIZE);
					return bs == 0 ? 4 : bs;
			}
		}

		/// <summary>The entry at idx (below the table size), created empty when needed.</summary>
		public TableEntry At(int idx)
		{
			if (idx < 0 || idx >= Items.Length)
				return null;
			if (Items[idx] == null)
				Items[idx] = new TableEntry();
			return Items[idx];
		}

		public void Reset()
		{
			Items = new TableEntry[Items.Length];
			Length = 0;
		}

		/// <summary>Appends an entry and returns it; null if the table is full.</summary>
		public TableEntry Add()
		{
			if (Length >= Items.Length)
				return null;
			Items[Length] = new TableEntry();
			return Items[Length++];
		}

		public void Resize(int size)
		{
			TableEntry[] items = new TableEntry[size];
			Array.Copy(Items, items, Math.Min(size, Items.Length));
			Items = items;
			Length = Math.Min(Length, size);
		}
	}
}

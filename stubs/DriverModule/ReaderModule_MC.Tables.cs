// Stand-in for the driver module's table access (GetTableData/SetTableData and friends) on the BRM
// table (1) and the ISO table (2).
using System;
using System.Text;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		/// <summary>
		/// Reads and writes fields of entries in the BRM table (ID 1) or the ISO table (ID 2); any
		/// other ID gives UNKNOWN_TABLE_ID, and an index with no entry gives ARRAY_BOUNDARY. A
		/// numeric value is the field's bytes read big-endian, at most the first 8 (bytes 01 02
		/// give 258). It is written back at the field's current width, or at the default width if
		/// the field is not set yet. A shorter byte array overwrites the start of a longer existing
		/// field, except the serial number, which is replaced and has its length field updated. A
		/// named field that is absent reads as an empty array.
		/// </summary>
		internal SimTable Table(int tableID)
		{
			return tableID == 1 ? BrmTable : tableID == 2 ? IsoTable : null;
		}

		/// <summary>The entry idx of a table, or the error why there is none.</summary>
		private int Entry(int idx, int tableID, out SimTable table, out TableEntry e)
		{
			e = null;
			table = Table(tableID);
			if (table == null)
				return DriverError.UNKNOWN_TABLE_ID;
			e = table.At(idx);
			return e == null ? DriverError.ARRAY_BOUNDARY : 0;
		}

		private static ulong Number(byte[] v)
		{
			ulong n = 0;
			for (int i = 0; i < v.Length && i < 8; i++)
				n = (n << 8) | v[i];
			return n;
		}

		private static byte[] Number(ulong n, int width)
		{
			byte[] v = new byte[width];
			for (int i = width - 1; i >= 0; i--, n >>= 8)
				v[i] = (byte)n;
			return v;
		}

		private int GetField(int idx, int tableID, long dataID, out byte[] v)
		{
			v = null;
			lock (Sync)
			{
				int ret = Entry(idx, tableID, out _, out TableEntry e);
				if (ret == 0)
					v = e.Get(dataID);
				return Err(ret);
			}
		}

		private int SetField(int idx, int tableID, long dataID, ulong n)
		{
			lock (Sync)
			{
				int ret = Entry(idx, tableID, out _, out TableEntry e);
				if (ret == 0)
					e.Set(dataID, Number(n, e.F.TryGetValue(dataID, out byte[] old) ? old.Length : SimTable.DefaultWidth(dataID)));
				return Err(ret);
			}
		}

		private int SetField(int idx, int tableID, long dataID, byte[] data, int length)
		{
			lock (Sync)
			{
				int ret = Entry(idx, tableID, out _, out TableEntry e);
				if (ret != 0)
					return Err(ret);
				if (data == null)
					return Err(DriverError.NULL_POINTER);
				byte[] v = new byte[Math.Min(length, data.Length)];
				Array.Copy(data, v, v.Length);
				if (e.F.TryGetValue(dataID, out byte[] old) && old.Length > v.Length && dataID != SimTable.SNR)
				{
					Array.Copy(v, old, v.Length);
					v = old;
				}
				e.Set(dataID, v);
				if (dataID == SimTable.SNR)
					e.Set(SimTable.SNR_LEN, (byte)v.Length);
				return Err(0);
			}
		}

		public int GetTableData(int idx, int tableID, long dataID, out bool data)
		{
			int ret = GetField(idx, tableID, dataID, out byte[] v);
			data = ret == 0 && Number(v) != 0;
			return ret;
		}

		public int GetTableData(int idx, int tableID, long dataID, out byte data)
		{
			int ret = GetField(idx, tableID, dataID, out byte[] v);
			data = ret == 0 ? (byte)Number(v) : (byte)0;
			return ret;
		}

		public int GetTableData(int idx, int tableID, long dataID, out uint data)
		{
			int ret = GetField(idx, tableID, dataID, out byte[] v);
			data = ret == 0 ? (uint)Number(v) : 0;
			return ret;
		}

		public int GetTableData(int idx, int tableID, long dataID, out long data)
		{
			int ret = GetField(idx, tableID, dataID, out byte[] v);
			data = ret == 0 ? (long)Number(v) : 0;
			return ret;
		}

		public int GetTableData(int idx, int tableID, long dataID, out string data)
		{
			int ret = GetField(idx, tableID, dataID, out byte[] v);
			data = ret == 0 ? Hex.ToHex(v) : null;
			return ret;
		}

		public int GetTableData(int idx, int tableID, long dataID, out byte[] data, int dataLength)
		{
			int ret = GetField(idx, tableID, dataID, out byte[] v);
			data = null;
			if (ret == 0)
			{
				data = new byte[dataLength];
				Array.Copy(v, data, Math.Min(dataLength, v.Length));
			}
			return ret;
		}

		/// <summary>One block of a block-addressed field (data blocks, security status, config blocks).</summary>
		public int GetTableData(int idx, int tableID, long dataID, int blockNr, out byte[] data)
		{
			data = null;
			lock (Sync)
			{
				int ret = Entry(idx, tableID, out SimTable table, out TableEntry e);
				if (ret != 0)
					return Err(ret);
				int width = table.BlockWidth(e, dataID);
				byte[] v = e.Get(dataID);
				if (blockNr < 0 || (blockNr + 1) * width > v.Length)
					return Err(DriverError.ARRAY_BOUNDARY);
				data = new byte[width];
				Array.Copy(v, blockNr * width, data, 0, width);
				return Err(0);
			}
		}

		public int GetTableData(int idx, int tableID, long dataID, int blockNr, out string data)
		{
			int ret = GetTableData(idx, tableID, dataID, blockNr, out byte[] v);
			data = ret == 0 ? Hex.ToHex(v) : null;
			return ret;
		}

		public int GetTableDataAddressed(int idx, int tableID, long dataID, int startAddress, int numberOfBytes, out byte[] data)
		{
			int ret = GetField(idx, tableID, dataID, out byte[] v);
			data = null;
			if (ret != 0)
				return ret;
			if (startAddress < 0 || numberOfBytes < 0 || startAddress + numberOfBytes > v.Length)
				return Err(DriverError.ARRAY_BOUNDARY);
			data = new byte[numberOfBytes];
			Array.Copy(v, startAddress, data, 0, numberOfBytes);
			return ret;
		}

		private int GetNamed(int idx, int tableID, string dataID, out byte[] v)
		{
			v = null;
			lock (Sync)
			{
				int ret = Entry(idx, tableID, out _, out TableEntry e);
				if (ret != 0)
					return Err(ret);
				if (dataID == null)
					return Err(DriverError.NULL_POINTER);
				v = e.S.TryGetValue(dataID, out byte[] s) ? s : new byte[0];
				return Err(0);
			}
		}

		public int GetTableData(int idx, int tableID, string dataID, out bool data)
		{
			int ret = GetNamed(idx, tableID, dataID, out byte[] v);
			data = ret == 0 && Number(v) != 0;
			return ret;
		}

		public int GetTableData(int idx, int tableID, string dataID, out byte data)
		{
			int ret = GetNamed(idx, tableID, dataID, out byte[] v);
			data = ret == 0 ? (byte)Number(v) : (byte)0;
			return ret;
		}

		public int GetTableData(int idx, int tableID, string dataID, out ushort data)
		{
			int ret = GetNamed(idx, tableID, dataID, out byte[] v);
			data = ret == 0 ? (ushort)Number(v) : (ushort)0;
			return ret;
		}

		public int GetTableData(int idx, int tableID, string dataID, out string data)
		{
			int ret = GetNamed(idx, tableID, dataID, out byte[] v);
			data = ret == 0 ? Encoding.ASCII.GetString(v) : null;
			return ret;
		}

		public int GetTableData(int idx, int tableID, string dataID, out byte[] data, int dataLength)
		{
			int ret = GetNamed(idx, tableID, dataID, out byte[] v);
			data = null;
			if (ret == 0)
			{
				data = new byte[dataLength];
				Array.Copy(v, data, Math.Min(dataLength, v.Length));
			}
			return ret;
		}

		public int SetTableData(int idx, int tableID, long dataID, bool data) { return SetField(idx, tableID, dataID, data ? 1UL : 0UL); }
		public int SetTableData(int idx, int tableID, long dataID, byte data) { return SetField(idx, tableID, dataID, data); }
		public int SetTableData(int idx, int tableID, long dataID, uint data) { return SetField(idx, tableID, dataID, data); }
		public int SetTableData(int idx, int tableID, long dataID, long data) { return SetField(idx, tableID, dataID, (ulong)data); }

		public int SetTableData(int idx, int tableID, long dataID, string data)
		{
			byte[] v = Hex.ToBytes(data);
			return v == null ? Err(DriverError.ODD_STRING_LENGTH) : SetField(idx, tableID, dataID, v, v.Length);
		}

		public int SetTableData(int idx, int tableID, long dataID, ref byte[] data, int dataLength)
		{
			return SetField(idx, tableID, dataID, data, dataLength);
		}

		public int SetTableData(int idx, int tableID, long dataID, int blockNr, ref byte[] data)
		{
			lock (Sync)
			{
				int ret = Entry(idx, tableID, out SimTable table, out TableEntry e);
				if (ret != 0)
					return Err(ret);
				if (data == null)
					return Err(DriverError.NULL_POINTER);
				int width = table.BlockWidth(e, dataID);
				byte[] v = e.Get(dataID);
				if (blockNr < 0 || (blockNr + 1) * width > v.Length)
					return Err(DriverError.ARRAY_BOUNDARY);
				Array.Copy(data, 0, v, blockNr * width, Math.Min(width, data.Length));
				return Err(0);
			}
		}

		public int SetTableData(int idx, int tableID, long dataID, int blockNr, string data)
		{
			byte[] v = Hex.ToBytes(data);
			return v == null ? Err(DriverError.ODD_STRING_LENGTH) : SetTableData(idx, tableID, dataID, blockNr, ref v);
		}

		public int SetTableDataAddressed(int idx, int tableID, long dataID, int startAddress, int numberOfBytes, ref byte[] data)
		{
			lock (Sync)
			{
				int ret = Entry(idx, tableID, out _, out TableEntry e);
				if (ret != 0)
					return Err(ret);
				if (data == null)
					return Err(DriverError.NULL_POINTER);
				byte[] v = e.Get(dataID);
				if (startAddress < 0 || numberOfBytes < 0 || numberOfBytes > data.Length || startAddress + numberOfBytes > v.Length)
					return Err(DriverError.ARRAY_BOUNDARY);
				Array.Copy(data, 0, v, startAddress, numberOfBytes);
				return Err(0);
			}
		}

		private int Find(int startIdx, int tableID, Func<TableEntry, bool> match)
		{
			lock (Sync)
			{
				SimTable table = Table(tableID);
				if (table == null)
					return Err(DriverError.UNKNOWN_TABLE_ID);
				for (int i = Math.Max(0, startIdx); i < table.Length; i++)
				{
					if (match(table.At(i)))
						return Err(i);
				}
				return Err(NORTAVIO_Error_MC.NORTAVIO_ERROR_INVALID_TABLE);
			}
		}

		public int FindTableIndex(int startIdx, int tableID, long dataID, bool data) { return Find(startIdx, tableID, e => (Number(e.Get(dataID)) != 0) == data); }
		public int FindTableIndex(int startIdx, int tableID, long dataID, byte data) { return Find(startIdx, tableID, e => Number(e.Get(dataID)) == data); }
		public int FindTableIndex(int startIdx, int tableID, long dataID, uint data) { return Find(startIdx, tableID, e => Number(e.Get(dataID)) == data); }
		public int FindTableIndex(int startIdx, int tableID, long dataID, long data) { return Find(startIdx, tableID, e => Number(e.Get(dataID)) == (ulong)data); }
		public int FindTableIndex(int startIdx, int tableID, long dataID, string data) { return Find(startIdx, tableID, e => string.Equals(Hex.ToHex(e.Get(dataID)), data, StringComparison.OrdinalIgnoreCase)); }

		public int GetTableSize(int tableID)
		{
			SimTable table = Table(tableID);
			return table == null ? Err(DriverError.UNKNOWN_TABLE_ID) : Err(table.Size);
		}

		public int SetTableSize(int tableID, int size)
		{
			lock (Sync)
			{
				SimTable table = Table(tableID);
				if (table == null)
					return Err(DriverError.UNKNOWN_TABLE_ID);
				if (size <= 0)
					return Err(DriverError.PARAMETER);
				table.Resize(size);
				return Err(0);
			}
		}

		/// <summary>Table size plus the block layout of the data buffers (count x size, at most 8192 bytes each).</summary>
		public int SetTableSize(int tableID, int size, int rxDB_BlockCount, int rxDB_BlockSize, int txDB_BlockCount, int txDB_BlockSize)
		{
			if (rxDB_BlockCount * rxDB_BlockSize > 8192 || txDB_BlockCount * txDB_BlockSize > 8192 || rxDB_BlockSize <= 0 || txDB_BlockSize <= 0)
				return Err(DriverError.PARAMETER);
			return SetTableSize(tableID, size);
		}

		public int GetTableLength(int tableID)
		{
			SimTable table = Table(tableID);
			return table == null ? Err(DriverError.UNKNOWN_TABLE_ID) : Err(table.Length);
		}

		public int SetTableLength(int tableID, int length)
		{
			lock (Sync)
			{
				SimTable table = Table(tableID);
				if (table == null)
					return Err(DriverError.UNKNOWN_TABLE_ID);
				if (length < 0 || length > table.Size)
					return Err(DriverError.PARAMETER);
				table.Length = length;
				return Err(0);
			}
		}

		public int ResetTable(int tableID)
		{
			lock (Sync)
			{
				SimTable table = Table(tableID);
				if (table == null)
					return Err(DriverError.UNKNOWN_TABLE_ID);
				table.Reset();
				return Err(0);
			}
		}

		/// <summary>Compares the received with the sent data blocks of an entry.</summary>
		public int VerifyTableData(int idx, int tableID, int blockNr, int blockCnt)
		{
			lock (Sync)
			{
				int ret = Entry(idx, tableID, out SimTable table, out TableEntry e);
				if (ret != 0)
					return Err(ret);
				int width = table.BlockWidth(e, SimTable.RxDB);
				byte[] rx = e.Get(SimTable.RxDB), tx = e.Get(SimTable.TxDB);
				if (blockNr < 0 || blockCnt < 0 || (blockNr + blockCnt) * width > Math.Min(rx.Length, tx.Length))
					return Err(DriverError.ARRAY_BOUNDARY);
				bool same = rx.AsSpan(blockNr * width, blockCnt * width).SequenceEqual(tx.AsSpan(blockNr * width, blockCnt * width));
				return Err(same ? 0 : NORTAVIO_Error_MC.NORTAVIO_ERROR_ISC_NEGATIV_RETURN);
			}
		}
	}
}

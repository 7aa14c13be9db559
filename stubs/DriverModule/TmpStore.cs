// Stand-in for the driver module's parameter memory: the ID-addressed protocol store that SetData/GetData
// work on ("03 10 BBB OO LL SB BC": family, memory, 32-byte block, byte offset, byte count, start bit,
// bit count; all decimal). Integers are big-endian inside a field; a bit field is masked and shifted.
// While a command runs, the fields its handler reads and writes give its request and response data.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace LORNEBEX
{
	internal sealed class TmpStore
	{
		public const int MEM_TMP = 10;
		public const int SIZE = 5120;

		public readonly byte[] Mem = new byte[SIZE];
		/// <summary>While a command runs (else null): the bytes of each field its handler reads (request) and writes (response), in order.</summary>
		public List<byte> Read, Written;

		internal struct Field
		{
			public int Adr, Len, Bit, BitCnt;
		}

		/// <summary>Parses an ID; returns a negative error code for an ID that addresses nothing here.</summary>
		public static int Parse(string id, out Field f)
		{
			f = new Field();
			if (id == null)
				return DriverError.NULL_POINTER;
			string[] p = id.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int[] v = new int[7];
			if (p.Length != 7)
				return DriverError.PARAMETER;
			for (int i = 0; i < 7; i++)
			{
				if (!int.TryParse(p[i], NumberStyles.None, CultureInfo.InvariantCulture, out v[i]))
					return DriverError.PARAMETER;
			}
			if (v[1] != MEM_TMP)
				return DriverError.UNKNOWN_MEM_ID;
			f.Adr = v[2] * 32 + v[3];
			f.Len = v[4];
			f.Bit = v[5];
			f.BitCnt = v[6];
			if (f.Len == 0 || f.Adr + f.Len > SIZE || (f.BitCnt > 0 && f.Bit + f.BitCnt > 8 * f.Len))
				return DriverError.ARRAY_BOUNDARY;
			return 0;
		}

		public int GetBytes(string id, out byte[] data)
		{
			data = null;
			int ret = Parse(id, out Field f);
			if (ret < 0)
				return ret;
			data = new byte[f.Len];
			Array.Copy(Mem, f.Adr, data, 0, f.Len);
			return 0;
		}

		public int SetBytes(string id, byte[] data, int length)
		{
			int ret = Parse(id, out Field f);
			if (ret < 0)
				return ret;
			if (data == null)
				return DriverError.NULL_POINTER;
			Array.Copy(data, 0, Mem, f.Adr, Math.Min(Math.Min(length, data.Length), f.Len));
			return 0;
		}

		public int GetValue(string id, out ulong value)
		{
			value = 0;
			int ret = Parse(id, out Field f);
			if (ret < 0)
				return ret;
			for (int i = 0; i < f.Len && i < 8; i++)
				value = (value << 8) | Mem[f.Adr + i];
			if (f.BitCnt > 0)
				value = (value >> f.Bit) & ((1UL << f.BitCnt) - 1);
			return 0;
		}

		public int SetValue(string id, ulong value)
		{
			int ret = Parse(id, out Field f);
			if (ret < 0)
				return ret;
			if (f.BitCnt > 0)
			{
				ulong whole = 0;
				for (int i = 0; i < f.Len && i < 8; i++)
					whole = (whole << 8) | Mem[f.Adr + i];
				ulong mask = ((1UL << f.BitCnt) - 1) << f.Bit;
				value = (whole & ~mask) | ((value << f.Bit) & mask);
			}
			for (int i = f.Len - 1; i >= 0; i--, value >>= 8)
				Mem[f.Adr + i] = (byte)value;
			return 0;
		}

		public int GetString(string id, out string data)
		{
			data = null;
			int ret = GetBytes(id, out byte[] b);
			if (ret < 0)
				return ret;
			data = Hex.ToHex(b);
			return 0;
		}

		public int SetString(string id, string data)
		{
			byte[] b = Hex.ToBytes(data);
			if (b == null)
				return DriverError.ODD_STRING_LENGTH;
			return SetBytes(id, b, b.Length);
		}

		/// <summary>Reads a field by linear address.</summary>
		public int GetBytes(int address, int length, int memID, out byte[] data)
		{
			data = null;
			if (memID != MEM_TMP)
				return DriverError.UNKNOWN_MEM_ID;
			if (address < 0 || length < 0 || address + length > SIZE)
				return DriverError.ARRAY_BOUNDARY;
			data = new byte[length];
			Array.Copy(Mem, address, data, 0, length);
			return 0;
		}

		// Convenience accessors for the stand-in's command handlers.
		public byte B(string id) { Note(Read, id); GetValue(id, out ulong v); return (byte)v; }
		public uint U(string id) { Note(Read, id); GetValue(id, out ulong v); return (uint)v; }
		public byte[] Bytes(string id) { Note(Read, id); GetBytes(id, out byte[] b); return b; }
		public void Put(string id, ulong value) { SetValue(id, value); Note(Written, id); }
		public void Put(string id, byte[] data) { SetBytes(id, data, data.Length); Note(Written, id); }

		private void Note(List<byte> log, string id)
		{
			if (log != null && GetBytes(id, out byte[] b) == 0)
				log.AddRange(b);
		}
	}
}

// Stand-in for the reader's data buffer (buffered read mode): the records of the tags that the reader
// has read (data blocks, antenna and RSSI, time and date, input), filled from the "buffer" section of
// the settings. The same record layout carries the records of a notification or scan-event frame.
using System;
using System.Collections.Generic;

namespace LORNEBEX
{
	/// <summary>One record of the reader's data buffer, as the settings give it (hex strings).</summary>
	internal sealed class BufferRecordSettings
	{
		/// <summary>Transponder type (e.g. 3 = ISO 15693).</summary>
		public byte Type { get; set; }
		public string Uid { get; set; } = "";
		/// <summary>Address of the first data block read.</summary>
		public byte DbAddress { get; set; }
		public byte BlockSize { get; set; } = 4;
		/// <summary>The data blocks read, one after another.</summary>
		public string Data { get; set; } = "";
		public byte Antenna { get; set; } = 1;
		public byte Rssi { get; set; }
		/// <summary>Hour, minute, millisecond (2 bytes).</summary>
		public string Time { get; set; } = "00000000";
		/// <summary>Century, year, month, day, timezone.</summary>
		public string Date { get; set; } = "0000000000";
		public byte Input { get; set; }
	}

	internal sealed partial class ReaderSettings
	{
		/// <summary>Records in the reader's data buffer at power-up.</summary>
		public List<BufferRecordSettings> Buffer { get; set; } = new List<BufferRecordSettings>();
	}

	/// <summary>
	/// A read record. In a frame the records follow TR-DATA1, TR-DATA2 and the record count (2 bytes);
	/// each record holds, as the flags say: TR-DATA1 bit 0: type, UID length, UID; bit 1: first block
	/// address, block count (2), block size, blocks; bit 4: antenna; bit 5: time (4); bit 6: date (5);
	/// TR-DATA2 bit 0: input; bit 4: antenna count, then per antenna number, RSSI, phase angle (2).
	/// </summary>
	internal sealed class BufferRecord
	{
		public const byte IDD = 0x01, DATA = 0x02, ANT = 0x10, TIMER = 0x20, DATE = 0x40;
		public const byte INPUT = 0x01, RSSI = 0x10;
		private const long DATA_TIMER = 0x01000001, DATA_DB_ADR = 0x01000002, DATA_DBN = 0x01000003, DATA_ANT_NR = 0x01000004,
			DATA_DATE = 0x01000005, DATA_INPUT = 0x01000006, IS_DB = 0x80000009, IS_TIMER = 0x8000000A, IS_ANT_NR = 0x8000000B,
			IS_DATE = 0x8000000C, IS_INPUT = 0x8000000E;

		public byte Tr1, Tr2;
		public byte Type;
		public byte[] Uid = new byte[0];
		public byte DbAddress;
		public byte BlockSize = 4;
		public byte[] Data = new byte[0];
		public byte Antenna;
		public byte[] AntRssi = { 0 };
		public byte[] Time = new byte[4];
		public byte[] Date = new byte[5];
		public byte Input;

		public static BufferRecord From(BufferRecordSettings s)
		{
			BufferRecord r = new BufferRecord
			{
				Tr1 = IDD | ANT | TIMER | DATE,
				Tr2 = INPUT | RSSI,
				Type = s.Type,
				Uid = Hex.ToBytes(s.Uid) ?? new byte[0],
				DbAddress = s.DbAddress,
				BlockSize = s.BlockSize,
				Data = Hex.ToBytes(s.Data) ?? new byte[0],
				Antenna = s.Antenna,
				AntRssi = new byte[] { 1, s.Antenna, s.Rssi, 0, 0 },
				Time = Fixed(s.Time, 4),
				Date = Fixed(s.Date, 5),
				Input = s.Input,
			};
			if (r.Data.Length > 0)
				r.Tr1 |= DATA;
			return r;
		}

		private static byte[] Fixed(string hex, int n)
		{
			byte[] v = new byte[n];
			byte[] b = Hex.ToBytes(hex) ?? new byte[0];
			Array.Copy(b, v, Math.Min(n, b.Length));
			return v;
		}

		/// <summary>The records of frame data (TR-DATA1, TR-DATA2, count, records); null if they do not fit the data.</summary>
		public static List<BufferRecord> ParseAll(byte[] d)
		{
			if (d.Length < 4)
				return null;
			List<BufferRecord> records = new List<BufferRecord>();
			int p = 4;
			try
			{
				for (int i = 0; i < ((d[2] << 8) | d[3]); i++)
					records.Add(Parse(d, ref p, d[0], d[1]));
			}
			catch (IndexOutOfRangeException)
			{
				return null;
			}
			return p == d.Length ? records : null;
		}

		private static BufferRecord Parse(byte[] d, ref int p, byte tr1, byte tr2)
		{
			BufferRecord r = new BufferRecord { Tr1 = tr1, Tr2 = tr2 };
			if ((tr1 & IDD) != 0)
			{
				r.Type = d[p++];
				int n = d[p++];
				r.Uid = Take(d, ref p, n);
			}
			if ((tr1 & DATA) != 0)
			{
				r.DbAddress = d[p++];
				int n = (d[p] << 8) | d[p + 1];
				p += 2;
				r.BlockSize = d[p++];
				r.Data = Take(d, ref p, n * r.BlockSize);
			}
			if ((tr1 & ANT) != 0)
				r.Antenna = d[p++];
			if ((tr1 & TIMER) != 0)
				r.Time = Take(d, ref p, 4);
			if ((tr1 & DATE) != 0)
				r.Date = Take(d, ref p, 5);
			if ((tr2 & INPUT) != 0)
				r.Input = d[p++];
			if ((tr2 & RSSI) != 0)
				r.AntRssi = Take(d, ref p, 1 + 4 * d[p]);
			return r;
		}

		private static byte[] Take(byte[] d, ref int p, int n)
		{
			if (p + n > d.Length)
				throw new IndexOutOfRangeException();
			byte[] v = d.AsSpan(p, n).ToArray();
			p += n;
			return v;
		}

		/// <summary>Writes the record into an entry of the BRM table.</summary>
		public void Fill(TableEntry e)
		{
			e.Set(SimTable.TRTYPE, Type);
			e.Set(SimTable.SNR_LEN, (byte)Uid.Length);
			e.Set(SimTable.SNR, Uid);
			e.Set(SimTable.IS_SNR, (Tr1 & IDD) != 0);
			e.Set(SimTable.BLOCK_SIZE, BlockSize);
			e.Set(DATA_DB_ADR, DbAddress);
			int blocks = BlockSize == 0 ? 0 : Data.Length / BlockSize;
			e.Set(DATA_DBN, new byte[] { (byte)(blocks >> 8), (byte)blocks });
			e.Set(SimTable.RxDB, Data);
			e.Set(IS_DB, (Tr1 & DATA) != 0);
			e.Set(DATA_ANT_NR, Antenna);
			e.Set(IS_ANT_NR, (Tr1 & ANT) != 0);
			e.Set(DATA_TIMER, Time);
			e.Set(IS_TIMER, (Tr1 & TIMER) != 0);
			e.Set(DATA_DATE, Date);
			e.Set(IS_DATE, (Tr1 & DATE) != 0);
			e.Set(DATA_INPUT, Input);
			e.Set(IS_INPUT, (Tr2 & INPUT) != 0);
			e.Set(SimTable.ANT_RSSI, AntRssi);
			e.Set(SimTable.IS_RSSI, (Tr2 & RSSI) != 0);
		}
	}

	internal sealed partial class SimReader
	{
		private List<BufferRecord> buffer;

		/// <summary>Takes up to n records from the start of the data buffer (call with Sync held).</summary>
		public List<BufferRecord> TakeRecords(int n)
		{
			if (buffer == null)
				buffer = Settings.Buffer.ConvertAll(BufferRecord.From);
			List<BufferRecord> taken = buffer.GetRange(0, Math.Min(Math.Max(n, 0), buffer.Count));
			buffer.RemoveRange(0, taken.Count);
			return taken;
		}
	}
}

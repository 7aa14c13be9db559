// Stand-in for the driver module's access-control reader object and its event record.
// Tables of the reader: 2 time zones, 3 holidays, 4 access, 5 events. The object keeps a copy of each
// (ReadTable fetches the reader's table, WriteTables sends all four copies to the reader). An item is a
// string of fields separated by ';', dates in the date format (1 yyyy-MM-dd, 2 dd.MM.yyyy, 3 MM/dd/yyyy,
// years 2000..2255), times HH:mm or HH:mm:ss, the IDD in the IDD format (1 ASCII: IDD-length characters,
// 2 numeric: IDD-length digits, 3 hex: 2 x IDD-length hex digits):
//   time zone: days (hex, bit 0 = Monday);start date;end date;start time;end time
//   holiday:   date
//   access:    IDD;time zones (hex, bit n = time-zone item n)
//   event:     event id;date;time (HH:mm:ss);action;error;IDD;input
// Table file (SerializeTableOut/In, file type 1 = text): the table id on the first line, then one item a line.
// Event handler: a TCP listener on a port of this machine; a reader that connects sends frames
// ([len][bus][cmd][status][data][crc] or the advanced frame, as the reader's answers):
//   'A' (0x41) access events: count, then per event: event id, error (4, big-endian), action, input,
//       year - 2000, month, day, hour, minute, second, IDD length, IDD;
//   'K' (0x4B) keep-alive: error flags, table size, table length (4 bytes each, big-endian);
// the status byte is handed on as the error. Each frame is answered with a frame [cmd][status] (0 taken,
// 0x80 unknown command, 0x81 length error, 0x02 not taken), for 'A' followed by the listener's result
// (4 bytes, big-endian, signed). A frame with a bad length or CRC ends the connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LORNEBEX.myAXXESS
{
	public class NortavioIscMyAxxessEvent_MC
	{
		public byte ucEventID;
		public uint uiError;
		public byte ucAction;
		public string sIDD;
		public byte ucInput;
		public string sSourceIP;
		public byte ucYear, ucMonth, ucDay, ucHour, ucMinute, ucSecond;
	}

	public class NortavioIscMyAxxessReader_MC
	{
		private const int DATA_LENGTH = -160;
		private enum F { Hex8, Date, Time, TimeS, Num8, Num32, Idd }

		private static readonly Dictionary<uint, F[]> layouts = new Dictionary<uint, F[]>
		{
			{ 2, new[] { F.Hex8, F.Date, F.Date, F.Time, F.Time } },
			{ 3, new[] { F.Date } },
			{ 4, new[] { F.Idd, F.Hex8 } },
			{ 5, new[] { F.Num8, F.Date, F.TimeS, F.Num8, F.Num32, F.Idd, F.Num8 } },
		};
		private static readonly string[] dateFormats = { null, "yyyy-MM-dd", "dd.MM.yyyy", "MM/dd/yyyy" };

		private readonly int readerHandle;
		private readonly uint iddLength;
		private readonly uint iddFormat;
		private byte dateFormat = 1;
		private readonly Dictionary<uint, List<byte[]>> tables = new Dictionary<uint, List<byte[]>>();
		private readonly object sync = new object();
		private readonly List<TcpClient> clients = new List<TcpClient>();
		private TcpListener listener;
		private Thread acceptThread;
		private NortavioNewMaxAccessEventDelegate accessDelegate;
		private NortavioNewMaxKeepAliveEventDelegate keepAliveDelegate;

		public NortavioIscMyAxxessReader_MC(int readerHandle, uint IDDLength, uint IDDFormat)
		{
			this.readerHandle = readerHandle;
			iddLength = IDDLength;
			iddFormat = IDDFormat;
			foreach (uint id in layouts.Keys)
				tables[id] = new List<byte[]>();
		}

		public byte GetIDDLength() { return (byte)iddLength; }
		public byte GetIDDFormat() { return (byte)iddFormat; }

		public int SetDateFormat(byte ucDateType)
		{
			if (ucDateType < 1 || ucDateType > 3)
				return DriverError.PARAMETER;
			dateFormat = ucDateType;
			return 0;
		}

		public byte GetDateFormatA() { return dateFormat; }

		#region tables

		/// <summary>Fetches the reader's table into the copy.</summary>
		public int ReadTable(uint uiTableID)
		{
			if (!tables.ContainsKey(uiTableID))
				return DriverError.UNKNOWN_TABLE_ID;
			return OnReader(r => tables[uiTableID] = Copy(r.MaxTable(uiTableID)));
		}

		/// <summary>Sends the copies of all tables to the reader.</summary>
		public int WriteTables()
		{
			return OnReader(r =>
			{
				foreach (uint id in layouts.Keys)
					r.MaxTables[id] = Copy(tables[id]);
			});
		}

		private int OnReader(Action<SimReader> work)
		{
			NORTAVIO_ISCReaderModule_MC m = NORTAVIO_ISCReaderModule_MC.FromHandle(readerHandle);
			if (m == null)
				return DriverError.ISC_UNKNOWN_HANDLE;
			lock (m.Sync)
			{
				int ret = m.CheckAccess();
				if (ret != 0)
					return m.Result(ret);
				lock (m.Device.Sync)
				{
					work(m.Device);
				}
				return m.Result(0);
			}
		}

		private static List<byte[]> Copy(List<byte[]> table)
		{
			List<byte[]> c = new List<byte[]>();
			foreach (byte[] rec in table)
				c.Add((byte[])rec.Clone());
			return c;
		}

		public int ClearTable(uint uiTableID)
		{
			if (!tables.ContainsKey(uiTableID))
				return DriverError.UNKNOWN_TABLE_ID;
			tables[uiTableID].Clear();
			return 0;
		}

		public int AddTableItem(uint uiTableID, string sItem)
		{
			int ret = Parse(uiTableID, sItem, out byte[] rec);
			if (ret == 0)
				tables[uiTableID].Add(rec);
			return ret;
		}

		public int GetTableItem(uint uiTableID, uint uiIndex, ref string sItem)
		{
			if (!tables.TryGetValue(uiTableID, out List<byte[]> t))
				return DriverError.UNKNOWN_TABLE_ID;
			if (uiIndex >= t.Count)
				return DriverError.ARRAY_BOUNDARY;
			sItem = Format(uiTableID, t[(int)uiIndex]);
			return 0;
		}

		public int RemoveTableItem(uint uiTableID, uint uiIndex)
		{
			if (!tables.TryGetValue(uiTableID, out List<byte[]> t))
				return DriverError.UNKNOWN_TABLE_ID;
			if (uiIndex >= t.Count)
				return DriverError.ARRAY_BOUNDARY;
			t.RemoveAt((int)uiIndex);
			return 0;
		}

		public int ModifyTableItem(uint uiTableID, uint uiIndex, string sItem)
		{
			int ret = Parse(uiTableID, sItem, out byte[] rec);
			if (ret != 0)
				return ret;
			if (uiIndex >= tables[uiTableID].Count)
				return DriverError.ARRAY_BOUNDARY;
			tables[uiTableID][(int)uiIndex] = rec;
			return 0;
		}

		/// <summary>Writes the copy of a table to a file (file type 1: text).</summary>
		public int SerializeTableOut(uint uiTableID, string szFilename, uint uiFileType)
		{
			if (!tables.TryGetValue(uiTableID, out List<byte[]> t))
				return DriverError.UNKNOWN_TABLE_ID;
			if (uiFileType != 1 || szFilename == null)
				return DriverError.PARAMETER;
			List<string> lines = new List<string> { uiTableID.ToString() };
			foreach (byte[] rec in t)
				lines.Add(Format(uiTableID, rec));
			try
			{
				File.WriteAllLines(szFilename, lines);
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				return DriverError.OPEN_FILE;
			}
			return 0;
		}

		/// <summary>Reads a table file (file type 1: text) into the copy of the table it names.</summary>
		public int SerializeTableIn(string szFilename, uint uiFileType)
		{
			if (uiFileType != 1 || szFilename == null)
				return DriverError.PARAMETER;
			string[] lines;
			try
			{
				lines = File.ReadAllLines(szFilename);
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				return DriverError.OPEN_FILE;
			}
			if (lines.Length == 0 || !uint.TryParse(lines[0], out uint id) || !tables.ContainsKey(id))
				return DriverError.UNKNOWN_TABLE_ID;
			List<byte[]> t = new List<byte[]>();
			for (int i = 1; i < lines.Length; i++)
			{
				int ret = Parse(id, lines[i], out byte[] rec);
				if (ret != 0)
					return ret;
				t.Add(rec);
			}
			tables[id] = t;
			return 0;
		}

		/// <summary>An item string to the table's record (the fields' bytes in item order).</summary>
		private int Parse(uint table, string item, out byte[] rec)
		{
			rec = null;
			if (!layouts.TryGetValue(table, out F[] layout))
				return DriverError.UNKNOWN_TABLE_ID;
			if (item == null)
				return DriverError.NULL_POINTER;
			string[] f = item.Split(';');
			if (f.Length != layout.Length)
				return DriverError.PARAMETER;
			List<byte> r = new List<byte>();
			for (int i = 0; i < layout.Length; i++)
			{
				string s = f[i].Trim();
				switch (layout[i])
				{
					case F.Hex8:
						if (!byte.TryParse(s, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out byte h))
							return DriverError.PARAMETER;
						r.Add(h);
						break;
					case F.Num8:
						if (!byte.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out byte n))
							return DriverError.PARAMETER;
						r.Add(n);
						break;
					case F.Num32:
						if (!uint.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out uint u))
							return DriverError.PARAMETER;
						r.AddRange(new[] { (byte)(u >> 24), (byte)(u >> 16), (byte)(u >> 8), (byte)u });
						break;
					case F.Date:
						if (!DateTime.TryParseExact(s, dateFormats[dateFormat], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d) || d.Year < 2000 || d.Year > 2255)
							return DriverError.PARAMETER;
						r.AddRange(new[] { (byte)(d.Year - 2000), (byte)d.Month, (byte)d.Day });
						break;
					case F.Time:
					case F.TimeS:
						if (!DateTime.TryParseExact(s, layout[i] == F.Time ? "HH:mm" : "HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime t))
							return DriverError.PARAMETER;
						r.Add((byte)t.Hour);
						r.Add((byte)t.Minute);
						if (layout[i] == F.TimeS)
							r.Add((byte)t.Second);
						break;
					case F.Idd:
						int ret = ParseIdd(s, out byte[] idd);
						if (ret != 0)
							return ret;
						r.Add((byte)idd.Length);
						r.AddRange(idd);
						break;
				}
			}
			rec = r.ToArray();
			return 0;
		}

		private int ParseIdd(string s, out byte[] idd)
		{
			idd = null;
			if (iddLength == 0 || iddLength > 255 || iddFormat < 1 || iddFormat > 3)
				return DriverError.PARAMETER;
			if (iddFormat == 3)
			{
				idd = Hex.ToBytes(s);
				if (idd == null && s.Length % 2 == 0)
					return DriverError.PARAMETER;
				return idd == null || idd.Length != iddLength ? DATA_LENGTH : 0;
			}
			if (s.Length != iddLength)
				return DATA_LENGTH;
			foreach (char c in s)
			{
				if (iddFormat == 2 ? c < '0' || c > '9' : c < ' ' || c > '~')
					return DriverError.PARAMETER;
			}
			idd = Encoding.ASCII.GetBytes(s);
			return 0;
		}

		private string FormatIdd(byte[] rec, int offset, int length)
		{
			return iddFormat == 3 ? Hex.ToHex(rec.AsSpan(offset, length).ToArray()) : Encoding.ASCII.GetString(rec, offset, length);
		}

		/// <summary>A record to its item string.</summary>
		private string Format(uint table, byte[] rec)
		{
			List<string> f = new List<string>();
			int p = 0;
			foreach (F kind in layouts[table])
			{
				switch (kind)
				{
					case F.Hex8: f.Add(rec[p++].ToString("X2")); break;
					case F.Num8: f.Add(rec[p++].ToString()); break;
					case F.Num32: f.Add(((uint)(rec[p] << 24 | rec[p + 1] << 16 | rec[p + 2] << 8 | rec[p + 3])).ToString()); p += 4; break;
					case F.Date: f.Add(new DateTime(2000 + rec[p], rec[p + 1], rec[p + 2]).ToString(dateFormats[dateFormat], CultureInfo.InvariantCulture)); p += 3; break;
					case F.Time: f.Add(rec[p].ToString("D2") + ":" + rec[p + 1].ToString("D2")); p += 2; break;
					case F.TimeS: f.Add(rec[p].ToString("D2") + ":" + rec[p + 1].ToString("D2") + ":" + rec[p + 2].ToString("D2")); p += 3; break;
					case F.Idd: f.Add(FormatIdd(rec, p + 1, rec[p])); p += 1 + rec[p]; break;
				}
			}
			return string.Join(";", f);
		}

		#endregion

		#region event handler

		/// <summary>Listens on TCP port ipPort of this machine for readers that send access events and keep-alives.</summary>
		public int StartEventHandler(uint ipPort, NortavioNewMaxAccessEventDelegate newAccessEventDelegate, NortavioNewMaxKeepAliveEventDelegate newKeepAliveEventDelegate)
		{
			lock (sync)
			{
				if (listener != null)
					return DriverError.ISC_TASK_STILL_RUNNING;
				if (ipPort == 0 || ipPort > 65535 || newAccessEventDelegate == null || newKeepAliveEventDelegate == null)
					return DriverError.PARAMETER;
				TcpListener l = new TcpListener(IPAddress.Any, (int)ipPort);
				try
				{
					l.Start();
				}
				catch (SocketException)
				{
					return DriverError.ISC_TASK_PORT_ALREADY_IN_USE;
				}
				listener = l;
				accessDelegate = newAccessEventDelegate;
				keepAliveDelegate = newKeepAliveEventDelegate;
				acceptThread = new Thread(() => Accept(l)) { IsBackground = true, Name = "event handler " + ipPort };
				acceptThread.Start();
				return 0;
			}
		}

		public int StopEventHandler()
		{
			TcpListener l;
			Thread t;
			List<TcpClient> open;
			lock (sync)
			{
				if (listener == null)
					return DriverError.ISC_TASK_NOT_STARTED;
				l = listener;
				t = acceptThread;
				listener = null;
				acceptThread = null;
				open = new List<TcpClient>(clients);
				clients.Clear();
			}
			l.Stop();
			foreach (TcpClient c in open)
				c.Close();
			t.Join(1000);
			return 0;
		}

		private void Accept(TcpListener l)
		{
			while (true)
			{
				TcpClient c;
				try
				{
					c = l.AcceptTcpClient();
				}
				catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
				{
					return;
				}
				lock (sync)
				{
					if (listener != l)
					{
						c.Close();
						return;
					}
					clients.Add(c);
				}
				new Thread(() => Serve(c)) { IsBackground = true }.Start();
			}
		}

		/// <summary>Answers one connected reader's frames until it closes the connection or sends a broken frame.</summary>
		private void Serve(TcpClient c)
		{
			try
			{
				Socket socket = c.Client;
				if (socket?.RemoteEndPoint is not IPEndPoint ep)
					return;
				string ip = ep.Address.IsIPv4MappedToIPv6 ? ep.Address.MapToIPv4().ToString() : ep.Address.ToString();
				NetworkStream s = new NetworkStream(socket);
				byte[] f;
				while ((f = ReadFrame(s)) != null && Frame.Split(f, out byte bus, out byte[] body) == 0 && body.Length >= 2)
				{
					byte[] answer = Deliver(body, ip, (uint)ep.Port);
					bool advanced = f[0] == 0x02 && f.Length >= 7 && ((f[1] << 8) | f[2]) == f.Length;
					s.Write(Frame.Build(bus, answer, advanced));
				}
			}
			catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
			{
			}
			finally
			{
				lock (sync)
				{
					clients.Remove(c);
				}
				c.Close();
			}
		}

		private static byte[] ReadFrame(NetworkStream s)
		{
			byte[] head = new byte[3];
			if (!ReadAll(s, head, 0, 1))
				return null;
			int length = head[0];
			if (head[0] == 0x02)
			{
				if (!ReadAll(s, head, 1, 2))
					return null;
				length = (head[1] << 8) | head[2];
				if (length < 7)
					return null;
			}
			else if (length < 5)
				return null;
			byte[] f = new byte[length];
			int have = head[0] == 0x02 ? 3 : 1;
			Array.Copy(head, f, have);
			return ReadAll(s, f, have, length - have) ? f : null;
		}

		private static bool ReadAll(NetworkStream s, byte[] buf, int offset, int count)
		{
			while (count > 0)
			{
				int n = s.Read(buf, offset, count);
				if (n <= 0)
					return false;
				offset += n;
				count -= n;
			}
			return true;
		}

		/// <summary>Hands one event frame's body ([cmd][status][data]) to the delegates; gives the answer body.</summary>
		private byte[] Deliver(byte[] body, string ip, uint port)
		{
			byte cmd = body[0];
			int error = body[1];
			ReadOnlySpan<byte> d = body.AsSpan(2);
			try
			{
				if (cmd == 0x4B)
				{
					if (d.Length != 12)
						return new byte[] { cmd, 0x81 };
					keepAliveDelegate(error, U32(d, 0), U32(d, 4), U32(d, 8), ip, port);
					return new byte[] { cmd, 0x00 };
				}
				if (cmd != 0x41)
					return new byte[] { cmd, 0x80 };
				List<NortavioIscMyAxxessEvent_MC> events = new List<NortavioIscMyAxxessEvent_MC>();
				int p = 1;
				for (int i = 0; d.Length > 0 && i < d[0]; i++)
				{
					if (p + 14 > d.Length || p + 14 + d[p + 13] > d.Length)
						return new byte[] { cmd, 0x81 };
					events.Add(new NortavioIscMyAxxessEvent_MC
					{
						ucEventID = d[p],
						uiError = U32(d, p + 1),
						ucAction = d[p + 5],
						ucInput = d[p + 6],
						ucYear = d[p + 7],
						ucMonth = d[p + 8],
						ucDay = d[p + 9],
						ucHour = d[p + 10],
						ucMinute = d[p + 11],
						ucSecond = d[p + 12],
						sIDD = FormatIdd(body, 2 + p + 14, d[p + 13]),
						sSourceIP = ip,
					});
					p += 14 + d[p + 13];
				}
				if (d.Length == 0 || p != d.Length)
					return new byte[] { cmd, 0x81 };
				int ret = accessDelegate(error, events, ip, port);
				return new byte[] { cmd, 0x00, (byte)(ret >> 24), (byte)(ret >> 16), (byte)(ret >> 8), (byte)ret };
			}
			catch (Exception)
			{
				// the listener did not take the event
				return new byte[] { cmd, 0x02 };
			}
		}

		private static uint U32(ReadOnlySpan<byte> d, int p)
		{
			return (uint)(d[p] << 24 | d[p + 1] << 16 | d[p + 2] << 8 | d[p + 3]);
		}

		#endregion
	}
}

namespace LORNEBEX
{
	internal sealed partial class SimReader
	{
		/// <summary>The access-control tables of the reader (2 time zones, 3 holidays, 4 access, 5 events), records as the myAxxess object builds them.</summary>
		public readonly Dictionary<uint, List<byte[]>> MaxTables = new Dictionary<uint, List<byte[]>>();

		public List<byte[]> MaxTable(uint id)
		{
			if (!MaxTables.TryGetValue(id, out List<byte[]> t))
				MaxTables[id] = t = new List<byte[]>();
			return t;
		}
	}
}

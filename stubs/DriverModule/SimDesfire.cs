// Stand-in for the card side of a DESFire card in the simulated field: its applications, keys and
// files (standard, backup, value, linear and cyclic record files) with their access rights and
// transactions. It answers the native commands sent as APDUs ([status][data], 0xAF: more frames)
// and the secured operations that the reader runs for the commands 0xC1 and 0xC3.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORNEBEX
{
	internal sealed class SimDesfire
	{
		// DESFire status codes
		public const byte OK = 0x00, NO_SUCH_KEY = 0x40, LENGTH_ERROR = 0x7E, PERMISSION_DENIED = 0x9D,
			APPLICATION_NOT_FOUND = 0xA0, AUTHENTICATION_ERROR = 0xAE, MORE = 0xAF, BOUNDARY_ERROR = 0xBE,
			DUPLICATE_ERROR = 0xDE, FILE_NOT_FOUND = 0xF0, ILLEGAL_COMMAND = 0x1C, OUT_OF_EEPROM = 0x0E;
		private const int MEMORY = 4096;
		private const byte FREE = 0x0E;

		private sealed class Key
		{
			public byte[] Value;
			public byte Version;
		}

		private sealed class DFile
		{
			/// <summary>
			/// Comm is stored and reported by GetFileSettings, but this stub applies no MACed or
			/// enciphered transfer for any setting, while a real card protects the file's data in
			/// that mode.
			/// </summary>
			public byte Type, Comm, Rights0, Rights1;
			public int IsoId = -1;
			public byte[] Data = new byte[0];
			public int Value, Lower, Upper, RecordSize, MaxRecords;
			public bool LimitedCredit;
			public List<byte[]> Records = new List<byte[]>();
			/// <summary>Committed state of a backup, value or record file (reads see it; commit takes the working state).</summary>
			public DFile Committed;

			public DFile Copy()
			{
				DFile f = (DFile)MemberwiseClone();
				f.Data = (byte[])Data.Clone();
				f.Records = Records.Select(r => (byte[])r.Clone()).ToList();
				f.Committed = null;
				return f;
			}

			public bool Transactional { get { return Type != 0x00; } }
			public DFile Read { get { return Committed ?? this; } }
			public int Size { get { return Type == 0x02 ? 4 : Type >= 0x03 ? RecordSize * MaxRecords : Data.Length; } }
		}

		private sealed class App
		{
			public uint Aid;
			public byte Settings1, Settings2;
			public int IsoId = -1;
			public byte[] DfName = new byte[0];
			public Key[] Keys;
			public SortedDictionary<byte, DFile> Files = new SortedDictionary<byte, DFile>();
		}

		private readonly SimTag card;
		private readonly App picc;
		private readonly SortedDictionary<uint, App> apps = new SortedDictionary<uint, App>();
		private App current;
		private int authKey = -1;
		private bool formatDisabled;
		private readonly Queue<byte[]> frames = new Queue<byte[]>();

		public SimDesfire(SimTag card)
		{
			this.card = card;
			picc = new App { Settings1 = 0x0F, Settings2 = 0x01, Keys = new[] { new Key { Value = card.Prop("key") ?? new byte[16] } } };
			current = picc;
		}

		#region native commands (APDUs)

		public byte[] Command(byte[] a)
		{
			if (a.Length == 0)
				return new[] { LENGTH_ERROR };
			if (a[0] == MORE)
				return frames.Count > 0 ? Next() : new[] { ILLEGAL_COMMAND };
			frames.Clear();
			List<byte> d = new List<byte>();
			byte st;
			switch (a[0])
			{
				case 0x45:	// GetKeySettings
					d.Add(current.Settings1);
					d.Add(current.Settings2);
					return Answer(OK, d);
				case 0x64:	// GetKeyVersion
					if (a.Length < 2 || a[1] >= current.Keys.Length)
						return new[] { NO_SUCH_KEY };
					d.Add(current.Keys[a[1]].Version);
					return Answer(OK, d);
				case 0xCA:	// CreateApplication: AID(3), settings 1, settings 2, [ISO file ID(2)], [DF name]
					{
						if (a.Length < 6)
							return new[] { LENGTH_ERROR };
						if (current != picc)
							return new[] { PERMISSION_DENIED };
						uint aid = Le(a, 1, 3);
						if (aid == 0 || apps.ContainsKey(aid))
							return new[] { DUPLICATE_ERROR };
						App app = new App { Aid = aid, Settings1 = a[4], Settings2 = a[5], Keys = new Key[Math.Max(1, a[5] & 0x0F)] };
						for (int i = 0; i < app.Keys.Length; i++)
							app.Keys[i] = new Key { Value = new byte[16] };
						int pos = 6;
						if ((a[5] & 0x20) != 0 && a.Length >= 8)
						{
							app.IsoId = (int)Le(a, 6, 2);
							pos = 8;
						}
						app.DfName = a.AsSpan(pos).ToArray();
						apps[aid] = app;
						return new[] { OK };
					}
				case 0xDA:	// DeleteApplication
					{
						uint aid = a.Length >= 4 ? Le(a, 1, 3) : 0;
						if (!apps.Remove(aid, out App app))
							return new[] { APPLICATION_NOT_FOUND };
						if (current == app)
							Select(0);
						return new[] { OK };
					}
				case 0x6A:	// GetApplicationIDs, 19 a frame
					foreach (uint aid in apps.Keys)
						d.AddRange(new[] { (byte)aid, (byte)(aid >> 8), (byte)(aid >> 16) });
					return Frames(d, 19 * 3);
				case 0x6E:	// FreeMemory
					{
						int free = FreeMemory();
						d.AddRange(new[] { (byte)free, (byte)(free >> 8), (byte)(free >> 16) });
						return Answer(OK, d);
					}
				case 0x6D:	// GetDFNames: one application a frame
					foreach (App app in apps.Values.Where(x => x.IsoId >= 0 || x.DfName.Length > 0))
					{
						List<byte> f = new List<byte> { (byte)app.Aid, (byte)(app.Aid >> 8), (byte)(app.Aid >> 16), (byte)app.IsoId, (byte)(app.IsoId >> 8) };
						f.AddRange(app.DfName);
						frames.Enqueue(f.ToArray());
					}
					return frames.Count == 0 ? new[] { OK } : Next();
				case 0x5C:	// SetConfiguration: option 0x00 takes one configuration byte (bit 0: FormatPICC disabled), others as they are
					// Here SetConfiguration needs no authentication and takes plain data; a real
					// card accepts it only after authentication with the card master key and with
					// enciphered data.
					if (a.Length < 2 || (a[1] == 0x00 && a.Length != 3))
						return new[] { LENGTH_ERROR };
					if (a[1] == 0x00)
						formatDisabled = (a[2] & 0x01) != 0;
					return new[] { OK };
				case 0x5A:	// SelectApplication
					return new[] { Select(a.Length >= 4 ? Le(a, 1, 3) : uint.MaxValue) };
				case 0xFC:	// FormatPICC
					if (current != picc || authKey != 0)
						return new[] { AUTHENTICATION_ERROR };
					if (formatDisabled)
						return new[] { PERMISSION_DENIED };
					apps.Clear();
					return new[] { OK };
				case 0x60:	// GetVersion: hardware, software, then UID, batch and production date
					{
						byte[] v = card.Prop("version") ?? new byte[14];
						frames.Enqueue(v.AsSpan(0, 7).ToArray());
						frames.Enqueue(v.AsSpan(7, 7).ToArray());
						List<byte> f = new List<byte>(Uid7());
						// Batch number and production date are always zero here; a real card
						// returns its own values in these seven bytes.
						f.AddRange(new byte[7]);
						frames.Enqueue(f.ToArray());
						return Next();
					}
				case 0x51:	// GetCardUID
					// The UID is given in plain and without authentication here, while a real card
					// answers GetCardUID only after authentication and enciphers the UID.
					d.AddRange(Uid7());
					return Answer(OK, d);
				case 0x6F:	// GetFileIDs
					d.AddRange(current.Files.Keys);
					return Answer(OK, d);
				case 0x61:	// GetISOFileIDs
					foreach (DFile f in current.Files.Values.Where(x => x.IsoId >= 0))
						d.AddRange(new[] { (byte)f.IsoId, (byte)(f.IsoId >> 8) });
					return Frames(d, 2 * 29);
				case 0xF5:	// GetFileSettings
					{
						if (a.Length < 2 || !current.Files.TryGetValue(a[1], out DFile f))
							return new[] { FILE_NOT_FOUND };
						d.AddRange(new[] { f.Type, f.Comm, f.Rights0, f.Rights1 });
						if (f.Type <= 0x01)
							d.AddRange(Le3(f.Data.Length));
						else if (f.Type == 0x02)
						{
							d.AddRange(BitConverter.GetBytes(f.Lower));
							d.AddRange(BitConverter.GetBytes(f.Upper));
							// This stub reports the current committed value in this field, where a
							// real card returns the limited credit value.
							d.AddRange(BitConverter.GetBytes(f.Read.Value));
							d.Add((byte)(f.LimitedCredit ? 1 : 0));
						}
						else
						{
							d.AddRange(Le3(f.RecordSize));
							d.AddRange(Le3(f.MaxRecords));
							d.AddRange(Le3(f.Read.Records.Count));
						}
						return Answer(OK, d);
					}
				case 0xCD:	// CreateStdDataFile: no, [ISO ID], comm, rights(2), size(3)
				case 0xCB:	// CreateBackupDataFile
					if (a.Length != 8 && a.Length != 10)
						return new[] { LENGTH_ERROR };
					st = CreateFile(a[1], a[0] == 0xCD ? (byte)0x00 : (byte)0x01, a.Length == 10 ? (int)Le(a, 2, 2) : -1,
						a[a.Length - 6], a[a.Length - 5], a[a.Length - 4], (int)Le(a, a.Length - 3, 3), 0, 0, 0, 0, false);
					return new[] { st };
				case 0xCC:	// CreateValueFile: no, comm, rights(2), lower(4), upper(4), value(4), limited credit
					if (a.Length < 18)
						return new[] { LENGTH_ERROR };
					st = CreateFile(a[1], 0x02, -1, a[2], a[3], a[4], 0, (int)Le(a, 5, 4), (int)Le(a, 9, 4), (int)Le(a, 13, 4), 0, a[17] != 0);
					return new[] { st };
				case 0xC1:	// CreateLinearRecordFile: no, [ISO ID], comm, rights(2), record size(3), max records(3)
				case 0xC0:	// CreateCyclicRecordFile
					if (a.Length != 11 && a.Length != 13)
						return new[] { LENGTH_ERROR };
					st = CreateFile(a[1], a[0] == 0xC1 ? (byte)0x03 : (byte)0x04, a.Length == 13 ? (int)Le(a, 2, 2) : -1,
						a[a.Length - 9], a[a.Length - 8], a[a.Length - 7], (int)Le(a, a.Length - 6, 3), 0, 0, 0, (int)Le(a, a.Length - 3, 3), false);
					return new[] { st };
				case 0xDF:	// DeleteFile
					return new[] { a.Length >= 2 && current.Files.Remove(a[1]) ? OK : FILE_NOT_FOUND };
				case 0xC7:	// CommitTransaction
					foreach (DFile f in current.Files.Values.Where(x => x.Transactional))
						f.Committed = f.Copy();
					return new[] { OK };
				case 0xA7:	// AbortTransaction
					foreach (KeyValuePair<byte, DFile> f in current.Files.Where(x => x.Value.Transactional).ToList())
					{
						DFile back = f.Value.Read.Copy();
						back.Committed = f.Value.Committed;
						current.Files[f.Key] = back;
					}
					return new[] { OK };
				default:
					return new[] { ILLEGAL_COMMAND };
			}
		}

		private static byte[] Answer(byte status, List<byte> data)
		{
			data.Insert(0, status);
			return data.ToArray();
		}

		/// <summary>Answer data in frames of at most n bytes: the first now, the others for 0xAF.</summary>
		private byte[] Frames(List<byte> data, int n)
		{
			for (int i = 0; i < data.Count; i += n)
				frames.Enqueue(data.Skip(i).Take(n).ToArray());
			return frames.Count == 0 ? new[] { OK } : Next();
		}

		private byte[] Next()
		{
			byte[] f = frames.Dequeue();
			byte[] r = new byte[f.Length + 1];
			r[0] = frames.Count > 0 ? MORE : OK;
			f.CopyTo(r, 1);
			return r;
		}

		private byte[] Uid7()
		{
			byte[] u = new byte[7];
			Array.Copy(card.Uid, u, Math.Min(7, card.Uid.Length));
			return u;
		}

		private static uint Le(byte[] a, int pos, int n)
		{
			uint v = 0;
			for (int i = n - 1; i >= 0; i--)
				v = (v << 8) | a[pos + i];
			return v;
		}

		private static byte[] Le3(int v)
		{
			return new[] { (byte)v, (byte)(v >> 8), (byte)(v >> 16) };
		}

		private int FreeMemory()
		{
			return Math.Max(0, MEMORY - apps.Values.Sum(x => x.Files.Values.Sum(f => f.Size)));
		}

		#endregion

		#region operations (native commands and the reader's secured commands)

		/// <summary>Selects an application (0 = the card level); the authentication is lost.</summary>
		public byte Select(uint aid)
		{
			App app = aid == 0 ? picc : apps.GetValueOrDefault(aid);
			if (app == null)
				return APPLICATION_NOT_FOUND;
			current = app;
			authKey = -1;
			return OK;
		}

		public byte CreateApplication(uint aid, byte settings1, byte settings2, int isoId, byte[] dfName)
		{
			List<byte> a = new List<byte> { 0xCA, (byte)aid, (byte)(aid >> 8), (byte)(aid >> 16), settings1, settings2 };
			if ((settings2 & 0x20) != 0)
				a.AddRange(new[] { (byte)isoId, (byte)(isoId >> 8) });
			a.AddRange(dfName);
			return Command(a.ToArray())[0];
		}

		public byte CreateFile(byte no, byte type, int isoId, byte comm, byte rights0, byte rights1, int size, int lower, int upper, int value, int maxRecords, bool limitedCredit)
		{
			if (current == picc)
				return PERMISSION_DENIED;
			if (current.Files.ContainsKey(no))
				return DUPLICATE_ERROR;
			DFile f = new DFile { Type = type, Comm = comm, Rights0 = rights0, Rights1 = rights1, IsoId = isoId, Lower = lower, Upper = upper, Value = value, LimitedCredit = limitedCredit };
			if (type <= 0x01)
				f.Data = new byte[size];
			else if (type >= 0x03)
			{
				f.RecordSize = size;
				f.MaxRecords = maxRecords;
			}
			if (f.Size > FreeMemory())
				return OUT_OF_EEPROM;
			if (f.Transactional)
				f.Committed = f.Copy();
			current.Files[no] = f;
			return OK;
		}

		/// <summary>Authenticates with key keyNo of the selected application; the key must be the card's.</summary>
		public byte Authenticate(int keyNo, byte[] key)
		{
			authKey = -1;
			if (keyNo < 0 || keyNo >= current.Keys.Length)
				return NO_SUCH_KEY;
			if (key == null || !current.Keys[keyNo].Value.AsSpan().SequenceEqual(key))
				return AUTHENTICATION_ERROR;
			authKey = keyNo;
			return OK;
		}

		public byte ChangeKeySettings(byte settings)
		{
			if (authKey != 0)
				return PERMISSION_DENIED;
			current.Settings1 = settings;
			return OK;
		}

		public byte ChangeKey(int keyNo, byte[] oldKey, byte[] newKey, byte version)
		{
			// Any authenticated key may change any key here; a real card requires the key that its
			// key settings name for changing keys.
			if (authKey < 0)
				return PERMISSION_DENIED;
			if (keyNo < 0 || keyNo >= current.Keys.Length)
				return NO_SUCH_KEY;
			if (oldKey == null || newKey == null || !current.Keys[keyNo].Value.AsSpan().SequenceEqual(oldKey))
				return AUTHENTICATION_ERROR;
			current.Keys[keyNo] = new Key { Value = newKey, Version = version };
			return OK;
		}

		public byte[] KeySettings()
		{
			return new[] { current.Settings1, current.Settings2 };
		}

		/// <summary>True if an access right allows the authenticated key (0x0E: free access).</summary>
		private bool Allows(int right)
		{
			return right == FREE || right == authKey;
		}

		private byte File(byte no, out DFile f)
		{
			if (current.Files.TryGetValue(no, out f))
				return OK;
			return FILE_NOT_FOUND;
		}

		public byte ChangeFileSettings(byte no, byte comm, byte rights0, byte rights1)
		{
			byte st = File(no, out DFile f);
			if (st != OK)
				return st;
			if (!Allows(f.Rights0 & 0x0F))
				return PERMISSION_DENIED;
			f.Comm = comm;
			f.Rights0 = rights0;
			f.Rights1 = rights1;
			return OK;
		}

		private bool MayRead(DFile f) { return Allows(f.Rights1 >> 4) || Allows(f.Rights1 & 0x0F) || Allows(f.Rights0 >> 4); }
		private bool MayWrite(DFile f) { return Allows(f.Rights1 & 0x0F) || Allows(f.Rights0 >> 4); }

		public byte ReadData(byte no, int offset, int length, out byte[] data)
		{
			data = null;
			byte st = File(no, out DFile f);
			if (st != OK || f.Type > 0x01)
				return st != OK ? st : ILLEGAL_COMMAND;
			if (!MayRead(f))
				return PERMISSION_DENIED;
			byte[] src = f.Read.Data;
			if (length == 0)
				length = src.Length - offset;
			if (offset < 0 || length < 0 || offset + length > src.Length)
				return BOUNDARY_ERROR;
			data = src.AsSpan(offset, length).ToArray();
			return OK;
		}

		public byte WriteData(byte no, int offset, byte[] data)
		{
			byte st = File(no, out DFile f);
			if (st != OK || f.Type > 0x01)
				return st != OK ? st : ILLEGAL_COMMAND;
			if (!MayWrite(f))
				return PERMISSION_DENIED;
			if (offset < 0 || offset + data.Length > f.Data.Length)
				return BOUNDARY_ERROR;
			data.CopyTo(f.Data, offset);
			return OK;
		}

		public byte GetValue(byte no, out uint value)
		{
			value = 0;
			byte st = File(no, out DFile f);
			if (st != OK || f.Type != 0x02)
				return st != OK ? st : ILLEGAL_COMMAND;
			if (!MayRead(f))
				return PERMISSION_DENIED;
			value = (uint)f.Read.Value;
			return OK;
		}

		/// <summary>Credit (+), debit (-) or limited credit of a value file, within its limits.</summary>
		public byte ChangeValue(byte no, long delta, bool limited)
		{
			byte st = File(no, out DFile f);
			if (st != OK || f.Type != 0x02)
				return st != OK ? st : ILLEGAL_COMMAND;
			// Limited credit here checks only the flag, the rights and the limits; a real card
			// also caps the amount at the debits of the last transaction that had a debit.
			bool allowed = delta < 0 ? MayRead(f) : limited ? f.LimitedCredit && MayWrite(f) : Allows(f.Rights0 >> 4);
			if (!allowed)
				return PERMISSION_DENIED;
			long v = f.Value + delta;
			if (v < f.Lower || v > f.Upper)
				return BOUNDARY_ERROR;
			f.Value = (int)v;
			return OK;
		}

		/// <summary>Writes a new record (data at offset); a full linear file refuses, a cyclic one drops its oldest.</summary>
		public byte WriteRecord(byte no, int offset, byte[] data)
		{
			byte st = File(no, out DFile f);
			if (st != OK || f.Type < 0x03)
				return st != OK ? st : ILLEGAL_COMMAND;
			if (!MayWrite(f))
				return PERMISSION_DENIED;
			if (offset < 0 || offset + data.Length > f.RecordSize)
				return BOUNDARY_ERROR;
			// A cyclic file keeps MaxRecords records here, while a real card holds one of them
			// back for the transaction and so keeps one fewer readable.
			if (f.Records.Count >= f.MaxRecords)
			{
				if (f.Type == 0x03)
					return BOUNDARY_ERROR;
				f.Records.RemoveAt(0);
			}
			// Each call appends a new record here; on a real card, further WriteRecord calls
			// before a commit go into the same new record.
			byte[] rec = new byte[f.RecordSize];
			data.CopyTo(rec, offset);
			f.Records.Add(rec);
			return OK;
		}

		/// <summary>Reads count records (0: all) beginning offset records back from the newest, oldest first.</summary>
		public byte ReadRecords(byte no, int offset, int count, out byte[] data)
		{
			data = null;
			byte st = File(no, out DFile f);
			if (st != OK || f.Type < 0x03)
				return st != OK ? st : ILLEGAL_COMMAND;
			if (!MayRead(f))
				return PERMISSION_DENIED;
			List<byte[]> recs = f.Read.Records;
			if (count == 0)
				count = recs.Count - offset;
			if (offset < 0 || count <= 0 || offset + count > recs.Count)
				return BOUNDARY_ERROR;
			data = recs.Skip(recs.Count - offset - count).Take(count).SelectMany(r => r).ToArray();
			return OK;
		}

		public byte ClearRecordFile(byte no)
		{
			byte st = File(no, out DFile f);
			if (st != OK || f.Type < 0x03)
				return st != OK ? st : ILLEGAL_COMMAND;
			if (!Allows(f.Rights0 >> 4))
				return PERMISSION_DENIED;
			f.Records.Clear();
			return OK;
		}

		#endregion
	}
}

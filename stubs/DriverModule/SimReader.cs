// Stand-in for the reader device: one simulated reader per settings file, shared by every module
// object of the process. It keeps the reader's state (field of tags, inputs/outputs, RF, clock ...)
// and is reset to what its settings give by a reboot.
using System;
using System.Collections.Generic;

namespace LORNEBEX
{
	internal sealed partial class SimReader
	{
		private static readonly Dictionary<string, SimReader> readers = new Dictionary<string, SimReader>();

		public readonly object Sync = new object();
		public ReaderSettings Settings;
		public List<SimTag> Field = new List<SimTag>();

		/// <summary>The simulated reader of the settings file in use (loaded on first use).</summary>
		public static SimReader Current
		{
			get
			{
				string path = ReaderSettings.DefaultPath;
				lock (readers)
				{
					if (!readers.TryGetValue(path, out SimReader r))
					{
						r = new SimReader(path);
						readers.Add(path, r);
					}
					return r;
				}
			}
		}

		private SimReader(string path)
		{
			Settings = ReaderSettings.Load(path);
			foreach (TagSettings t in Settings.Tags)
				Field.Add(new SimTag(t));
			Reset();
		}

		/// <summary>Reader state after power-up or reboot, as the settings give it.</summary>
		public void Reset()
		{
			lock (Sync)
			{
				ResetState();
			}
		}

		partial void ResetState();

		/// <summary>Reader type (info page 0x00, field 4).</summary>
		public byte ReaderType
		{
			get
			{
				byte[] b = InfoField(0x00, 0x04);
				return b.Length > 0 ? b[0] : (byte)0;
			}
		}

		public byte[] InfoField(byte mode, int field)
		{
			return Page(Settings.ReaderInfo, mode, field.ToString("X2"));
		}

		private static byte[] Page(Dictionary<string, Dictionary<string, string>> pages, byte mode, string key)
		{
			if (pages.TryGetValue(mode.ToString("X2"), out Dictionary<string, string> page) && page.TryGetValue(key, out string hex))
				return Hex.ToBytes(hex) ?? new byte[0];
			return new byte[0];
		}

		/// <summary>Tags in the field on one of the given antennas (bit 0 = antenna 1; 0 = all); none while the RF field is off.</summary>
		public List<SimTag> TagsInField(byte antennaMask)
		{
			List<SimTag> tags = new List<SimTag>();
			foreach (SimTag t in Field)
			{
				if (Rf != 0 && t.InField && (antennaMask == 0 || (antennaMask & (1 << (t.Antenna - 1))) != 0))
					tags.Add(t);
			}
			return tags;
		}

		public SimTag FindTag(byte[] uid)
		{
			foreach (SimTag t in Field)
			{
				if (Rf != 0 && t.InField && t.Uid.AsSpan().SequenceEqual(uid))
					return t;
			}
			return null;
		}
	}
}

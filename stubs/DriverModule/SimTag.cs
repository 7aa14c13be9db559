// Stand-in for a transponder in the simulated reader's field: its identity and memory, as the
// settings give them, and the state that commands change (written blocks, locks, passwords ...).
using System;
using System.Collections.Generic;

namespace LORNEBEX
{
	internal sealed partial class SimTag
	{
		public readonly TagSettings Settings;
		public byte Type;
		public byte[] Uid;
		public int BlockSize;
		public byte[] Memory;
		public bool[] Locked;
		public byte Afi, Dsfid, IcRef;
		public bool AfiLocked, DsfidLocked;
		public byte Antenna;
		/// <summary>False once the tag has left the field (or was killed).</summary>
		public bool InField = true;
		/// <summary>Family-specific state by name.</summary>
		public Dictionary<string, byte[]> Props = new Dictionary<string, byte[]>();

		public SimTag(TagSettings s)
		{
			Settings = s;
			Type = s.Type;
			Uid = Hex.ToBytes(s.Uid) ?? new byte[0];
			BlockSize = s.BlockSize;
			Memory = new byte[s.BlockSize * s.Blocks];
			byte[] data = Hex.ToBytes(s.Data) ?? new byte[0];
			Array.Copy(data, Memory, Math.Min(data.Length, Memory.Length));
			Locked = new bool[s.Blocks];
			foreach (int b in s.Locked)
			{
				if (b >= 0 && b < s.Blocks)
					Locked[b] = true;
			}
			Afi = s.Afi;
			Dsfid = s.Dsfid;
			IcRef = s.IcRef;
			Antenna = s.Antenna;
			foreach (KeyValuePair<string, string> p in s.Props)
				Props[p.Key] = Hex.ToBytes(p.Value) ?? new byte[0];
			Init();
		}

		partial void Init();

		public int Blocks
		{
			get { return Locked.Length; }
		}

		public byte[] Prop(string name)
		{
			return Props.TryGetValue(name, out byte[] v) ? v : null;
		}
	}
}

// Stand-in for a SAM (secure access module) in a slot of the simulated reader: it answers the ISO 7816
// APDUs sent to it (GET VERSION, GET CHALLENGE, VERIFY) from its state; others are not supported.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace LORNEBEX
{
	internal sealed class SimSam
	{
		public readonly SamSettings Settings;
		private int triesLeft;
		/// <summary>True after a VERIFY with the right PIN.</summary>
		public bool Verified;
		/// <summary>The last challenge given out.</summary>
		public byte[] Challenge = new byte[0];

		public SimSam(SamSettings s)
		{
			Settings = s;
			triesLeft = s.Tries;
		}

		/// <summary>Key keyNo of the SAM's key store, or null.</summary>
		public byte[] Key(int keyNo)
		{
			return keyNo < Settings.Keys.Count ? Hex.ToBytes(Settings.Keys[keyNo]) : null;
		}

		/// <summary>The SAM's answer to a short APDU (CLA INS P1 P2 [Lc data] [Le]): data and SW1 SW2.</summary>
		public byte[] Apdu(byte[] apdu)
		{
			if (apdu.Length < 4)
				return Sw(0x6700);
			byte ins = apdu[1];
			int lc = apdu.Length > 5 ? apdu[4] : 0;
			if (apdu.Length > 5 && apdu.Length < 5 + lc)
				return Sw(0x6700);
			byte[] data = apdu.AsSpan(apdu.Length > 5 ? 5 : 4, lc).ToArray();
			int le = apdu.Length == 5 ? apdu[4] : apdu.Length > 5 + lc ? apdu[5 + lc] : 0;
			switch (ins)
			{
				case 0x60:	// GET VERSION
					return Sw(0x9000, Hex.ToBytes(Settings.Version) ?? new byte[0]);
				case 0x84:	// GET CHALLENGE
					Challenge = RandomNumberGenerator.GetBytes(le == 0 ? 8 : le);
					return Sw(0x9000, Challenge);
				case 0x20:	// VERIFY
					if (triesLeft == 0)
						return Sw(0x6983);
					if (!data.AsSpan().SequenceEqual(Hex.ToBytes(Settings.Pin) ?? new byte[0]))
					{
						triesLeft--;
						Verified = false;
						return Sw(0x63C0 | triesLeft);
					}
					triesLeft = Settings.Tries;
					Verified = true;
					return Sw(0x9000);
				default:
					return Sw(0x6D00);
			}
		}

		private static byte[] Sw(int sw, byte[] data = null)
		{
			List<byte> r = new List<byte>(data ?? new byte[0]);
			r.Add((byte)(sw >> 8));
			r.Add((byte)sw);
			return r.ToArray();
		}
	}

	internal sealed partial class SimReader
	{
		private Dictionary<int, SimSam> sams;

		/// <summary>The SAM in a slot, or null for an empty slot; callers hold Sync.</summary>
		public SimSam Sam(int slot)
		{
			if (sams == null)
			{
				sams = new Dictionary<int, SimSam>();
				foreach (SamSettings s in Settings.Sams)
					sams[s.Slot] = new SimSam(s);
			}
			return sams.TryGetValue(slot, out SimSam sam) ? sam : null;
		}
	}
}

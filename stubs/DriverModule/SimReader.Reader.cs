// Stand-in for the reader device: its reader-level state (RF field, digital outputs, real-time clock,
// password login, configuration in RAM), which a reboot returns to what the settings and the EEPROM give.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace LORNEBEX
{
	internal sealed partial class SimReader
	{
		/// <summary>RF output byte of the last 0x6A: 0 = field off, else the antennas (bit 7 = host mode kept).</summary>
		public byte Rf;
		/// <summary>Outputs set with 0x72: first setting byte (type and number) -> mode/frequency and time bytes.</summary>
		public readonly Dictionary<byte, byte[]> Outputs = new Dictionary<byte, byte[]>();
		/// <summary>True after a login (0xA0) with the reader's password.</summary>
		public bool LoggedIn;

		private DateTime clockSet;
		private readonly Stopwatch clockRun = new Stopwatch();

		/// <summary>The real-time clock: the time last set, running on since.</summary>
		public DateTime Clock
		{
			get { return clockSet + clockRun.Elapsed; }
			set
			{
				clockSet = value;
				clockRun.Restart();
			}
		}

		partial void ResetState()
		{
			Rf = 0x01;	// field on at antenna 1 after power-up
			Outputs.Clear();
			LoggedIn = false;
			foreach (SimTag t in Field)
				t.PowerCycle();
			Clock = Settings.Clock;
			ApplyConfig();	// the configuration in RAM is loaded from EEPROM
		}
	}
}

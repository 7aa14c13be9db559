// Stand-in for the reader device: the reader-level state after power-up or reboot that the settings
// file gives (the "clock" entry).
using System;

namespace LORNEBEX
{
	internal sealed partial class ReaderSettings
	{
		/// <summary>Real-time clock after power-up or reboot.</summary>
		public DateTime Clock { get; set; } = new DateTime(2025, 1, 1);
	}
}

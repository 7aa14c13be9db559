// Stand-in for the reader device: the SAMs (secure access modules) in its slots, from the "sams"
// section of the settings file.
using System.Collections.Generic;

namespace LORNEBEX
{
	internal sealed partial class ReaderSettings
	{
		/// <summary>SAMs in the reader's slots; a slot not named here is empty.</summary>
		public List<SamSettings> Sams { get; set; } = new List<SamSettings>();
	}

	/// <summary>One SAM: its slot, the version data it reports, its PIN and its keys.</summary>
	internal sealed class SamSettings
	{
		public int Slot { get; set; }
		/// <summary>Answer data of GET VERSION (hex).</summary>
		public string Version { get; set; } = "";
		/// <summary>PIN that VERIFY checks (hex).</summary>
		public string Pin { get; set; } = "";
		/// <summary>Wrong PINs in a row that the SAM takes before it blocks the PIN.</summary>
		public int Tries { get; set; } = 3;
		/// <summary>The SAM's key store: keys (hex) by key number.</summary>
		public List<string> Keys { get; set; } = new List<string>();
	}
}

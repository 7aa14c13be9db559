// Stand-in for the reader device: the keys in the reader's key store ("readerKeys" section of the
// settings file) and, per transponder, the chip that decides how it answers ("chip" of a tag).
using System.Collections.Generic;

namespace LORNEBEX
{
	internal sealed partial class ReaderSettings
	{
		/// <summary>Reader key store: key index (decimal) -> key (hex).</summary>
		public Dictionary<string, string> ReaderKeys { get; set; } = new Dictionary<string, string>();

		/// <summary>The key at a key index, or null.</summary>
		public byte[] ReaderKey(int index)
		{
			return ReaderKeys.TryGetValue(index.ToString(), out string hex) ? Hex.ToBytes(hex) : null;
		}
	}

	internal sealed partial class TagSettings
	{
		/// <summary>
		/// Chip of an ISO 14443 or EPC transponder: jewel, sr176, srix, ctx, innovatron, iso14443-3, classic,
		/// ultralight, myd, mydmove, plus-sl1, plus-sl2, plus-sl3, desfire, iso14443-4, max66000, max66020,
		/// max66040, sl900a; empty for a plain tag of its type.
		/// </summary>
		public string Chip { get; set; } = "";
	}
}

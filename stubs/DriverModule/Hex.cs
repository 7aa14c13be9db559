// Stand-in helper: hex conversion for the driver module stand-in (the native module keeps its own).
using System;

namespace LORNEBEX
{
	internal static class Hex
	{
		public static string ToHex(byte[] data)
		{
			return data == null ? "" : Convert.ToHexString(data);
		}

		/// <summary>Hex string to bytes; blanks are ignored; null for an odd or non-hex string.</summary>
		public static byte[] ToBytes(string hex)
		{
			if (hex == null)
				return null;
			hex = hex.Replace(" ", "");
			if (hex.Length % 2 != 0)
				return null;
			try
			{
				return Convert.FromHexString(hex);
			}
			catch (FormatException)
			{
				return null;
			}
		}
	}
}

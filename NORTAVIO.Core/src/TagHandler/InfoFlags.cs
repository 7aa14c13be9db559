namespace NORTAVIO.Core.TagHandler
{
	using System;

	/// <summary>
	/// Information flags of the ISO 15693 system information (see <see cref="TH_ISO15693.SystemInfo.infoFlags"/>).
	/// </summary>
	[Flags]
	public enum InfoFlags
	{
		/// <summary>DSFID present.</summary>
		InfoFlag_DSFID = 0x01,
		/// <summary>AFI present.</summary>
		InfoFlag_AFI = 0x02,
		/// <summary>
		/// Memory size (block size and block count) present.
		/// </summary>
		InfoFlag_BlockSize = 0x04,
		/// <summary>IC reference present.</summary>
		InfoFlag_ICReference = 0x08,
		/// <summary>
		/// The block count has two bytes.
		/// </summary>
		InfoFlag_MB = 0x10,
		/// <summary>Command list present.</summary>
		InfoFlag_CommandList = 0x20,
		/// <summary>Crypto suite ID list present.</summary>
		InfoFlag_CryptoSuiteIDs = 0x40
	}
}

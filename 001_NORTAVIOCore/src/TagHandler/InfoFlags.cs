namespace NORTAVIO.Core.TagHandler
{
	using System;

	/// <summary>
	/// Information flags of the ISO 15693 system information (see <see cref="TH_ISO15693.SystemInfo.infoFlags"/>).
	/// </summary>
	[Flags]
	public enum InfoFlags
	{
		InfoFlag_DSFID = 0x01,
		InfoFlag_AFI = 0x02,
		/// <summary>
		/// Memory size (block size and block count) present.
		/// </summary>
		InfoFlag_BlockSize = 0x04,
		InfoFlag_ICReference = 0x08,
		/// <summary>
		/// The block count has two bytes.
		/// </summary>
		InfoFlag_MB = 0x10,
		InfoFlag_CommandList = 0x20,
		InfoFlag_CryptoSuiteIDs = 0x40
	}
}

namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO14443_3.
	/// </summary>
	public class TH_ISO14443_3_MIFARE_Classic : TH_ISO14443_3
	{
		internal TH_ISO14443_3_MIFARE_Classic(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3_MIFARE_Classic thImpl) : base(thImpl)
		{
		}
	}
}

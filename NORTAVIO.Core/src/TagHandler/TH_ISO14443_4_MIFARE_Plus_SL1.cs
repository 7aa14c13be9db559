namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO14443_4.
	/// </summary>
	public class TH_ISO14443_4_MIFARE_Plus_SL1 : TH_ISO14443_4
	{
		internal TH_ISO14443_4_MIFARE_Plus_SL1(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL1 thImpl) : base(thImpl)
		{
		}
	}
}

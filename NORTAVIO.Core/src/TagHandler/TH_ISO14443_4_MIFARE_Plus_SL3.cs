namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO14443_4.
	/// </summary>
	public class TH_ISO14443_4_MIFARE_Plus_SL3 : TH_ISO14443_4
	{
		internal TH_ISO14443_4_MIFARE_Plus_SL3(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL3 thImpl) : base(thImpl)
		{
		}
	}
}

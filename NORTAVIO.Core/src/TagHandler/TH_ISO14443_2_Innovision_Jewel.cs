namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO14443_2.
	/// </summary>
	public class TH_ISO14443_2_Innovision_Jewel : TH_ISO14443_2
	{
		internal TH_ISO14443_2_Innovision_Jewel(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2_Innovision_Jewel thImpl) : base(thImpl)
		{
		}
	}
}

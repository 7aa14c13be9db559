namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO14443_2.
	/// </summary>
	public class TH_ISO14443_3 : TH_ISO14443_2
	{
		internal TH_ISO14443_3(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3 thImpl) : base(thImpl)
		{
		}
	}
}

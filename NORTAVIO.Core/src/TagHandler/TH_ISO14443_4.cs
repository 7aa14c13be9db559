namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO14443_3.
	/// </summary>
	public class TH_ISO14443_4 : TH_ISO14443_3
	{
		internal TH_ISO14443_4(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_4 thImpl) : base(thImpl)
		{
		}
	}
}

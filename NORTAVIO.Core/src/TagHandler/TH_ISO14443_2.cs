namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO14443.
	/// </summary>
	public class TH_ISO14443_2 : TH_ISO14443
	{
		internal TH_ISO14443_2(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2 thImpl) : base(thImpl)
		{
		}
	}
}

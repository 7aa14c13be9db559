namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO14443.
	/// </summary>
	public class TH_ISO14443_Innovatron : TH_ISO14443
	{
		internal TH_ISO14443_Innovatron(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_Innovatron thImpl) : base(thImpl)
		{
		}
	}
}

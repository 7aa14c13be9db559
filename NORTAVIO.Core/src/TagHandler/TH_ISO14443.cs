namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_Base.
	/// </summary>
	public class TH_ISO14443 : TH_Base
	{
		internal TH_ISO14443(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443 thImpl) : base(thImpl)
		{
		}
	}
}

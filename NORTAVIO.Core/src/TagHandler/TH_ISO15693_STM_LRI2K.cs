namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO15693_STM.
	/// </summary>
	public class TH_ISO15693_STM_LRI2K : TH_ISO15693_STM
	{
		internal TH_ISO15693_STM_LRI2K(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_LRI2K thImpl) : base(thImpl)
		{
		}
	}
}

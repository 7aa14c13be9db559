namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO15693_STM.
	/// </summary>
	public class TH_ISO15693_STM_LRIS2K : TH_ISO15693_STM
	{
		internal TH_ISO15693_STM_LRIS2K(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_LRIS2K thImpl) : base(thImpl)
		{
		}
	}
}

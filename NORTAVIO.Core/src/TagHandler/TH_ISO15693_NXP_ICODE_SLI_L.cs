namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO15693_NXP_ICODE_SLI.
	/// </summary>
	public class TH_ISO15693_NXP_ICODE_SLI_L : TH_ISO15693_NXP_ICODE_SLI
	{
		internal TH_ISO15693_NXP_ICODE_SLI_L(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_L thImpl) : base(thImpl)
		{
		}
	}
}

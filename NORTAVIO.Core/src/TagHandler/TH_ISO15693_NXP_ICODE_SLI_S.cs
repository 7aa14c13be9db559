namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO15693_NXP_ICODE_SLI_L.
	/// </summary>
	public class TH_ISO15693_NXP_ICODE_SLI_S : TH_ISO15693_NXP_ICODE_SLI_L
	{
		internal TH_ISO15693_NXP_ICODE_SLI_S(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S thImpl) : base(thImpl)
		{
		}
	}
}

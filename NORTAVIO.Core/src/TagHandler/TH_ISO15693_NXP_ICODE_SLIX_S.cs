namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO15693_NXP_ICODE_SLI_S.
	/// </summary>
	public class TH_ISO15693_NXP_ICODE_SLIX_S : TH_ISO15693_NXP_ICODE_SLI_S
	{
		internal TH_ISO15693_NXP_ICODE_SLIX_S(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_S thImpl) : base(thImpl)
		{
		}
	}
}

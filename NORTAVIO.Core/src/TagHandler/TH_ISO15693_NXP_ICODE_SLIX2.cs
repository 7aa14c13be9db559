namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO15693_NXP_ICODE_SLIX_L.
	/// </summary>
	public class TH_ISO15693_NXP_ICODE_SLIX2 : TH_ISO15693_NXP_ICODE_SLIX_L
	{
		internal TH_ISO15693_NXP_ICODE_SLIX2(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX2 thImpl) : base(thImpl)
		{
		}
	}
}

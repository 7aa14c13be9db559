namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO15693_TI.
	/// </summary>
	public class TH_ISO15693_TI_Tag_it_HFI_Pro : TH_ISO15693_TI
	{
		internal TH_ISO15693_TI_Tag_it_HFI_Pro(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Pro thImpl) : base(thImpl)
		{
		}
	}
}

namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_ISO14443_3.
	/// </summary>
	public class TH_ISO14443_3_Infineon_my_d_move : TH_ISO14443_3
	{
		internal TH_ISO14443_3_Infineon_my_d_move(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move thImpl) : base(thImpl)
		{
		}
	}
}

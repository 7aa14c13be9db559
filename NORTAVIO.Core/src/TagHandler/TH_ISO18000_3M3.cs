namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_EPC_Class1_Gen2.
	/// </summary>
	public class TH_ISO18000_3M3 : TH_EPC_Class1_Gen2
	{
		internal TH_ISO18000_3M3(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO18000_3M3 thImpl) : base(thImpl)
		{
		}
	}
}

namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// This class adds nothing to TH_Base.
	/// </summary>
	public class TH_EPC_Class1_Gen2 : TH_Base
	{
		internal TH_EPC_Class1_Gen2(LORNEBEX.TagHandler.NortavioIscTagHandler_EPC_Class1_Gen2 thImpl) : base(thImpl)
		{
		}
	}
}

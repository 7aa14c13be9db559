/*
 * Passes its LORNEBEX handler to TH_ISO15693 and adds nothing else.
 */
namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	public class TH_ISO15693_STM : TH_ISO15693
	{
		internal TH_ISO15693_STM(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM thImpl) : base(thImpl)
		{
		}
	}
}

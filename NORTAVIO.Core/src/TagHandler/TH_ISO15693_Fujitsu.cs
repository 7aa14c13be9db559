/*
 * Adds no members; its constructor hands the Fujitsu driver handler to TH_ISO15693 unchanged.
 */
namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	public class TH_ISO15693_Fujitsu : TH_ISO15693
	{
		internal TH_ISO15693_Fujitsu(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Fujitsu thImpl) : base(thImpl)
		{
		}
	}
}

/*
 * Wraps the NXP SLI-L handler for SLI-S tags. The constructors fix the handler type code and the
 * display name, and each method passes its arguments straight to an inherited implementation and
 * returns that method's error code.
 */
namespace LORNEBEX.TagHandler
{
	public class NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S : NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_L
	{      
		/// <summary>
		/// Fixes the type code at 0xE0040200. The name is assigned after the base constructor runs,
		/// so it replaces any name set there.
		/// </summary>
		public NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S(NortavioIscReader iscReader, NortavioIsoTableItem tabItem): base(iscReader, 0xE0040200u, tabItem)
		{
			tagName = "ISO 15693 : NXP I-Code SLI-S";

		}

		/// <summary>
		/// Subclasses pass their own type code through here.
		/// </summary>
		internal NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem): base(iscReader, tagHandlerType, tabItem)
		{
			tagName = "ISO 15693 : NXP I-Code SLI-S";
		}


		#region Methods
		public int ReadEPC(out byte[] Epc)
		{
			return base.ReadEPC(out Epc);
		}

		public int ProtectPage(byte PageNumber, byte ProtectionStatus)
		{
			return base.ProtectPage(PageNumber,ProtectionStatus);
		}

		public int LockPageProtectionCondition(byte PageNumber)
		{
			return base.LockPageProtectionCondition(PageNumber);
		}
	
		public int GetMultipleBlockProtectionStatus(byte FirstDataBlock, byte NoOfDataBlocks, out byte[] SecurityStatus)
		{
			return base.GetMultipleBlockProtectionStatus(FirstDataBlock, NoOfDataBlocks, out SecurityStatus);
		}

		/// <summary>
		/// Only gives the inherited DestroySLI call a new name, and returns its result unchanged.
		/// </summary>
		public int DestroySLI_S()
		{
			return DestroySLI();
		}
		/// <summary>
		/// Enables/ Disables password protection. 
		/// </summary>
		/// <param name="PasswordParameter">Bit mask with password protection parameters.</param>
		/// <returns>Error code (0 = no error)</returns>
		public int PasswordProtection(byte PasswordParameter)
		{
			return base.PasswordProtection(PasswordParameter);
		}
		#endregion


	}
}

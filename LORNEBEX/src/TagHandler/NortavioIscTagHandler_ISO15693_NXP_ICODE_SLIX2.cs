/*
 * Wraps the NXP SLIX-L handler for SLIX2 tags. The constructors fix the handler type code and the
 * display name, and the methods forward their calls unchanged to the inherited implementations
 * without adding any state or behaviour.
 */
namespace LORNEBEX.TagHandler
{
    public class NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX2 : NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_L
    {

        /// <summary>
        /// Passes the fixed type code 0xE0040108 to the base constructor. tagName is assigned after
        /// the base constructor has run, so it replaces any name set there.
        /// </summary>
        public NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX2(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            :
            base(iscReader, 0xE0040108u, tabItem)
        {
            tagName = "ISO 15693 : NXP I-Code SLIX2";
        }

        /// <summary>
        /// Lets a subclass supply its own type code while keeping this display name.
        /// </summary>
        internal NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX2(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            :
            base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : NXP I-Code SLIX2";
        }

        #region Methods
        /// <summary>
        /// Calls through base explicitly, so the call reaches the inherited method instead of
        /// recursing into this one.
        /// </summary>
        public int ReadEPC(out byte[] Epc)
        {
            return base.ReadEPC(out Epc);
        }

        public int ProtectPage(byte PageNumber, byte ProtectionStatus)
        {
            return base.ProtectPage(PageNumber, ProtectionStatus);
        }

        public int LockPageProtectionCondition(byte PageNumber)
        {
            return base.LockPageProtectionCondition(PageNumber);
        }

		public int PasswordProtection(byte passwordParameter)
		{
			return base.PasswordProtection(passwordParameter);
		}

        public int GetNxpSystemInformation(out byte pointer, out byte cond, out byte lockBits, 
			out int featureFlags)
		{
			return base.GetNxpSystemInformation(out pointer, out cond, out lockBits, out featureFlags);
		}

		public int ReadSignature(out byte[] signature)
		{
			return base.ReadSignature(out signature);
		}
        #endregion
    }
}

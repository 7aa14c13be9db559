using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents a tag handler class for ISO15693 NXP ICODE SLIX.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX : NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iscReader">Reference to an instance of the class <see cref="NortavioIscReader" />.</param>
        /// <param name="tabItem">Reference to an instance of the class <see cref="NortavioIsoTableItem" />.</param>
        public NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 0xE0040110, tabItem)
        {
            // The handler type is 0xE0040110.
            tagName = "ISO 15693 : NXP I-Code SLIX";
        }

        /// <summary>
        /// Constructor for internal use.
        /// </summary>
        /// <param name="iscReader">Reference to an instance of the class <see cref="NortavioIscReader" />.</param>
        /// <param name="tagHandlerType">Handler type of a derived class.</param>
        /// <param name="tabItem">Reference to an instance of the class <see cref="NortavioIsoTableItem" />.</param>
        internal NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX(NortavioIscReader iscReader,
                                                           uint tagHandlerType,
                                                           NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : NXP I-Code SLIX";
        }

        /// <summary>
        /// Enables EAS protection by password.
        /// </summary>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int PasswordProtectEAS()
        {
            // The base members are protected; each new public member exposes one command for SLIX
            // without overriding it.
            return base.PasswordProtectEAS();
        }

        /// <summary>
        /// Enables AFI protection by password.
        /// </summary>
        // <returns>0 if successful, or an error code otherwise.</returns>
        public new int PasswordProtectAFI()
        {
            return base.PasswordProtectAFI();
        }

        /// <summary>
        /// Requests a 16 bit random number from the tag. 
        /// </summary>
        /// <param name="RandomNo">Buffer for receiving the random number.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int GetRandomNumber(out byte[] RandomNo)
        {
            return base.GetRandomNumber(out RandomNo);
        }

        /// <summary>
        /// Stores the password in the tag. 
        /// </summary>
        /// <param name="PasswordIdentifier">Password identifier.</param>
        /// <param name="Password">A four-character string that will be used as password</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int SetPassword(byte PasswordIdentifier, string Password)
        {
            // The password is stored but not yet active; WritePassword with the same identifier
            // activates it.
            return base.SetPassword(PasswordIdentifier, Password);
        }

        /// <summary>
        /// Enables the new read/inventory password in the tag. 
        /// </summary>
        /// <param name="PasswordIdentifier">Password identifier.</param>
        /// <param name="Password">A four-character string that will be used as password</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int WritePassword(byte PasswordIdentifier, string Password)
        {
            return base.WritePassword(PasswordIdentifier, Password);
        }

        /// <summary>
        /// Locks the currently active read/inventory password indicated by the bit "PASSWORD identifier". 
        /// </summary>
        /// <param name="PasswordIdentifier">Password identifier.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int LockPassword(byte PasswordIdentifier)
        {
            // LockPassword locks the password that is currently active, so it belongs after
            // WritePassword.
            return base.LockPassword(PasswordIdentifier);
        }
    } // class NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX 
} // namespace LORNEBEX.TagHandler

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents a tag handler class for ISO15693 NXP ICODE SLI-L.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_L : NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iscReader">Reference to an instance of the class <see cref="NortavioIscReader" />.</param>
        /// <param name="tabItem">Reference to an instance of the class <see cref="NortavioIsoTableItem" />.</param>
        public NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_L(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 0xE0040300, tabItem)
        {
            // The handler type is 0xE0040300; SLIX-L passes 0xE0040310 through the internal
            // constructor.
            tagName = "ISO 15693 : NXP I-Code SLI-L";
        }

        /// <summary>
        /// Constructor for internal use.
        /// </summary>
        /// <param name="iscReader">Reference to an instance of the class <see cref="NortavioIscReader" />.</param>
        /// <param name="tagHandlerType">Handler type of a derived class.</param>
        /// <param name="tabItem">Reference to an instance of the class <see cref="NortavioIsoTableItem" />.</param>
        internal NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_L(NortavioIscReader iscReader,
                                                            uint tagHandlerType, 
                                                            NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : NXP I-Code SLI-L";
        }

        /// <summary>
        /// Enables EAS protection by password.
        /// </summary>
        // <returns>0 if successful, or an error code otherwise.</returns>
        public new int PasswordProtectEAS()
        {
            return base.PasswordProtectEAS();
        }

        //<summary>
        //Protect EAS_ID against any tampering.
        //</summary>
        //<param name="EASID">Eight-character string containing the EAS ID.</param>
        //<returns>0 if successful, or an error code otherwise.</returns>
        public new int WriteEASID(string EASID)
        {
            return base.WriteEASID(EASID);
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
            return base.LockPassword(PasswordIdentifier);
        }

        /// <summary>
        /// Permanently disables the requested tag.
        /// </summary>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public int DestroySLI_L()
        {
            // This is a new name rather than a new member, so on this type DestroySLI stays
            // protected and DestroySLI_L is the public entry; it permanently disables the tag.
            return base.DestroySLI();
        }

        /// <summary>
        /// Enables the requested tag's privacy mode.
        /// </summary>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int EnablePrivacy()
        {
            // This enables privacy mode with command byte 0xBA, addressed the same way as the
            // other commands.
            return base.EnablePrivacy();
        }
    } // class NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_L 
} // namespace LORNEBEX.TagHandler

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents a tag handler class for ISO15693 NXP ICODE SLIX-L.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_L : NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_L
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iscReader">Reference to an instance of the class <see cref="NortavioIscReader" />.</param>
        /// <param name="tabItem">Reference to an instance of the class <see cref="NortavioIsoTableItem" />.</param>
        public NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_L(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 0xE0040310, tabItem)
        {
            // The handler type is 0xE0040310, derived through
            // NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_L.
            tagName = "ISO 15693 : NXP I-Code SLIX-L";
        }

        /// <summary>
        /// Constructor for internal use.
        /// </summary>
        /// <param name="iscReader">Reference to an instance of the class <see cref="NortavioIscReader" />.</param>
        /// <param name="tagHandlerType">Handler type of a derived class.</param>
        /// <param name="tabItem">Reference to an instance of the class <see cref="NortavioIsoTableItem" />.</param>
        internal NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_L(NortavioIscReader iscReader, 
                                                             uint tagHandlerType, 
                                                             NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : NXP I-Code SLIX-L";
        }

        /// <summary>
        /// Enables AFI protection by password.
        /// </summary>
        // <returns>0 if successful, or an error code otherwise.</returns>
        public new int PasswordProtectAFI()
        {
            // This sends the same 0xA6 command as PasswordProtectEAS, marked as AFI by the 0x10 in
            // the first request byte.
            return base.PasswordProtectAFI();
        }
    } // class NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_L 
} // namespace LORNEBEX.TagHandler

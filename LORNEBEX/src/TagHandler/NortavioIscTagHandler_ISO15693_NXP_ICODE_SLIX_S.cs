namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents a tag handler class for ISO15693 NXP ICODE SLIX-S.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_S : NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iscReader">Reference to an instance of the class <see cref="NortavioIscReader" />.</param>
        /// <param name="tabItem">Reference to an instance of the class <see cref="NortavioIsoTableItem" />.</param>
        public NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_S(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 0xE0040210, tabItem)
        {
            // The handler type is 0xE0040210; the base class
            // NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S is not among these files.
            tagName = "ISO 15693 : NXP I-Code SLIX-S";
        }

        /// <summary>
        /// Constructor for internal use.
        /// </summary>
        /// <param name="iscReader">Reference to an instance of the class <see cref="NortavioIscReader" />.</param>
        /// <param name="tagHandlerType">Handler type of a derived class.</param>
        /// <param name="tabItem">Reference to an instance of the class <see cref="NortavioIsoTableItem" />.</param>
        internal NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_S(NortavioIscReader iscReader,
                                                             uint tagHandlerType,
                                                             NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : NXP I-Code SLIX-S";
        }

        /// <summary>
        /// Enables AFI protection by password.
        /// </summary>
        // <returns>0 if successful, or an error code otherwise.</returns>
        public new int PasswordProtectAFI()
        {
            // The call resolves to the nearest base member named PasswordProtectAFI, which may be
            // a new member declared on NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S.
            return base.PasswordProtectAFI();
        }
    } // class NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_S 
} // namespace LORNEBEX.TagHandler

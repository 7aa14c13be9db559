namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents the ISO 14443-4 MIFARE DESFire handler. Its commands are carried out by impl_C1
    /// (reader command 0xC1 and APDUs) and impl_C3 (reader command
    /// NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE).
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire : NortavioIscTagHandler_ISO14443_4
    {
        internal NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_Impl impl_C1;
        internal NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_Impl_C3 impl_C3;

        /// <summary>The card's commands with the keys in the reader (reader command 0xC1 and APDUs).</summary>
        public readonly NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_SoftCrypto SoftCrypto;
        /// <summary>The card's commands with the keys in a SAM of the reader.</summary>
        public readonly NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_SamCrypto SamCrypto;

        /// <summary>
        /// Handler type 51.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 51, tabItem)
        {
            tagName = "ISO 14443-4 Type A : MIFARE DESFire";
            impl_C1 = new NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_Impl(this);
            impl_C3 = new NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_Impl_C3(this);
            SoftCrypto = new NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_SoftCrypto(this);
            SamCrypto = new NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_SamCrypto(this);
        }
    }
}

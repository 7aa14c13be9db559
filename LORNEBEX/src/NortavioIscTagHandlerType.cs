/*
 * Gives the ISO 14443 tag handler types as a uint enum whose members take their values from the
 * TYPE_* constants of NortavioIscTagHandler. Each member and its constant therefore always hold
 * the same number, and either can be cast to the other without a lookup.
 */
namespace LORNEBEX
{
    /// <summary>
    /// Tag handler types of the ISO 14443 handlers chosen by NortavioIscReader.TagSelect (the
    /// TYPE_* values of NortavioIscTagHandler).
    /// </summary>
    public enum NortavioIscTagHandlerType : uint
    {
        /// <summary>
        /// A member is only an alias of its constant, so a new handler type needs its TYPE_*
        /// constant before it can get a member here.
        /// </summary>
        NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3                    = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3,
        NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3_INFINEON_MY_D      = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3_INFINEON_MY_D,
        NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3_INFINEON_MY_D_MOVE = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3_INFINEON_MY_D_MOVE,
        NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3_MIFARE_CLASSIC     = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_CLASSIC,
        NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3_MIFARE_ULTRALIGHT  = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_ULTRALIGHT,
        NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3_MIFARE_PLUS_SL2    = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_PLUS_SL2,
        NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4                    = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_4,
        NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4_MIFARE_DESFIRE     = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_DESFIRE,
        NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4_MIFARE_PLUS_SL3    = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_PLUS_SL3
    }
}

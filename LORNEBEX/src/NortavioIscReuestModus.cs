namespace LORNEBEX
{
    /// <summary>
    /// Address mode of the ISO 15693 requests (see NortavioIscReaderConst.ISO_MODE_*).
    /// ISOExtendedMode is addressed mode with the UID length byte before the UID.
    /// </summary>
    public enum NortavioIscReuestModus : byte
    {
        ISODefinedModeNonaddressed = NortavioIscReaderConst.ISO_MODE_NONADR,
        ISODefinedModeAddressed    = NortavioIscReaderConst.ISO_MODE_ADR,
        ISODefinedModeSelected     = NortavioIscReaderConst.ISO_MODE_SEL,
        ISOExtendedMode            = NortavioIscReaderConst.ISO_MODE_ADR | NortavioIscReaderConst.ISO_MODE_UID_LF
    }
}

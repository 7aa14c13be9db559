namespace LORNEBEX
{
    /// <summary>
    /// Data IDs of the ISO table, combined with EventMessages.NORTAVIO_TABLE_EVENT.
    /// </summary>
    public enum TAB_ISO : long
    {
        TAB_ISO_UID        = NortavioIscReaderConst.DATA_SNR,
        EVENT_TAG_SELECTED = NortavioIscReaderConst.DATA_IS_SELECTED
    }
}

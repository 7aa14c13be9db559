namespace LORNEBEX
{
    /// <summary>
    /// Third argument of NortavioIscReader.GetData(address, length, memID) for the card
    /// information: the temporary memory (Nortavio.TMPDATA_MEM).
    /// </summary>
    public enum LEN_ISO
    {
        LEN_ISO_SAK_ATQ_UID   = Nortavio.TMPDATA_MEM,
        LEN_ISO_TR_PROTOCOL1  = Nortavio.TMPDATA_MEM,
        LEN_ISO_TAG_HB_FAMILY = Nortavio.TMPDATA_MEM
    }
}

namespace LORNEBEX
{
    /// <summary>
    /// Second argument of NortavioIscReader.GetData(address, length, memID) for the card
    /// information: the number of bytes read. BR_ISO_SAK_ATQ_UID covers ATQ (2), SAK, T0, TB
    /// attribute and the historical bytes up to index 15.
    /// </summary>
    public enum BR_ISO
    {
        BR_ISO_SAK_ATQ_UID   = 16,
        BR_ISO_TR_PROTOCOL1  = 1,
        BR_ISO_TAG_HB_FAMILY = 1
    }
}

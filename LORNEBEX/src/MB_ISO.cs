namespace LORNEBEX
{
    /// <summary>
    /// First argument of NortavioIscReader.GetData(address, length, memID) for the card
    /// information of a selected ISO 14443 card: its address in the temporary memory (block 64).
    /// Used together with BR_ISO (length) and LEN_ISO (memory).
    /// </summary>
    public enum MB_ISO
    {
        MB_eva_tags   = 2048,
        MB_evaformat2 = 2048,
        MB_evaformat3 = 2048
    }
}

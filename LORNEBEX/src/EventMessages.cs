namespace LORNEBEX
{
    /// <summary>
    /// Flags combined with a TAB_ISO data ID.
    /// </summary>
    public enum EventMessages : long
    {
        NORTAVIO_TABLE_EVENT = 0
    }
}

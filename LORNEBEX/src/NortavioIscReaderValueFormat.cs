namespace LORNEBEX
{
    /// <summary>
    /// Data format argument of the FEISC functions. ForTable gives the same raw bytes as the
    /// format 0 that the other callers pass.
    /// </summary>
    public enum NortavioIscReaderValueFormat
    {
        ForTable = 0
    }
}

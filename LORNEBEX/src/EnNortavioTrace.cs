namespace LORNEBEX
{
    /// <summary>
    /// Trace levels of the logger.
    /// </summary>
    public enum EnNortavioTrace
    {
        FTR_ERROR = 0x04
    }
}

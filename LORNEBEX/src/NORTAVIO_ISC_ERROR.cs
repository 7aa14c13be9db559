namespace LORNEBEX
{
    /// <summary>
    /// Result code of the ISO 14443 tag handler commands.
    /// </summary>
    public struct NORTAVIO_ISC_ERROR
    {
        public const int NORTAVIO_ISC_NO_ERROR = Nortavio.OK;
    }
}

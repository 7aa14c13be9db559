namespace LORNEBEX
{
    /// <summary>
    /// Result code of the command queue, APDU and people counter callbacks.
    /// </summary>
    public struct NORTAVIO_ERRORCODE
    {
        public const int NORTAVIO_OK = Nortavio.OK;
    }
}

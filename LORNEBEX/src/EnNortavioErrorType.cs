namespace LORNEBEX
{
    /// <summary>
    /// Error codes raised by NortavioIscReader.GetTableItem.
    /// </summary>
    public enum EnNortavioErrorType
    {
        NORTAVIO_ERROR_STACK = Nortavio.ERROR_UNKNOWN_TABLE_ID
    }
}

namespace LORNEBEX
{
    /// <summary>
    /// Table IDs of the reader (see NortavioIscReaderConst.BRM_TABLE and ISO_TABLE).
    /// </summary>
    public enum NORTAVIO_TFTable
    {
        NORTAVIO_BRM_TABLE       = NortavioIscReaderConst.BRM_TABLE,
        NORTAVIO_ISO_MULTI_TABLE = NortavioIscReaderConst.ISO_TABLE
    }
}

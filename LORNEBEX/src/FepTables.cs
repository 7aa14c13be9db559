namespace LORNEBEX
{
    /// <summary>
    /// Table IDs of the reader (see NortavioIscReaderConst.ISO_TABLE).
    /// </summary>
    public enum FepTables
    {
        MAT_ISO_14443 = NortavioIscReaderConst.ISO_TABLE
    }
}

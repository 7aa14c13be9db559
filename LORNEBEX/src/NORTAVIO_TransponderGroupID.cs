namespace LORNEBEX
{
    /// <summary>
    /// Transponder types whose ISO/BRM table entries carry extra fields (see
    /// NortavioIscReader.GetTableItem); the values are the TR_TYPE_* of NortavioIscReaderConst.
    /// </summary>
    public enum NORTAVIO_TransponderGroupID
    {
        GROUP_ISO15693      = NortavioIscReaderConst.TR_TYPE_ISO15693,
        GROUP_ISO14443A     = NortavioIscReaderConst.TR_TYPE_ISO14443A,
        GROUP_ISO14443B     = NortavioIscReaderConst.TR_TYPE_ISO14443B,
        GROUP_ISO14443B2    = NortavioIscReaderConst.TR_TYPE_STM_SR176,
        GROUP_ISO14443B3    = NortavioIscReaderConst.TR_TYPE_STM_SRIxx,
        GROUP_ISO14443A_MIM = NortavioIscReaderConst.TR_TYPE_INNOVATRON,
        GROUP_ATMEL_CRYPTO  = NortavioIscReaderConst.TR_TYPE_ASK_CTx,
        GROUP_EPC1_G2       = NortavioIscReaderConst.TR_TYPE_EPC_CLASS1_GEN2,
        GROUP_ISO18000_6C   = NortavioIscReaderConst.TR_TYPE_EPC_CLASS1_GEN2
    }
}

using System;

namespace LORNEBEX
{
    /// <summary>
    /// Transponder types of the ISO table (transponderType of NortavioIsoTableItem), as the
    /// TR_TYPE_* values of NortavioIscReaderConst.
    /// </summary>
    public struct NortavioIscCoreConst
    {
        public const Byte CFG_TABLE_ISO_TYPE_ISO15693              = 0x03;
        public const Byte CFG_TABLE_ISO_TYPE_ISO14443A             = 0x04;
        public const Byte CFG_TABLE_ISO_TYPE_INNOVISION_JEWEL      = 0x08;
        public const Byte CFG_TABLE_ISO_TYPE_ISO18000_3_MODE_3     = 0x09;
        public const Byte CFG_TABLE_ISO_TYPE_ISO14443A_STM_SR176   = 0x0A;
        public const Byte CFG_TABLE_ISO_TYPE_ISO14443A_STM_SRIXXX  = 0x0B;
        public const Byte CFG_TABLE_ISO_TYPE_INNOVATRON            = 0x10;
        public const Byte CFG_TABLE_ISO_TYPE_ISO14443A_ASK_CTX     = 0x11;
        public const Byte CFG_TABLE_ISO_TYPE_EPC_CLASS1_GEN2       = 0x84;
    }
}

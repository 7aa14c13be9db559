/*
 * Gives the transponder type codes of NortavioIscReaderConst the names used by the ISO table, so
 * each value equals the TR_TYPE_* constant it is assigned from. Both sides are const, so C# copies
 * the value into calling code when it is compiled.
 */
using System;

namespace LORNEBEX
{
    /// <summary>
    /// Transponder types of the ISO table (transponderType of NortavioIsoTableItem), as the
    /// TR_TYPE_* values of NortavioIscReaderConst.
    /// </summary>
    public struct NortavioIscCoreConst
    {
        public const Byte CFG_TABLE_ISO_TYPE_ISO15693              = NortavioIscReaderConst.TR_TYPE_ISO15693;
        public const Byte CFG_TABLE_ISO_TYPE_ISO14443A             = NortavioIscReaderConst.TR_TYPE_ISO14443A;
        /// <summary>
        /// The names here do not always match their source: INNOVISION_JEWEL takes TR_TYPE_JEWEL,
        /// and ISO18000_3_MODE_3 takes TR_TYPE_ISO18000_3M3.
        /// </summary>
        public const Byte CFG_TABLE_ISO_TYPE_INNOVISION_JEWEL      = NortavioIscReaderConst.TR_TYPE_JEWEL;
        public const Byte CFG_TABLE_ISO_TYPE_ISO18000_3_MODE_3     = NortavioIscReaderConst.TR_TYPE_ISO18000_3M3;
        public const Byte CFG_TABLE_ISO_TYPE_ISO14443A_STM_SR176   = NortavioIscReaderConst.TR_TYPE_STM_SR176;
        public const Byte CFG_TABLE_ISO_TYPE_ISO14443A_STM_SRIXXX  = NortavioIscReaderConst.TR_TYPE_STM_SRIxx;
        public const Byte CFG_TABLE_ISO_TYPE_INNOVATRON            = NortavioIscReaderConst.TR_TYPE_INNOVATRON;
        public const Byte CFG_TABLE_ISO_TYPE_ISO14443A_ASK_CTX     = NortavioIscReaderConst.TR_TYPE_ASK_CTx;
        public const Byte CFG_TABLE_ISO_TYPE_EPC_CLASS1_GEN2       = NortavioIscReaderConst.TR_TYPE_EPC_CLASS1_GEN2;
    }
}

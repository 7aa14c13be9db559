/*
 * Holds, as byte constants, the reader-level command code together with the card-level command
 * bytes that go under it as sub-commands. The struct has no fields or methods, so it only groups
 * constants. C# copies const values into calling code at compile time, so a changed value here
 * reaches callers only when they are rebuilt.
 */
namespace LORNEBEX
{
    /// <summary>
    /// Reader command for DESFire cards (NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE) and
    /// its sub-commands (CmdByte_*), which are the DESFire native command codes.
    /// </summary>
    public struct NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD
    {
        /// <summary>
        /// This is the only reader-level code here. Every CmdByte_* value sits under it as a card
        /// command.
        /// </summary>
        public const byte NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE = 0xC3;

        /// <summary>
        /// Authenticate, ChangeKeySettings, ChangeKey, SetConfiguration, ChangeFileSettings and the
        /// data, value and record commands have no counterpart in NortavioIscMifareDESFireCommands.
        /// Every command the two lists share has the same byte value in both.
        /// </summary>
        public const byte CmdByte_Authenticate           = 0x0A;
        public const byte CmdByte_ChangeKeySettings      = 0x54;
        public const byte CmdByte_GetKeySettings         = 0x45;
        public const byte CmdByte_ChangeKey              = 0xC4;
        public const byte CmdByte_GetKeyVersion          = 0x64;
        public const byte CmdByte_CreateApplication      = 0xCA;
        public const byte CmdByte_DeleteApplication      = 0xDA;
        public const byte CmdByte_GetApplicationIDs      = 0x6A;
        /// <summary>
        /// It is named FreeMemory here and CMD_GetFreeMemory in the enum, and both are 0x6E.
        /// </summary>
        public const byte CmdByte_FreeMemory             = 0x6E;
        public const byte CmdByte_GetDFNames             = 0x6D;
        public const byte CmdByte_SelectApplication      = 0x5A;
        public const byte CmdByte_FormatPICC             = 0xFC;
        public const byte CmdByte_GetVersion             = 0x60;
        public const byte CmdByte_GetCardUID             = 0x51;
        public const byte CmdByte_SetConfiguration       = 0x5C;
        public const byte CmdByte_ChangeFileSettings     = 0x5F;
        public const byte CmdByte_GetFileIDs             = 0x6F;
        public const byte CmdByte_GetISOFileIDs          = 0x61;
        public const byte CmdByte_GetFileSettings        = 0xF5;
        public const byte CmdByte_CreateStdDataFile      = 0xCD;
        public const byte CmdByte_CreateBackupDataFile   = 0xCB;
        public const byte CmdByte_CreateValueFile        = 0xCC;
        public const byte CmdByte_CreateLinearRecordFile = 0xC1;
        public const byte CmdByte_CreateCyclicRecordFile = 0xC0;
        public const byte CmdByte_DeleteFile             = 0xDF;
        public const byte CmdByte_ReadStandardData       = 0xBD;
        public const byte CmdByte_WriteStandardData      = 0x3D;
        public const byte CmdByte_GetValue               = 0x6C;
        public const byte CmdByte_Credit                 = 0x0C;
        public const byte CmdByte_Debit                  = 0xDC;
        public const byte CmdByte_LimitedCredit          = 0x1C;
        public const byte CmdByte_WriteRecord            = 0x3B;
        public const byte CmdByte_ReadRecords            = 0xBB;
        public const byte CmdByte_ClearRecordFile        = 0xEB;
        public const byte CmdByte_CommitTransaction      = 0xC7;
        public const byte CmdByte_AbortTransaction       = 0xA7;
    }
}

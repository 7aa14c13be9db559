/*
 * Lists card command codes as a byte enum, so each member converts to a single byte without loss.
 * Every value equals the CmdByte_* constant of the same command in
 * NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD. The enum covers only a subset of them and has no
 * authentication, key change or data access commands.
 */
namespace LORNEBEX
{
    /// <summary>
    /// DESFire native command codes, sent as the first APDU byte.
    /// </summary>
    public enum NortavioIscMifareDESFireCommands : byte
    {
        CMD_GetKeySettings         = 0x45,
        CMD_GetKeyVersion          = 0x64,
        CMD_CreateApplication      = 0xCA,
        CMD_DeleteApplication      = 0xDA,
        CMD_GetApplicationIDs      = 0x6A,
        CMD_GetFreeMemory          = 0x6E,
        CMD_GetDFNames             = 0x6D,
        CMD_SelectApplication      = 0x5A,
        CMD_FormatPICC             = 0xFC,
        CMD_GetVersion             = 0x60,
        CMD_GetCardUID             = 0x51,
        CMD_GetFileIDs             = 0x6F,
        CMD_GetFileSettings        = 0xF5,
        CMD_CreateStdDataFile      = 0xCD,
        CMD_CreateBackupDataFile   = 0xCB,
        CMD_CreateValueFile        = 0xCC,
        CMD_CreateLinearRecordFile = 0xC1,
        CMD_CreateCyclicRecordFile = 0xC0,
        CMD_DeleteFile             = 0xDF,
        CMD_GetISOFileIDs          = 0x61,
        CMD_CommitTransaction      = 0xC7,
        CMD_AbortTransaction       = 0xA7
    }
}

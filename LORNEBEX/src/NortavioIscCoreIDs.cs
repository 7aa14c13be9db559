namespace LORNEBEX
{
    /// <summary>
    /// Sub-commands of the reader's DESFire command 0xC1 (block "03 10 41"); each is the DESFire
    /// native code of the command in its name.
    /// </summary>
    public enum NortavioIscCoreIDs : byte
    {
        CMD_T_ISO14443_4_MIFARE_DESFIRE_AUTHENTICATE          = 0x0A,
        CMD_T_ISO14443_4_MIFARE_DESFIRE_CHANGE_KEY_SETTINGS   = 0x54,
        CMD_T_ISO14443_4_MIFARE_DESFIRE_CHANGE_KEY            = 0xC4,
        CMD_T_ISO14443_4_MIFARE_DESFIRE_CHANGE_FILE_SETTINGS  = 0x5F,
        CMD_T_ISO14443_4_MIFARE_DESFIRE_READ_STANDARD_DATA    = 0xBD,
        CMD_T_ISO14443_4_MIFARE_DESFIRE_WRITE_STANDARD_DATA   = 0x3D,
        CMD_T_ISO14443_4_MIFARE_DESFIRE_GET_VALUE             = 0x6C,
        CMD_T_ISO14443_4_MIFARE_DESFIRE_CREDIT                = 0x0C,
        CMD_T_ISO14443_4_MIFARE_DESFIRE_DEBIT                 = 0xDC,
        CMD_T_ISO14443_4_MIFARE_DESFIRE_LIMITED_CREDIT        = 0x1C,
        CMD_T_ISO14443_4_MIFARE_DESFIRE_WRITE_RECORD          = 0x3B,
        CMD_T_ISO14443_4_MIFARE_DESFIRE_READ_RECORDS          = 0xBB,
        CMD_T_ISO14443_4_MIFARE_DESFIRE_CLEAR_RECORD_FILE     = 0xEB
    }
}

namespace LORNEBEX
{
    /// <summary>
    /// Operation modes of the DESFire commands sent with NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE.
    /// </summary>
    public struct NORTAVIO_ISC_MIFARE_DESFIRE_CONST
    {
        public const byte NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE = 0;
        public const byte NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE    = 1;
    }
}

using System;

using LORNEBEX;

namespace LORNEBEX
{
    //=============================================================================
    // Internal constants
    //-----------------------------------------------------------------------------
    /// <summary>
    /// Defines datatypes and memory bank sizes for interface commands of ISC read/write devices.
    /// </summary>    
    public struct NortavioIscReaderConst
    {
        //-----------------------------------------------------------------------------
        /// <summary>Write back memory.</summary>
        public const int MAX_RFC_EEDATA_MEM  = 4096;

        /// <summary>Write back memory.</summary>
        public const int MAX_RFC_RAMDATA_MEM = 4096;

        /// <summary>Write back memory.</summary>
        public const int MAX_ACC_EEDATA_MEM  = 8192;

        /// <summary>Write back memory.</summary>
        public const int MAX_ACC_RAMDATA_MEM = 8192;

        /// <summary>Internal temporary memory.</summary>
        public const int MAX_TMPDATA_MEM     = 5120;

        /// <summary>Maximum UID/EPC length.</summary>
        public const int NORTAVIO_ISC_MAX_UID_LENGTH     = 96;


        //-----------------------------------------------------------------------------
        /// <summary>BRM table.</summary>
        public const int BRM_TABLE = 1;

        /// <summary>ISO table.</summary>
        public const int ISO_TABLE = 2;

        /// <summary>Cadenza table.</summary>
        public const int CAD_TABLE = 3;


        //-----------------------------------------------------------------------------
        //-----------------------------------------------------------------------------

        /// <summary>Data type for transponder type.</summary>
        public const Int64 DATA_TRTYPE                        = 0x08000001; // ===DEPRECATED===

        /// <summary>Data type for serial numbers.</summary>
        public const Int64 DATA_SNR                           = 0x08000002; // ===DEPRECATED===

        /// <summary>Data type for SNR size.</summary>
        public const Int64 DATA_SNR_LEN                       = 0x08000003; // ===DEPRECATED===

        /// <summary>Data type for EPC.</summary>
        public const Int64 DATA_EPC                           = 0x08000004; // ===DEPRECATED===

        /// <summary>Data type for GID header value.</summary>
        public const Int64 DATA_EPC_HEADER                    = 0x08000005; // ===DEPRECATED===

        /// <summary>Data type for GID domain name manager value.</summary>
        public const Int64 DATA_EPC_DOMAIN                    = 0x08000006; // ===DEPRECATED===

        /// <summary>Data type for GID object class value.</summary>
        public const Int64 DATA_EPC_OBJECT                    = 0x08000007; // ===DEPRECATED===

        /// <summary>Data type for serial number of the GID object class value.</summary>
        public const Int64 DATA_EPC_SNR                       = 0x08000008; // ===DEPRECATED===

        /// <summary>Data type for EPC type.</summary>
        public const Int64 DATA_EPC_TYPE                      = 0x0800000A; // ===DEPRECATED===

        /// <summary>Data type for application family identifier.</summary>
        public const Int64 DATA_AFI                           = 0x0800000B; // ===DEPRECATED===

        /// <summary>Data type for data store family identifier.</summary>
        public const Int64 DATA_DSFID                         = 0x0800000C; // ===DEPRECATED===

        /// <summary>Data type for memory size .</summary>
        public const Int64 DATA_MEM_SIZE                      = 0x0800000D; // ===DEPRECATED===

        /// <summary>Data type for reference byte.</summary>
        public const Int64 DATA_IC_REF                        = 0x0800000E; // ===DEPRECATED===

        /// <summary>Data type for transponder informations.</summary>
        public const Int64 DATA_TRINFO                        = 0x0800000F; // ===DEPRECATED===

        /// <summary>Data type for optional transponder informations.</summary>
        public const Int64 DATA_OPTINFO                       = 0x08000010; // ===DEPRECATED===

        /// <summary>Data type for frame size integer code.</summary>
        public const Int64 DATA_FSCI                          = 0x08000011; // ===DEPRECATED===

        /// <summary>Data type for frame waiting time integer code.</summary>
        public const Int64 DATA_FWI                           = 0x08000012; // ===DEPRECATED===

        /// <summary>Data type for divisor send integer value of selected ISO/IEC 14443-4 card.</summary>
        public const Int64 DATA_DSI                           = 0x08000013; // ===DEPRECATED===

        /// <summary>Data type for divisor receive integer value of selected ISO/IEC 14443-4 card.</summary>
        public const Int64 DATA_DRI                           = 0x08000014; // ===DEPRECATED===

        /// <summary>Data type for node address.</summary>
        public const Int64 DATA_NAD                           = 0x08000015; // ===DEPRECATED===

        /// <summary>Data type for card identifier.</summary>
        public const Int64 DATA_CID                           = 0x08000016; // ===DEPRECATED===

        /// <summary>Data type for protocol type and ISO/IEC 14443-4 informations.</summary>
        public const Int64 DATA_PROTOINFO                     = 0x08000017; // ===DEPRECATED===

        /// <summary>Data type for EPCglobal Class 1 Gen 2 protocol control bits.</summary>
        public const Int64 DATA_EPC_CL1_GEN2_PC               = 0x08000018; // ===DEPRECATED===

        /// <summary>Data type for memory size length in bytes.</summary>
        public const Int64 DATA_MEM_SIZE_LEN                  = 0x08000019; // ===DEPRECATED===

        /// <summary>Data type for transponder chip id.</summary>
        public const Int64 DATA_CHIP_ID                       = 0x08000020; // ===DEPRECATED===


        /// <summary>Data type for transponder receive data block.</summary>
        public const Int64 DATA_RxDB                          = 0x04000001; // ===DEPRECATED===

        /// <summary>Data type for transponder transmit data block.</summary>
        public const Int64 DATA_TxDB                          = 0x04000002; // ===DEPRECATED===

        /// <summary>Data type for transponder security status byte.</summary>
        public const Int64 DATA_SEC_STATUS                    = 0x04000003; // ===DEPRECATED===

        /// <summary>Data type for block size expressed in bytes. Does not in internal use.</summary>
        public const Int64 DATA_BLOCK_SIZE                    = 0x04000004; // ===DEPRECATED===

        /// <summary>Data type for value data blocks.</summary>
        public const Int64 DATA_VALUE                         = 0x04000005; // ===DEPRECATED===

        /// <summary>Data type for non-encrypted transponder receive data block.</summary>
        public const Int64 NORTAVIO_ISC_DATA_RxDB_PLAIN           = 0x04000006;

        /// <summary>Data type for non-encrypted transponder transmit data block.</summary>
        public const Int64 NORTAVIO_ISC_DATA_TxDB_PLAIN           = 0x04000007;

        /// <summary>Data type for number of connected antennas.</summary>
        public const Int64 DATA_ANT_COUNT                     = 0x04000008;

        /// <summary>Data type for status of all antennas.</summary>
        public const Int64 DATA_ANT_STATUS                    = 0x04000009;

        /// <summary>Data type for RSSI values of all antennas.</summary>
        public const Int64 DATA_ANT_RSSI                      = 0x0400000A;

        /// <summary>Data type for access control byte.</summary>
        public const Int64 DATA_RxCB                          = 0x02000001; // ===DEPRECATED===

        /// <summary>Data type for access control byte.</summary>
        public const Int64 DATA_TxCB                          = 0x02000002; // ===DEPRECATED===

        /// <summary>Data type for timer interval.</summary>
        public const Int64 DATA_TIMER                         = 0x01000001; // ===DEPRECATED===

        /// <summary>Data type for physical address of a reading/writing device.</summary>
        public const Int64 DATA_DB_ADR                        = 0x01000002; // ===DEPRECATED===

        /// <summary>Data type for number of data bytes.</summary>
        public const Int64 DATA_DBN                           = 0x01000003; // ===DEPRECATED===

        /// <summary>Data type for number of antennas at a time in inventory mode.</summary>
        public const Int64 DATA_ANT_NR                        = 0x01000004; // ===DEPRECATED===

        /// <summary>Data type for date and time.</summary>
        public const Int64 DATA_DATE                          = 0x01000005; // ===DEPRECATED===

        /// <summary>Data type for inputs of a ISC read/write device.</summary>
        public const Int64 DATA_INPUT                         = 0x01000006; // ===DEPRECATED===

        /// <summary>Data type for general status of a ISC read/write device.</summary>
        public const Int64 DATA_STATE                         = 0x01000007; // ===DEPRECATED===

        /// <summary>Data type for MAC address.</summary>
        public const Int64 DATA_MAC_ADR                       = 0x01000008; // ===DEPRECATED===


        /// <summary>Data type for query<see cref="IscIso15693Reader.HasDataBlockSize"/>.</summary>
        public const Int64 DATA_IS_BLOCK_SIZE_SET             = 0x80000001L; // ===DEPRECATED===

        /// <summary>Data type for query <see cref="IscMifareReader.Selected"/>.</summary>
        public const Int64 DATA_IS_SELECTED                   = 0x80000002L; // ===DEPRECATED===

        /// <summary>Data type for query <see cref="IscDeviceReader.Snr"/>.</summary>
        public const Int64 DATA_IS_SNR                        = 0x80000003L; // ===DEPRECATED===

        /// <summary>Data type for query <see cref="IscMifareReader.EpcCorrect"/>.</summary>
        public const Int64 DATA_IS_EPC                        = 0x80000004L; // ===DEPRECATED===

        /// <summary>Data type for query <see cref="IscSrixReader.AfiCorrect"/>.</summary>
        public const Int64 DATA_IS_AFI                        = 0x80000005L; // ===DEPRECATED===

        /// <summary>Data type for query <see cref="IscSrixReader.DsfidCorrect"/>.</summary>
        public const Int64 DATA_IS_DSFID                      = 0x80000006L; // ===DEPRECATED===

        /// <summary>Data type for query <see cref="IscMifareReader.ProtocolInfoCorrect"/>.</summary>
        public const Int64 DATA_IS_TRINFO                     = 0x80000007L; // ===DEPRECATED===

        /// <summary>Data type for query.</summary>
        public const Int64 DATA_IS_SYSINFO                    = 0x80000008L; // ===DEPRECATED===

        /// <summary>Data type for query.</summary>
        public const Int64 DATA_IS_DB                         = 0x80000009L; // ===DEPRECATED===

        /// <summary>Data type for query.</summary>
        public const Int64 DATA_IS_TIMER                      = 0x8000000AL; // ===DEPRECATED===

        /// <summary>Data type for query.</summary>
        public const Int64 DATA_IS_ANT_NR                     = 0x8000000BL; // ===DEPRECATED===

        /// <summary>Data type for query.</summary>
        public const Int64 DATA_IS_DATE                       = 0x8000000CL; // ===DEPRECATED===

        /// <summary>Data type for query.</summary>
        public const Int64 DATA_IS_ISO14443_4_INFO            = 0x8000000DL; // ===DEPRECATED===

        /// <summary>Data type for query.</summary>
        public const Int64 DATA_IS_INPUT                      = 0x8000000EL; // ===DEPRECATED===

        /// <summary>Data type for query.</summary>
        public const Int64 DATA_IS_RSSI                       = 0x8000000FL; // ===DEPRECATED===

        /// <summary>Data type for query.</summary>
        public const Int64 DATA_IS_MAC_ADR                    = 0x80000010L; // ===DEPRECATED===


        /// <summary>Data type doing interface command over all value.</summary>
        public const Int64 DATA_ALL                           = 0xFFFF0000L; // ===DEPRECATED===


        /// <summary>Data type for ISO host command Read MultipleBlocksWithStatus.</summary>
        public const Int64 DATA_RxDB_EPC_BANK                 = 0x04001001L; // ===DEPRECATED===

        /// <summary>Data type for ISO host command Read MultipleBlocksWithStatus.</summary>
        public const Int64 DATA_TxDB_EPC_BANK                 = 0x04001002L; // ===DEPRECATED===


        /// <summary>Data type for ISO host command Read MultipleBlocksWithStatus.</summary>
        public const Int64 DATA_RxDB_TID_BANK                 = 0x04001003L; // ===DEPRECATED===

        /// <summary>Data type for ISO host command Read MultipleBlocksWithStatus.</summary>
        public const Int64 DATA_TxDB_TID_BANK                 = 0x04001004L; // ===DEPRECATED===


        /// <summary>Data type for ISO host command Read MultipleBlocksWithStatus.</summary>
        public const Int64 DATA_RxDB_RES_BANK                 = 0x04001005L; // ===DEPRECATED===

        /// <summary>Data type for ISO host command Read MultipleBlocksWithStatus.</summary>
        public const Int64 DATA_TxDB_RES_BANK                 = 0x04001006L; // ===DEPRECATED===


        //----------------------------------------------------------------------
        //---------------------------------


        /// <summary>Request average power value.</summary>
        public const Int64 NORTAVIO_ISC_DATA_POWER_AVG            = 0x00000001;

        /// <summary>Request peak power value.</summary>
        public const Int64 NORTAVIO_ISC_DATA_POWER_PEAK           = 0x00000002;

        /// <summary>Request history allocation information.</summary>
        public const Int64 NORTAVIO_ISC_DATA_HISTORY_ALLOC        = 0x00000004;

        /// <summary>Request history last transmitted data.</summary>
        public const Int64 NORTAVIO_ISC_DATA_HISTORY_TX           = 0x00000008;

        /// <summary>Request history last received data.</summary>
        public const Int64 NORTAVIO_ISC_DATA_HISTORY_RX           = 0x00000010;

        /// <summary>Request miscellaneous information.</summary>
        public const Int64 NORTAVIO_ISC_DATA_MISC                 = 0x00000020;


        //=============================================================================
        // Constants
        //-----------------------------------------------------------------------------

        /// <summary>ISO in non addressed mode.</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_NONADR           = 0x00;

        /// <summary>ISO in addressed mode.</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_ADR              = 0x01;

        /// <summary>ISO selected.</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_SEL              = 0x02;

        //=======================================================================
        /// <summary>ISO Secure Authenticate/Authorize.</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_SEC              = 0x08;

        /// <summary>ISO wait transponder to leave electrical field.</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_WR_NE            = 0x08;

        /// <summary>ISO generate recommended flag requests.</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_RECOM            = 0x08;


        //=======================================================================
        /// <summary>ISO with low frequency UID (by using Advanced Frames RS232/USB).</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_UID_LF           = 0x10;

        /// <summary>ISO with antenna detection.</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_ANT              = 0x10;


        //=======================================================================
        /// <summary>ISO with custom RF interfaces.</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_CINF             = 0x20;

        /// <summary>ISO with extended addressed frame format.</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_EXT_ADR          = 0x20;

        /// <summary>ISO with presence check enabled.</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_PRESC            = 0x20;


        //=======================================================================
        /// <summary>ISO with drive selected antenna before/after command.</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_DRV_SEL          = 0x40;


        //=======================================================================
        /// <summary>ISO with SnrDataEvent.</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_NOTIFY           = 0x40;

        /// <summary>ISO with complete memory bank</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_READ_COMPLETE_BANK = 0x40;


        //=======================================================================
        /// <summary>ISO more/last bit.</summary>
        public const Int32 NORTAVIO_ISC_ISO_MODE_MORE             = 0x80;
        

        //=======================================================================

        //-----------------------------------------------------------------------------
        // ISO 18000-6 Type C transponder functions  ====DEPRECATED===================
        //=============================================================================

        /// <summary>ISO host command inventory - select operation mode of transponder.</summary>
        public const Byte NORTAVIO_ISC_ISO_BANK_A_FLAG            = 0x80;
        
        /// <summary>ISO 18000-6 Type C reserved memory bank.</summary>
        public const Int32 NORTAVIO_ISC_ISO_BANK_RESERVED           = 0x00;

        /// <summary>ISO 18000-6 Type C EPC memory bank.</summary>
        public const Int32 NORTAVIO_ISC_ISO_BANK_EPC_MEMORY         = 0x01;
        
        /// <summary>ISO 18000-6 Type C TID memory bank.</summary>
        public const Int32 NORTAVIO_ISC_ISO_BANK_TID_MEMORY         = 0x02;
        
        /// <summary>ISO 18000-6 Type C user memory bank.</summary>
        public const Int32 NORTAVIO_ISC_ISO_BANK_USER_MEMORY        = 0x03;


        //=============================================================================
        //-----------------------------------------------------------------------------
        /// <summary>Motorola (0x01)</summary>
        public const int ISO_MFR_MOTOROLA = 1;

        /// <summary>STMicroelectronics SA (0x02)</summary>
        public const int ISO_MFR_STM = 2;

        /// <summary>Hitachi, Ltd (0x03)</summary>
        public const int ISO_MFR_HITACHI = 3;

        /// <summary>NXP Semiconductors (0x04)</summary>
        public const int ISO_MFR_PHILIPS = 4;

        /// <summary>NXP Semiconductors (0x04)</summary>
        public const int ISO_MFR_NXP = 4;

        /// <summary>Infineon Technologies AG(0x05)</summary>
        public const int ISO_MFR_INFINEON = 5;

        /// <summary>Cylink(0x06)</summary>
        public const int ISO_MFR_CYLINK = 6;

        /// <summary>Texas Instruments(0x07)</summary>
        public const int ISO_MFR_TI = 7;

        /// <summary>Fujitsu Limited(0x08)</summary>
        public const int ISO_MFR_FUJITSU = 8;

        /// <summary>Matsushita Electronics Corporation(0x09)</summary>
        public const int ISO_MFR_MATSUSHITA = 9;

        /// <summary>NEC(0x0A)</summary>
        public const int ISO_MFR_NEC = 10;

        /// <summary>Oki Electric Industry Co. Ltd(0x0B)</summary>
        public const int ISO_MFR_OKI = 11;

        /// <summary>Toshiba Corporation(0x0C)</summary>
        public const int ISO_MFR_TOSHIBA = 12;

        /// <summary>Mitsubishi Electric Corporation(0x0D)</summary>
        public const int ISO_MFR_MITSUBISHI = 13;

        /// <summary>Samsung Electronics Co. Ltd(0x0E)</summary>
        public const int ISO_MFR_SAMSUNG = 14;

        /// <summary>Hyundai Electronics Industries Co. Ltd(0x0F)</summary>
        public const int ISO_MFR_HYUNDAI = 15;

        /// <summary>LG - Semiconductors Co. Ltd(0x10)</summary>
        public const int ISO_MFR_LG = 16;

        /// <summary>Emosyn-EM Microelectronics(0x11)</summary>
        public const int ISO_MFR_EMOSYN_EM = 17;

        /// <summary>INSIDE Technology(0x12)</summary>
        public const int ISO_MFR_INSIDE = 18;

        /// <summary>ORGA Kartensysteme GmbH(0x13)</summary>
        public const int ISO_MFR_ORGA = 19;

        /// <summary>SHARP Corporation(0x14)</summary>
        public const int ISO_MFR_SHARP = 20;

        /// <summary>ATMEL(0x15)</summary>
        public const int ISO_MFR_ATMEL = 21;

        /// <summary>EM Microelectronic-Marin SA(0x16)</summary>
        public const int ISO_MFR_EM = 22;

        /// <summary>ZMD AG(0x18)</summary>
        public const int ISO_MFR_ZMD = 24;

        /// <summary>XICOR, Inc.(0x19)</summary>
        public const int ISO_MFR_XICOR = 25;

        /// <summary>Sony Corporation(0x1A)</summary>
        public const int ISO_MFR_SONY = 26;

        /// <summary>Malaysia Microelectronic Solutions Sdn. Bhd(0x1B)</summary>
        public const int ISO_MFR_MALAYSIA = 27;

        /// <summary>Emosyn(0x1C)</summary>
        public const int ISO_MFR_EMOSYN = 28;

        /// <summary>Shanghai Fudan Microelectronics Co. Ltd.(0x1D)</summary>
        public const int ISO_MFR_SHANGHAI_FUDAN = 29;

        /// <summary>Magellan Technology Pty Limited(0x1E)</summary>
        public const int ISO_MFR_MAGELLAN = 30;

        /// <summary>Melexis NV BO(0x1F)</summary>
        public const int ISO_MFR_MELEXIS = 31;

        /// <summary>Renesas Technology Corp.(0x20)</summary>
        public const int ISO_MFR_RENESAS = 32;

        /// <summary>TAGSYS(0x21)</summary>
        public const int ISO_MFR_TAGSYS = 33;

        /// <summary>Transcore(0x22)</summary>
        public const int ISO_MFR_TRANSCORE = 34;

        /// <summary>Shanghai belling corp., ltd.(0x23)</summary>
        public const int ISO_MFR_SHANGHAI_BELLING = 35;

        /// <summary>Masktech Germany GmbH(0x24)</summary>
        public const int ISO_MFR_MASKTECH = 36;

        /// <summary>Innovision Research and Technology Plc(0x25)</summary>
        public const int ISO_MFR_INNOVISION = 37;

        /// <summary>Hitachi ULSI Systems Co., Ltd.(0x26)</summary>
        public const int ISO_MFR_HITACHI_ULSI = 38;

        /// <summary>Cypak AB(0x27)</summary>
        public const int ISO_MFR_CYPAK = 39;

        /// <summary>Ricoh(0x28)</summary>
        public const int ISO_MFR_RICOH = 40;

        /// <summary>ASK(0x29)</summary>
        public const int ISO_MFR_ASK = 41;

        /// <summary>Unicore Microsystems, LLC(0x2A)</summary>
        public const int ISO_MFR_UNICORE = 42;

        /// <summary>Impinj, Inc.(0x2C)</summary>
        public const int ISO_MFR_IMPINJ = 44;

        /// <summary>RightPlug Alliance(0x2D)</summary>
        public const int ISO_MFR_RIGHTPLUG = 45;

        /// <summary>Broadcom Corporation(0x2E)</summary>
        public const int ISO_MFR_BROADCOM = 46;

        /// <summary>MStar Semiconductor, Inc(0x2F)</summary>
        public const int ISO_MFR_MSTAR = 47;

        /// <summary>eeDar Technology Inc.(0x30)</summary>
        public const int ISO_MFR_EEDAR = 48;

        /// <summary>RFIDsec(0x31)</summary>
        public const int ISO_MFR_RFIDSEC = 49;

        /// <summary>Schweizer Electronic AG(0x32)</summary>
        public const int ISO_MFR_SCHWEIZER = 50;

        /// <summary>AMIC Technology Corp(0x33)</summary>
        public const int ISO_MFR_AMIC = 51;

        /// <summary>Mikron JSC(0x34)</summary>
        public const int ISO_MFR_MIKRON_JSC = 52;

        /// <summary>Fraunhofer Institute of Photonic Microsystems(0x35)</summary>
        public const int ISO_MFR_FRAUNHOFER_IPMS = 53;

        /// <summary>Kovio(0x37)</summary>
        public const int ISO_MFR_KOVO = 55;

        /// <summary>HMT Microelectronic(0x38)</summary>
        public const int ISO_MFR_HMT = 56;

        /// <summary>Silicon Craft Technology(0x39)</summary>
        public const int ISO_MFR_SILICON_CRAFT = 57;

        /// <summary>Advanced Film Device Inc.(0x3A)</summary>
        public const int ISO_MFR_ADV_FILM_DEV = 58;

        /// <summary>Nitecrest Ltd(0x3B)</summary>
        public const int ISO_MFR_NITECREST = 59;

        /// <summary>Verayo Inc.(0x3C)</summary>
        public const int ISO_MFR_VERAYO = 60;

        /// <summary>HID Global(0x3D)</summary>
        public const int ISO_MFR_HID = 61;

        /// <summary>Productivity Engineering Gmbh(0x3E)</summary>
        public const int ISO_MFR_PROD_ENG = 62;

        /// <summary>Austriamicrosystems AG(0x3F)</summary>
        public const int ISO_MFR_AUSTRIA_MICRO = 63;

        /// <summary>Gemalto SA(0x40)</summary>
        public const int ISO_MFR_GEMALTO = 64;

        /// <summary>Renesas Electronics Corporation(0x41)</summary>
        public const int ISO_MFR_RENESAS_ELECTR = 65;

        /// <summary>3Alogics Inc(0x42)</summary>
        public const int ISO_MFR_3ALOGICS = 66;

        /// <summary>Top TroniQ Asia Limited(0x43)</summary>
        public const int ISO_MFR_TOP_TRONIQ = 67;

        /// <summary>Gentag Inc(0x44)</summary>
        public const int ISO_MFR_GENTAG = 68;


        //-----------------------------------------------------------------------------
        /// <summary>Motorola (0x01)</summary>
        public const String MOTOROLA = "Motorola";
        
        /// <summary>STMicroelectronics SA (0x02)</summary>
        public const String STM = "STMicroelectronics SA";

        /// <summary>Hitachi, Ltd (0x03)</summary>
        public const String HITACHI = "Hitachi, Ltd";

        /// <summary>NXP Semiconductors (0x04)</summary>
        public const String NXP = "NXP Semiconductors";

        /// <summary>Infineon Technologies AG(0x05)</summary>
        public const String INFINEON = "Infineon Technologies AG";

        /// <summary>Cylink(0x06)</summary>
        public const String CYLINK = "Cylink";

        /// <summary>Texas Instruments(0x07)</summary>
        public const String TI = "Texas Instruments";
        
        /// <summary>Fujitsu Limited(0x08)</summary>
        public const String FUJITSU = "Fujitsu Limited";

        /// <summary>Matsushita Electronics Corporation(0x09)</summary>
        public const String MATSUSHITA = "Matsushita Electronics Corporation";

        /// <summary>NEC(0x0A)</summary>
        public const String NEC = "NEC";

        /// <summary>Oki Electric Industry Co. Ltd(0x0B)</summary>
        public const String OKI = "OKI Electric Industry Co. Ltd";

        /// <summary>Toshiba Corporation(0x0C)</summary>
        public const String TOSHIBA = "Toshiba Corporation";

        /// <summary>Mitsubishi Electric Corporation(0x0D)</summary>
        public const String MITSUBISHI = "Mitsubishi Electric Corporation";

        /// <summary>Samsung Electronics Co. Ltd(0x0E)</summary>
        public const String SAMSUNG = "Samsung Electronics Co. Ltd";

        /// <summary>Hyundai Electronics Industries Co. Ltd(0x0F)</summary>
        public const String HYUNDAI = "Hyundai Electronics Industries Co. Ltd";

        /// <summary>LG - Semiconductors Co. Ltd(0x10)</summary>
        public const String LG = "LG-Semiconductors Co. Ltd";

        /// <summary>Emosyn-EM Microelectronics(0x11)</summary>
        public const String EMOSYN_EM = "Emosyn-EM Microelectronics";

        /// <summary>INSIDE Technology(0x12)</summary>
        public const String INSIDE = "INSIDE Technology";

        /// <summary>ORGA Kartensysteme GmbH(0x13)</summary>
        public const String ORGA = "ORGA Kartensysteme GmbH";

        /// <summary>SHARP Corporation(0x14)</summary>
        public const String SHARP = "SHARP Corporation";

        /// <summary>ATMEL(0x15)</summary>
        public const String ATMEL = "ATMEL";

        /// <summary>EM Microelectronic-Marin SA(0x16)</summary>
        public const String EM = "EM Microelectronic-Marin SA";

        ///<summary>KSW Microtec GmbH</summary>
        public const String KSW = "KSW Microtec GmbH";

        /// <summary>ZMD AG(0x18)</summary>
        public const String ZMD = "ZMD AG";

        /// <summary>XICOR, Inc.(0x19)</summary>
        public const String XICOR = "XICOR, Inc.";

        /// <summary>Sony Corporation(0x1A)</summary>
        public const String SONY = "Sony Corporation";

        /// <summary>Malaysia Microelectronic Solutions Sdn. Bhd(0x1B)</summary>
        public const String MALAYSIA = "Malaysia Microelectronic Solutions Sdn. Bhd";

        /// <summary>Emosyn(0x1C)</summary>
        public const String EMOSYN = "Emosyn";

        /// <summary>Shanghai Fudan Microelectronics Co. Ltd.(0x1D)</summary>
        public const String SHANGHAI_FUDAN = "Shanghai Fudan Microelectronics Co. Ltd.";

        /// <summary>Magellan Technology Pty Limited(0x1E)</summary>
        public const String MAGELLAN = "Magellan Technology Pty Limited";

        /// <summary>Melexis NV BO(0x1F)</summary>
        public const String MELEXIS = "Melexis NV BO";

        /// <summary>Renesas Technology Corp.(0x20)</summary>
        public const String RENESAS = "Renesas Technology Corp.";

        /// <summary>TAGSYS(0x21)</summary>
        public const String TAGSYS = "TAGSYS";

        /// <summary>Transcore(0x22)</summary>
        public const String TRANSCORE = "Transcore";

        /// <summary>Shanghai belling corp., ltd.(0x23)</summary>
        public const String SHANHAI_BELLING = "Shanghai belling corp., ltd.";

        /// <summary>Masktech Germany GmbH(0x24)</summary>
        public const String MASKTECH = "Masktech Germany GmbH";

        /// <summary>Innovision Research and Technology Plc(0x25)</summary>
        public const String INNOVISION = "Innovision Research and Technology Plc";

        /// <summary>Hitachi ULSI Systems Co., Ltd.(0x26)</summary>
        public const String HITACHI_ULSI = "Hitachi ULSI Systems Co., Ltd.";

        /// <summary>Cypak AB(0x27)</summary>
        public const String CYPAK = "Cypak AB";

        /// <summary>Ricoh(0x28)</summary>
        public const String RICOH = "Ricoh";

        /// <summary>ASK(0x29)</summary>
        public const String ASK = "ASK";

        /// <summary>Unicore Microsystems, LLC(0x2A)</summary>
        public const String UNICORE = "Unicore Microsystems, LLC";

        /// <summary>Dallas Semiconductor/Maxim(0x2B)</summary>
        public const String MAXIM = "Dallas Semiconductor/Maxim";

        /// <summary>Impinj, Inc.(0x2C)</summary>
        public const String IMPINJ = "Impinj, Inc.";

        /// <summary>RightPlug Alliance(0x2D)</summary>
        public const String RIGHTPLUG = "RightPlug Alliance";

        /// <summary>Broadcom Corporation(0x2E)</summary>
        public const String BROADCOM = "Broadcom Corporation";

        /// <summary>MStar Semiconductor, Inc(0x2F)</summary>
        public const String MSTAR = "MStar Semiconductor, Inc";

        /// <summary>eeDar Technology Inc.(0x30)</summary>
        public const String EEDAR = "eeDar Technology Inc.";

        /// <summary>RFIDsec(0x31)</summary>
        public const String RFIDSEC = "RFIDsec";

        /// <summary>Schweizer Electronic AG(0x32)</summary>
        public const String SCHWEIZER = "Schweizer Electronic AG";

        /// <summary>Mikron JSC(0x34)</summary>
        public const String MIKRON_JSC = "Mikron JSC";

        /// <summary>AMIC Technology Corp(0x33)</summary>
        public const String AMIC = "AMIC Technology Corp";

        /// <summary>Kovo(0x37)</summary>
        public const String KOVO = "Kovo";

        /// <summary>Fraunhofer Institute of Photonic Microsystems(0x35)</summary>
        public const String FRAUNHOFER_IPMS = "Fraunhofer Institute of Photonic Microsystems";

        /// <summary>IDS Microchip AG(0x36)</summary>
        public const String IDS = "IDS Microchip AG";

        /// <summary>HMT Microelectronic(0x38)</summary>
        public const String HMT = "HMT Microelectronic";

        /// <summary>Silicon Craft Technology(0x39)</summary>
        public const String SILICAN_CRAFT = "Silicon Craft Technology";

        /// <summary>Advanced Film Device Inc.(0x3A)</summary>
        public const String ADV_FILM_DEV = "Advanced Film Device Inc.";

        /// <summary>Nitecrest Ltd(0x3B)</summary>
        public const String NITECREST = "Nitecrest Ltd";

        /// <summary>Verayo Inc.(0x3C)</summary>
        public const String VERAYO = "Verayo Inc.";

        /// <summary>HID Global(0x3D)</summary>
        public const String HID = "HID Global";

        /// <summary>Productivity Engineering Gmbh(0x3E)</summary>
        public const String PROD_ENG = "Productivity Engineering Gmbh";

        /// <summary>Austriamicrosystems AG(0x3F)</summary>
        public const String AUSTRIA_MICRO = "Austriamicrosystems AG";

        /// <summary>Gemalto SA(0x40)</summary>
        public const String GEMALTO = "Gemalto SA";

        /// <summary>Renesas Electronics Corporation(0x41)</summary>
        public const String RENESAS_ELECTR = "Renesas Electronics Corporation";

        /// <summary>3Alogics Inc(0x42)</summary>
        public const String _3ALOGICS = "3Alogics Inc";

        /// <summary>Top TroniQ Asia Limited(0x43)</summary>
        public const String TOP_TRONIQ = "Top TroniQ Asia Limited";

        /// <summary>Gentag Inc(0x44)</summary>
        public const String GENTAG = "Gentag Inc";


        //=============================================================================
        // Constants
        //-----------------------------------------------------------------------------

        /// <summary>ISO in non addressed mode.</summary>
        public const Int32 ISO_MODE_NONADR                    = 0x00;
        
        /// <summary>ISO in addressed mode.</summary>
        public const Int32 ISO_MODE_ADR                       = 0x01;

        /// <summary>ISO selected.</summary>
        public const Int32 ISO_MODE_SEL                       = 0x02;      
  

        //=======================================================================
        /// <summary>ISO Secure Authenticate/Authorize.</summary>
        public const Int32 ISO_MODE_SEC                       = 0x08;

        /// <summary>ISO wait transponder to leave electrical field.</summary>
        public const Int32 ISO_MODE_WR_NE                     = 0x08;
    
        
        //=======================================================================
        /// <summary>ISO with low frequency UID (by using Advanced Frames RS232/USB).</summary>
        public const Int32 ISO_MODE_UID_LF                    = 0x10;

        /// <summary>ISO with antenna detection.</summary>
        public const Int32 ISO_MODE_ANT                       = 0x10;
    
        
        //=======================================================================
        /// <summary>ISO with custom RF interfaces.</summary>
        public const Int32 ISO_MODE_CINF                      = 0x20;

        /// <summary>ISO with extended addressed frame format.</summary>
        public const Int32 ISO_MODE_EXT_ADR                   = 0x20;

        /// <summary>ISO with presence check enabled.</summary>
        public const Int32 ISO_MODE_PRESC                     = 0x20;

       
        //=======================================================================
        /// <summary>ISO with drive selected antenna before/after command.</summary>
        public const Int32 ISO_MODE_DRV_SEL                   = 0x40;

       
        //=======================================================================
        /// <summary>ISO with SnrDataEvent.</summary>
        public const Int32 ISO_MODE_NOTIFY                    = 0x40;


        //=======================================================================
        /// <summary>ISO more/last bit.</summary>
        public const Int32 ISO_MODE_MORE                      = 0x80;


        //=============================================================================
        // ISO 15693 and ISO 18000-6 Type C transponder functions  ===DEPRECATED===
        //-----------------------------------------------------------------------------
        // ISO 18000-6 Type C transponder functions
        //=============================================================================

        /// <summary>ISO 18000-3M3 request flag - crypto flag.</summary>
        public const Byte ISO_AUTH_MODE_CRYPTO_FLAG           = 0x04;    
        
        /// <summary>ISO 18000-3M3 request flag - response length flag.</summary>
        public const Byte ISO_AUTH_MODE_RSP_LEN_FLAG          = 0x08;    
        
        /// <summary>ISO 18000-3M3 request flag - key location flag.</summary>
        public const Byte ISO_AUTH_MODE_KEY_LOC_FLAG          = 0x80;    


        //=============================================================================
        // LORNEBEX ISC device types
        //-----------------------------------------------------------------------------

        /// <summary>ID ISC.M02</summary>
        public const Int32 TYPE_ISCM02 =                 0x001F;  // 001Fh = 31

        /// <summary>ID ISC.M02.M8</summary>
        public const Int32 TYPE_ISCM02_M8 =              0x0021;  // 0021h = 33

        /// <summary>ID ISC.LR2500-B</summary>
        public const Int32 TYPE_ISCLR2500_B =            0x002b;  // 002Bh = 43

        /// <summary>ID ISC.LR2500-A</summary>
        public const Int32 TYPE_ISCLR2500_A =            0x002c;  // 002Ch = 44

        /// <summary>ID ISC.LR1002</summary>
        public const Int32 TYPE_ISCLR1002 =              0x002d;  // 002Dh = 45
    
        /// <summary>ID ISC.PR(H)101</summary>
        public const Int32 TYPE_ISCPRH101 =              0x003c;  // 003Ch = 60

        /// <summary>ID ISC.PR(H)101-U</summary>
        public const Int32 TYPE_ISCPRH101_U =            0x003d;  // 003Dh = 61

        /// <summary>ID ISC.PRHD102</summary>
        public const Int32 TYPE_ISCPRHD102 =             0x003e;  // 003Eh = 62

        /// <summary>ID ISC.PR(H)102</summary>
        public const Int32 TYPE_ISCPRH102 =              0x003f;  // 003Fh = 63

        /// <summary>ID ISC.PR(H)200</summary>
        public const Int32 TYPE_ISCPRH200 =              0x0040;  // 0040h = 64

        /// <summary>ID ISC.MR101</summary>
        public const Int32 TYPE_ISCMR101 =               0x004c;  // 004Ch = 76

        /// <summary>ID ISC.MR102</summary>
        public const Int32 TYPE_ISCMR102 =               0x004d;  // 004Dh = 77

        /// <summary>ID ISC.MR101-U</summary>
        public const Int32 TYPE_ISCMR101_U =             0x004e;  // 004Eh = 78

        /// <summary>Mask to mask out the ID ISC.MR devices.</summary>
        public const Int64 TYPE_ISCMR10X =               0x010094L;


        /// <summary>ID CPR.M02</summary>
        public const Int32 TYPE_CPRM02 =                 0x0050;  // 0050h = 80

        /// <summary>ID CPR.02</summary>
        public const Int32 TYPE_CPR02 =                  0x0051;  // 0051h = 81

        /// <summary>ID CPR40.xx-U</summary>
        public const Int32 TYPE_CPR40_XX_U =             0x0052;  // 0052h = 82

        /// <summary>ID CPR40.xx</summary>
        public const Int32 TYPE_CPR40_XX =               0x0053;  // 0053h = 83

        /// <summary>ID CPR50.xx</summary>
        public const Int32 TYPE_CPR50_XX =               0x0054;  // 0054h = 84

        /// <summary>ID CPR44.xx</summary>
        public const Int32 TYPE_CPR44_XX =               0x0055;  // 0055h = 85

        /// <summary>ID CPR30.xx</summary>
        public const Int32 TYPE_CPR30_XX =               0x0056;  // 0056h = 86

        /// <summary>ID CPR46.xx</summary>
        public const Int32 TYPE_CPR46_XX =               0x0059;  // 0059h = 89

        /// <summary>ID CPR47.xx</summary>
        public const Int32 TYPE_CPR47_XX =               0x006F;  // 006Fh = 111

        /// <summary>ID CPR60.xx</summary>
        public const Int32 TYPE_CPR60_XX =               0x0071;  // 0071h = 113

        /// <summary>ID CPR74</summary>
        public const Int32 TYPE_CPR74 =                  0x0072;  // 0072h = 114

        /// <summary>ID CPR71</summary>
        public const Int32 TYPE_CPR71 =                  0x0073;  // 0073h = 115
        
        
        /// <summary>ID MAX50.xx</summary>
        public const Int32 TYPE_MAX50_XX =               0x0064;  // 0064h = 100

        /// <summary>ID MAX.U1002</summary>
        public const Int32 TYPE_MAXU1002 =               0x0065;  // 0065h = 101


        /// <summary>ID ISC.MU02</summary>
        public const Int32 TYPE_ISCMU02 =                0x0032;  // 0032h = 50


        /// <summary>ID ISC.MRU102</summary>
        public const Int32 TYPE_ISCMRU102 =              0x0036;  // 0036h = 54


        /// <summary>ID ISC.LRU1002</summary>
        public const Int32 TYPE_ISCLRU1002 =             0X005B;  // 005Bh = 91


        /// <summary>ID ISC.LRU3000</summary>
        public const Int32 TYPE_ISCLRU3000 =             0X005E;  // 005Eh = 94


        /// <summary>ID MLC.Com</summary>
        public const Int32 TYPE_MLC_COM =                0x0078;  // 0078h = 120

        /// <summary>ID MLC.EM-PS</summary>
        public const Int32 TYPE_MLC_EMPS =               0x0079;  // 0079h = 121
        

        /// <summary>ID HyWEAR compact</summary>
        public const UInt32 ID_HYWEAR_COMPACT =          0x008c;  // 008Ch = 140
    
        /// <summary>ID HyWEAR compact xT</summary>
        public const UInt32 ID_HYWEAR_COMPACT_XT =       0x018c;  // 018Ch = 396
        
        /// <summary>ID ECCO+</summary>
        public const Int32 TYPE_ECCO_PLUS =              0x008d;  // 008Dh = 141

        /// <summary>Internal LORNEBEX ISC device class</summary>
        private const Int32 NORTAVIO_RDR_CLASS_ECCO_SMART = 0x8e;

        /// <summary>ID ECCO Smart HF-BLE</summary>
        public const Int32 TYPE_ECCO_SMART_HF_BLE =      ((1 << 8) + NORTAVIO_RDR_CLASS_ECCO_SMART); // 398

        /// <summary>ID ECCO Smart 2D-HF-BLE</summary>
        public const Int32 TYPE_ECCO_SMART_2D_HF_BLE =   ((2 << 8) + NORTAVIO_RDR_CLASS_ECCO_SMART); // 654


        /// <summary>Not set.</summary>
        public const String NAME_ANT_DAT =               "ID ANT.DAT";
        
        /// <summary>Not set.</summary>
        public const String NAME_ANT_UMUX =              "ID ANT.UMUX";

        /// <summary>Not set.</summary>
        public const String NAME_ANT_GPC =               "ID ANT.GPC";


        /// <summary>ID ISC.M02</summary>
        public const String NAME_ISCM02 =                "ID ISC.M02";

        /// <summary>ID ISC.M02.M8</summary>
        public const String NAME_ISCM02_M8 =             "ID ISC.M02.M8";
        
        /// <summary>ID ISC.LR2500-A</summary>
        public const String NAME_ISCLR2500_A =           "ID ISC.LR2500-A";

        /// <summary>ID ISC.LR2500-B</summary>
        public const String NAME_ISCLR2500_B =           "ID ISC.LR2500-B";

        /// <summary>ID ISC.LR1002</summary>
        public const String NAME_ISCLR1002 =             "ID ISC.LR1002";
    
        /// <summary>ID ISC.PR(H)101-U</summary>
        public const String NAME_ISCPRH101_U =           "ID ISC.PRH101-U";

        /// <summary>ID ISC.PR(H)101</summary>
        public const String NAME_ISCPRH101 =             "ID ISC.PRH101";

        /// <summary>ID ISC.PR(H)102</summary>
        public const String NAME_ISCPRH102 =             "ID ISC.PRH102";

        /// <summary>ID ISC.PR(H)200</summary>
        public const String NAME_ISCPRH200 =             "ID ISC.PRH200";

        /// <summary>ID ISC.MR101</summary>
        public const String NAME_ISCMR101 =              "ID ISC.MR101";

        /// <summary>ID ISC.MR102</summary>
        public const String NAME_ISCMR102 =              "ID ISC.MR102";

        /// <summary>ID ISC.MR101-U</summary>
        public const String NAME_ISCMR101_U =            "ID ISC.MR101-U";


        /// <summary>ID CPR.M02</summary>
        public const String NAME_CPRM02 =                "ID CPR.M02";

        /// <summary>ID CPR.02</summary>
        public const String NAME_CPR02 =                 "ID CPR.02";

        /// <summary>ID CPR30.xx</summary>
        public const String NAME_CPR30_XX =              "ID CPR30.xx";

        /// <summary>ID CPR40.xx-U</summary>
        public const String NAME_CPR40_XX_U =            "ID CPR40.xx-U";

        /// <summary>ID CPR40.xx</summary>
        public const String NAME_CPR40_XX =              "ID CPR40.xx";

        /// <summary>ID CPR44.xx</summary>
        public const String NAME_CPR44_XX =              "ID CPR44.xx";
        
        /// <summary>ID CPR46.xx</summary>
        public const String NAME_CPR46_XX =              "ID CPR46.xx";

        /// <summary>ID CPR47.xx</summary>
        public const String NAME_CPR47_XX =              "ID CPR47.xx";

        /// <summary>ID CPR50.xx</summary>
        public const String NAME_CPR50_XX =              "ID CPR50.xx";

        /// <summary>ID CPR60.xx</summary>
        public const String NAME_CPR60_XX =              "ID CPR60.xx";

        /// <summary>ID CPR71</summary>
        public const String NAME_CPR71 =                 "ID CPR71";

        /// <summary>ID CPR74</summary>
        public const String NAME_CPR74 =                 "ID CPR74";
        

        /// <summary>ID MAX50.xx</summary>
        public const String NAME_MAX50_XX =              "ID MAX50.xx";

        /// <summary>ID MAX.U1002</summary>
        public const String NAME_MAXU1002 =              "ID MAX.U1002";


        /// <summary>ID ISC.MU02</summary>
        public const String NAME_ISCMU02 =               "ID ISC.MU02";

        /// <summary>ID ISC.MU95</summary>
        public const String NAME_ISCMU95 =               "ID ISC.MU95";


        /// <summary>ID ISC.MRU102</summary>
        public const String NAME_ISCMRU102 =             "ID ISC.MRU102";


        /// <summary>ID ISC.LRU1002</summary>
        public const String NAME_ISCLRU1002 =            "ID ISC.LRU1002";

        /// <summary>ID ISC.LRMU1000</summary>
        public const String NAME_ISCLRMU1000 =           "ID ISC.LRMU1000";

        /// <summary>ID ISC.LRMU2000</summary>
        public const String NAME_ISCLRMU2000 =           "ID ISC.LRMU2000";

        /// <summary>ID ISC.LRU3000</summary>
        public const String NAME_ISCLRU3000 =            "ID ISC.LRU3000";

        ///<summary>ID ISC.LRU3500</summary>
        public const String NAME_ISCLRU3500 =            "ID ISC.LRU3500";

        /// <summary>ID ISC.PRHD102</summary>
        public const String NAME_ISCPRHD102 =            "ID ISC.PRHD102";


        /// <summary>ID HyWEAR compact</summary>
        public const String NAME_HYWEAR_COMPACT =        "ID HyWEAR compact";
            
        /// <summary>ID HyWEAR compact xT</summary>
        public const String NAME_HYWEAR_COMPACT_XT =     "ID HyWEAR compact xT";
        
        /// <summary>ID ECCO+</summary>
        public const String NAME_ECCO_PLUS =             "ID ECCO+";

        /// <summary>ID ECCO Smart HF-BLE</summary>
        public const String NAME_ECCO_SMART_HF_BLE =     "ID ECCO Smart HF-BLE";

        /// <summary>ID ECCO Smart 2D-HF-BLE</summary>
        public const String NAME_ECCO_SMART_2D_HF_BLE =  "ID ECCO Smart 2D-HF-BLE";


        //=============================================================================
        // LORNEBEX ISC transponder types
        //-----------------------------------------------------------------------------
        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_ICODE1"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_ICODE1"/>
        public const Int32 TR_TYPE_ICODE1         =      0;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_TAGIT"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_TAGIT"/>
        public const Int32 TR_TYPE_TAGIT                 = 1;
        

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_ISO15693"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_ISO15693"/>
        public const Int32 TR_TYPE_ISO15693              = 3;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_ISO14443A"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_ISO14443A"/>
        public const Int32 TR_TYPE_ISO14443A             = 4;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_ISO14443B"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_ISO14443B"/>
        public const Int32 TR_TYPE_ISO14443B             = 5;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_EPC_CLASS1_GEN1"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_EPC_CLASS1_GEN1"/>
        public const Int32 TR_TYPE_EPC                   = 6;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_ICODE_UID"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_ICODE_UID"/>
        public const Int32 TR_TYPE_ICODE_UID             = 7;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_JEWEL"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_JEWEL"/>
        public const Int32 TR_TYPE_JEWEL                 = 8;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_ISO18000_3M3"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_ISO18000_3M3"/>
        public const Int32 TR_TYPE_ISO18000_3M3          = 9;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_STM_SR176"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_STM_SR176"/>
        public const Int32 TR_TYPE_STM_SR176             = 10;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_STM_SRIxx"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_STM_SRIxx"/>
        public const Int32 TR_TYPE_STM_SRIxx             = 11;
        
        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_MCRFxxx"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_MCRFxxx"/>
        public const Int32 TR_TYPE_MCRFxxx               = 12;
        
        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_KEYBOARD"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_KEYBOARD"/>
        public const Int32 TR_TYPE_KEYBOARD              = 14;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_INNOVATRON"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_INNOVATRON"/>
        public const Int32 TR_TYPE_INNOVATRON            = 16;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_ASK_CTx"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_ASK_CTx"/>
        public const Int32 TR_TYPE_ASK_CTx               = 17;


        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_ISO18000_6A"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_ISO18000_6A"/>
        public const Int32 TR_TYPE_ISO18000_6_A          = 128;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_ISO18000_6B"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_ISO18000_6B"/>
        public const Int32 TR_TYPE_ISO18000_6_B          = 129;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_EM4222"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_EM4222"/>
        public const Int32 TR_TYPE_EM4222                = 131;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_EPC_CLASS1_GEN2"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_EPC_CLASS1_GEN2"/>
        public const Int32 TR_TYPE_EPC_CLASS1_GEN2       = 132;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_EPC_CLASS0"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_EPC_CLASS0"/>
        public const Int32 TR_TYPE_EPC_CLASS0            = 136;

        /// <summary>**OBSOLETE** use <see cref="Transponder.TYPE_EPC_CLASS1_GEN1"/> instead.</summary>
        /// <seealso cref="Transponder.TYPE_EPC_CLASS1_GEN1"/>
        public const Int32 TR_TYPE_EPC_CLASS1_GEN1       = 137;


        //=============================================================================
        // LORNEBEX ISC transponder types
        //-----------------------------------------------------------------------------

        /// <summary>EPC type 1.</summary>
        public const Int32 EPC_TYPE_1       =      0;

        /// <summary>EPC type 2.</summary>
        public const Int32 EPC_TYPE_2       =      1;

        /// <summary>EPC type 3.</summary>
        public const Int32 EPC_TYPE_3       =      2;

        /// <summary>EPC type 4.</summary>
        public const Int32 EPC_TYPE_4       =      3;
    }
}

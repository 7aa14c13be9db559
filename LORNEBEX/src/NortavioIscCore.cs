using System;

namespace LORNEBEX
{
    /// <summary>
    /// Constants of the tag handlers and table items: data IDs (the values of
    /// NortavioIscReaderConst), error codes (the values of Nortavio), reader command values and
    /// trace levels.
    /// </summary>
    public struct NortavioIscCore
    {
        //-----------------------------------------------------------------------------
        // Data IDs of the table items
        public const Int64 DATA_TRTYPE                = NortavioIscReaderConst.DATA_TRTYPE;
        public const Int64 DATA_SNR                   = NortavioIscReaderConst.DATA_SNR;
        public const Int64 DATA_EPC                   = NortavioIscReaderConst.DATA_EPC;
        public const Int64 DATA_EPC_HEADER            = NortavioIscReaderConst.DATA_EPC_HEADER;
        public const Int64 DATA_EPC_DOMAIN            = NortavioIscReaderConst.DATA_EPC_DOMAIN;
        public const Int64 DATA_EPC_OBJECT            = NortavioIscReaderConst.DATA_EPC_OBJECT;
        public const Int64 DATA_EPC_SNR               = NortavioIscReaderConst.DATA_EPC_SNR;
        public const Int64 DATA_EPC_TYPE              = NortavioIscReaderConst.DATA_EPC_TYPE;
        public const Int64 DATA_AFI                   = NortavioIscReaderConst.DATA_AFI;
        public const Int64 DATA_DSFID                 = NortavioIscReaderConst.DATA_DSFID;
        public const Int64 DATA_MEM_SIZE              = NortavioIscReaderConst.DATA_MEM_SIZE;
        public const Int64 DATA_IC_REF                = NortavioIscReaderConst.DATA_IC_REF;
        public const Int64 DATA_TRINFO                = NortavioIscReaderConst.DATA_TRINFO;
        public const Int64 DATA_OPTINFO               = NortavioIscReaderConst.DATA_OPTINFO;
        public const Int64 DATA_FSCI                  = NortavioIscReaderConst.DATA_FSCI;
        public const Int64 DATA_FWI                   = NortavioIscReaderConst.DATA_FWI;
        public const Int64 DATA_DSI                   = NortavioIscReaderConst.DATA_DSI;
        public const Int64 DATA_DRI                   = NortavioIscReaderConst.DATA_DRI;
        public const Int64 DATA_NAD                   = NortavioIscReaderConst.DATA_NAD;
        public const Int64 DATA_CID                   = NortavioIscReaderConst.DATA_CID;
        public const Int64 DATA_PROTOINFO             = NortavioIscReaderConst.DATA_PROTOINFO;
        public const Int64 DATA_EPC_CL1_GEN2_PC       = NortavioIscReaderConst.DATA_EPC_CL1_GEN2_PC;
        public const Int64 DATA_RxDB                  = NortavioIscReaderConst.DATA_RxDB;
        public const Int64 DATA_TxDB                  = NortavioIscReaderConst.DATA_TxDB;
        public const Int64 DATA_SEC_STATUS            = NortavioIscReaderConst.DATA_SEC_STATUS;
        public const Int64 DATA_BLOCK_SIZE            = NortavioIscReaderConst.DATA_BLOCK_SIZE;
        public const Int64 DATA_VALUE                 = NortavioIscReaderConst.DATA_VALUE;
        public const Int64 DATA_ANT_RSSI              = NortavioIscReaderConst.DATA_ANT_RSSI;
        public const Int64 DATA_RxCB                  = NortavioIscReaderConst.DATA_RxCB;
        public const Int64 DATA_TxCB                  = NortavioIscReaderConst.DATA_TxCB;
        public const Int64 DATA_IS_BLOCK_SIZE_SET     = NortavioIscReaderConst.DATA_IS_BLOCK_SIZE_SET;
        public const Int64 DATA_IS_SELECTED           = NortavioIscReaderConst.DATA_IS_SELECTED;
        public const Int64 DATA_IS_EPC                = NortavioIscReaderConst.DATA_IS_EPC;
        public const Int64 DATA_IS_ISO14443_4_INFO    = NortavioIscReaderConst.DATA_IS_ISO14443_4_INFO;
        public const Int64 DATA_RxDB_EPC_BANK         = NortavioIscReaderConst.DATA_RxDB_EPC_BANK;
        public const Int64 DATA_TxDB_EPC_BANK         = NortavioIscReaderConst.DATA_TxDB_EPC_BANK;
        public const Int64 DATA_RxDB_TID_BANK         = NortavioIscReaderConst.DATA_RxDB_TID_BANK;
        public const Int64 DATA_TxDB_TID_BANK         = NortavioIscReaderConst.DATA_TxDB_TID_BANK;
        public const Int64 DATA_RxDB_RES_BANK         = NortavioIscReaderConst.DATA_RxDB_RES_BANK;
        public const Int64 DATA_TxDB_RES_BANK         = NortavioIscReaderConst.DATA_TxDB_RES_BANK;

        //-----------------------------------------------------------------------------
        // Table segments for NortavioIscReader.GetTableData/SetTableData (ISO table)
        public const Int32 TABLE_USAGE_RX             = NortavioIscReaderConst.ISO_TABLE;
        public const Int32 TABLE_USAGE_TX             = NortavioIscReaderConst.ISO_TABLE;
        public const Int64 ID_SEG_RX_PUB_DATA         = NortavioIscReaderConst.DATA_RxDB;
        public const Int64 ID_SEG_TX_PUB_DATA         = NortavioIscReaderConst.DATA_TxDB;
        public const Int64 ID_SEG_RX_EPC_C1G2_EPC     = NortavioIscReaderConst.DATA_RxDB_EPC_BANK;
        public const Int64 ID_SEG_TX_EPC_C1G2_EPC     = NortavioIscReaderConst.DATA_TxDB_EPC_BANK;
        public const Int64 ID_SEG_RX_EPC_C1G2_TID     = NortavioIscReaderConst.DATA_RxDB_TID_BANK;
        public const Int64 ID_SEG_TX_EPC_C1G2_TID     = NortavioIscReaderConst.DATA_TxDB_TID_BANK;
        public const Int64 ID_SEG_RX_EPC_C1G2_RES     = NortavioIscReaderConst.DATA_RxDB_RES_BANK;
        public const Int64 ID_SEG_TX_EPC_C1G2_RES     = NortavioIscReaderConst.DATA_TxDB_RES_BANK;

        //-----------------------------------------------------------------------------
        // EPC types (epcType of the table items)
        public const Byte EPC_TYPE_EPC_96BIT          = 0x00;
        public const Byte EPC_TYPE_SGTIN_64BIT        = 0x01;
        public const Byte EPC_TYPE_GID_64BIT          = 0x02;
        public const Byte EPC_TYPE_SSCC_64BIT         = 0x03;

        /// <summary>IDDT of an UID that holds the EPC followed by the TID.</summary>
        public const Byte IDDT_EPCandTID              = 0x01;

        //-----------------------------------------------------------------------------
        // EPC Class1 Gen2 commands
        /// <summary>Command byte of the EPC Class1 Gen2 memory commands (the ISO host command).</summary>
        public const Byte MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2    = 0xB0;
        /// <summary>Command byte of the EPC Class1 Gen2 protocol specific commands.</summary>
        public const Byte MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2_PS = 0xB3;

        /// <summary>Sub-commands of MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2 (read/write multiple blocks).</summary>
        public const Byte COMMAND_READ_BLOCKS         = 0x23;
        public const Byte COMMAND_WRITE_BLOCKS        = 0x24;
        /// <summary>Sub-commands of MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2_PS (Kill, Lock, BlockPermalock of EPC Class1 Gen2).</summary>
        public const Byte COMMAND_KILL                = 0xC4;
        public const Byte COMMAND_LOCK                = 0xC5;
        public const Byte COMMAND_BLOCK_PERMALOCK     = 0xC9;
        /// <summary>BlockPermalock that reads the permalock bits (Mask) instead of setting them.</summary>
        public const Byte COMMAND_BLOCK_PERMALOCK_STATUS = 0xCA;

        /// <summary>Mode byte with every option bit cleared.</summary>
        public const Byte TRSMODE_UHF_OFF             = 0x00;
        /// <summary>Address mode (bits 0 to 2 of the mode byte): non-addressed, addressed.</summary>
        public const Byte UHFMODE_SELECT_NON_ADR      = 0x00;
        public const Byte UHFMODE_SELECT_ADR_MODE     = 0x01;
        /// <summary>Bank byte with every option bit cleared; the data goes to the host.</summary>
        public const Byte DATADESTINATION_ON_HOST     = 0x00;
        /// <summary>EPC Class1 Gen2 block size: one 16-bit word.</summary>
        public const Byte BLOCK_SIZE_2                = 2;
        /// <summary>Size of the bank buffer of ReadCompleteBank (the size of the data block table).</summary>
        public const Int32 SIZE_DATA_BUFFER           = 8192;

        /// <summary>Tag handler type of NortavioIscTagHandler_EPC_Class1_Gen2.</summary>
        public const UInt32 TAGHANDLERTYPE_EPC_CLASS1_GEN2 = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_EPC_CLASS1_GEN2;

        //-----------------------------------------------------------------------------
        // Status and error codes
        public const Int32 NORTAVIO_OK                          = Nortavio.OK;
        public const Int32 NORTAVIO_ERROR_OK                    = Nortavio.OK;
        /// <summary>Reader status: ISO error of the tag.</summary>
        public const Int32 NORTAVIO_ISC_ERROR_ISO18000_RESPONSE = 0x95;
        public const Byte  ISO_RESPONSE_NO_ERROR                = 0x00;
        public const Int32 NORTAVIO_ERROR_BAD_PARAMETER         = Nortavio.ERROR_PARAMETER;
        public const Int32 NORTAVIO_ERROR_WRONG_PARAMS          = Nortavio.ERROR_PARAMETER;
        public const Int32 NORTAVIO_ERROR_INVALID_PASSWORD      = Nortavio.ERROR_ODD_STRING_LENGTH;
        public const Int32 NORTAVIO_ERROR_EVEN_HEX_STRING       = Nortavio.ERROR_ODD_STRING_LENGTH;
        public const Int32 NORTAVIO_ERROR_INVALID_BANK_LEN      = Nortavio.ERROR_DATA_LENGTH;
        public const Int32 NORTAVIO_ERROR_INVALID_DATA_LENGTH   = Nortavio.ERROR_DATA_LENGTH;
        public const Int32 NORTAVIO_DLL_ERROR_READING_ISO_TABLE = Nortavio.ERROR_DATA_LENGTH;
        public const Int32 NORTAVIO_ERROR_BLOCK_NUMBER_INVALID  = Nortavio.ERROR_ARRAY_BOUNDARY;
        public const Int32 NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL   = Nortavio.ERROR_BUFFER_LENGTH;
        public const Int32 NORTAVIO_ERROR_DATA_EMPTY            = Nortavio.ERROR_NO_TABLE_DATA;
        public const Int32 NORTAVIO_ERROR_TABLEITEM_INVALID     = Nortavio.ERROR_UNKNOWN_TABLE_ID;
        public const Int32 NORTAVIO_ERROR_EPC_NOT_AVAILABLE     = Nortavio.ERROR_NOT_AN_EPC;
        public const Int32 NORTAVIO_ERROR_VERIFICATION_ERROR    = Nortavio.ERROR_VERIFY;

        //-----------------------------------------------------------------------------
        // Trace levels
        public const UInt32 TRACE_LEVEL_ERROR         = 0x00000004;
        public const UInt32 TRACE_LEVEL_API           = 0x00040010;
        public const UInt32 TRACE_LEVEL_API_PARA      = 0x00000020;
    }
}

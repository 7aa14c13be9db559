/*
 * Holds one tag entry of a reader's table and gives typed access to its values through GetData,
 * SetData and IsDataValid overloads keyed by a data ID. Each string-keyed overload maps a name to
 * a numeric ID and delegates to its numeric twin. The numeric twin switches on the ID and returns
 * a NortavioIscCore result code instead of throwing. All overloads share the same fields: uid,
 * transponderType, the validity flags and blockSize. The block accessors index the tx and rx
 * buffers and the memory banks at blockNr times blockSize, so a blockSize of 0 gives empty blocks.
 * Private decoders split uid into EPC fields and the TID bank into model and designer values.
 * CreateTagHandler picks or reuses a command helper for the current transponderType, and for ISO
 * 15693 tags it picks from a code derived from the UID bytes.
 */
using System;
using System.Collections.Generic;

namespace LORNEBEX
{
    /// <summary>
    /// One tag entry of the reader's ISO table, addressed by tabIndex. Values are read and written
    /// through string or numeric data IDs. The result codes are NortavioIscCore error constants rather
    /// than exceptions.
    /// </summary>
    public class NortavioIsoTableItem : NortavioTableItem
    {
        /// <summary>
        /// Type code that drives most branching here: the per-type answers in IsDataValid, both
        /// manufacturer lookups, the C1G2 model and designer getters, and the helper choice in
        /// CreateTagHandler. It is a plain public field, so it has to hold the final value before
        /// CreateTagHandler is called, because the helper is chosen from its value at that moment.
        /// </summary>
        public byte transponderType;
        /// <summary>
        /// Selects how the EPC decoders slice uid and how many bytes GetData returns for DATA_EPC.
        /// Values other than the four listed EPC types give null data for DATA_EPC and zero for the
        /// header, domain, object and serial fields.
        /// </summary>
        internal byte epcType;
        /// <summary>
        /// Left null by both constructors, so every member that indexes uid depends on it being
        /// assigned first. Its length varies. SetData with a hex string replaces the array and
        /// takes the string's byte count, while SetData with a long writes eight bytes into the
        /// existing array.
        /// </summary>
        public byte[] uid;
        public byte DsfID;
        /// <summary>
        /// Bit 2 (mask 0x04) is what GetISO14443AManufacturer tests to choose the longer UID
        /// layout. IsDataValid reports DATA_TRINFO as valid only for the ISO 14443-A type code.
        /// </summary>
        public byte trInfo;
        /// <summary>
        /// The low two bits (mask 0x03) select the uid[7] manufacturer position in
        /// GetISO14443AManufacturer when the trInfo test does not apply.
        /// </summary>
        public byte optInfo;
        public byte protoInfo;
        public byte chipID;
        public byte IDDT;
        public byte AFI;
        /// <summary>
        /// Held as a long, but DATA_MEM_SIZE exposes only its low 16 bits, as two bytes with the
        /// high byte first. No other getter form reads it.
        /// </summary>
        public long memSize;
        public byte ICRef;
        /// <summary>
        /// Block length used by every single-block and multi-block reader, by VerifyDataBlocks and
        /// by the single-block writers. The five-argument SetData overloads take their own block
        /// size instead. It is a byte, so the range is 0..255, and it is 0 until set. With 0, any
        /// non-negative block number passes the range tests and yields an empty array or string.
        /// </summary>
        public byte blockSize;
        /// <summary>
        /// Number of filled entries in the per-antenna arrays. GetRSSI turns it into that many
        /// dictionary entries and returns nothing for 0 or for a count above 8.
        /// </summary>
        internal byte antCount;
        /// <summary>
        /// Sized 256 by the first constructor and rxDB_BlockCount by the second. The block reads
        /// check against the real length.
        /// </summary>
        public byte[] securityStatus = new byte[256];
        /// <summary>
        /// Default 8192 bytes. The second constructor resizes the tx and rx data to block count
        /// times block size, but the range checks still use 8192.
        /// </summary>
        public byte[] txPubData = new byte[8192];
        /// <summary>
        /// Receive-side counterpart of txPubData. VerifyDataBlocks compares the two byte for byte
        /// at the same offsets, and the DATA_RxDB accessors use the same block arithmetic and the
        /// same 8192 limit as DATA_TxDB.
        /// </summary>
        public byte[] rxPubData = new byte[8192];
        /// <summary>
        /// Four configuration blocks of four bytes each, allocated in both constructors.
        /// </summary>
        internal byte[][] txCfgData = new byte[4][];
        /// <summary>
        /// The constructors create each inner four-byte array, so the configuration block accessors
        /// index [blockNr][i] directly once blockNr is confirmed to be 0..3.
        /// </summary>
        internal byte[][] rxCfgData = new byte[4][];
        /// <summary>
        /// Memory bank copies stay 256 bytes in both constructors. The TID copy feeds the C1G2
        /// model and designer lookups.
        /// </summary>
        public byte[] txDB_EpcBank = new byte[256];
        public byte[] rxDB_EpcBank = new byte[256];
        public byte[] txDB_TidBank = new byte[256];
        /// <summary>
        /// The C1G2 getters read bytes 0 to 3 of this bank directly, and byte 1 is the switch key
        /// in all three.
        /// </summary>
        public byte[] rxDB_TidBank = new byte[256];
        public byte[] txDB_ResBank = new byte[256];
        public byte[] rxDB_ResBank = new byte[256];
        /// <summary>
        /// Read by DATA_EPC_CL1_GEN2_PC in byte-array, uint, long and string form. No SetData
        /// overload here writes it.
        /// </summary>
        public byte[] class1Gen2PC = new byte[2];
        public byte[] class1Gen2XPC_W1 = new byte[2];
        public byte FSCI;                                       // 4 bit
        public byte FWI;                                        // 4 bit
        public byte DSI;                                        // 2 bit
        public byte DRI;                                        // 2 bit
        public byte NAD;                                        // 1 byte
        public byte CID;                                        // 1 byte
        public byte productCode;
        public byte fabCode;
        public byte appCode;
        public byte embedderCode;
        public byte verlog;
        public byte config;
        public byte[] atr;
        internal uint DESFire_Value;
        /// <summary>
        /// Validity flag for the UID-derived items. IsDataValid returns it for DATA_TRTYPE and, for
        /// the accepted type codes, for DATA_SNR, DATA_DSFID, DATA_TRINFO and DATA_OPTINFO. No
        /// SetData path writes it, so only direct field assignment changes it.
        /// </summary>
        public bool isUid;
        /// <summary>
        /// Gate for the EPC accessors. When it is false, the uint, long and string getters for the
        /// EPC fields and the byte-array getter for DATA_EPC return
        /// NORTAVIO_ERROR_EPC_NOT_AVAILABLE. The bool, byte, uint and long setters can change it
        /// through DATA_IS_EPC.
        /// </summary>
        internal bool isEpc;
        public bool isAFI;
        /// <summary>
        /// Covers both DATA_IC_REF and DATA_MEM_SIZE in IsDataValid. No setter writes it.
        /// </summary>
        public bool isSysInfo;
        public bool isISO14443_4Info;
        /// <summary>
        /// GetRSSI returns an empty dictionary while this is false, whatever antCount and the
        /// antenna arrays hold.
        /// </summary>
        public bool isRSSI;
        /// <summary>
        /// IsDataValid answers both DATA_BLOCK_SIZE and DATA_IS_BLOCK_SIZE_SET from this flag
        /// alone. It can be true with blockSize 0, or false while an earlier nonzero size is still
        /// stored.
        /// </summary>
        public bool isBlockSizeSet;
        public bool isSelected;
        public byte[] challenge = new byte[10];
        public byte[] cryptoBlock = new byte[32];
        /// <summary>
        /// Passed to every helper created in CreateTagHandler.
        /// </summary>
        internal NortavioIscReader iscReader = null;
        /// <summary>
        /// Null until CreateTagHandler runs. Later calls keep the same object and call its Init()
        /// when its tagHandlerType already equals the value wanted for the current transponderType.
        /// Otherwise a new helper replaces it.
        /// </summary>
        internal LORNEBEX.TagHandler.NortavioIscTagHandler tagHandler = null;
        /// <summary>
        /// Stored from the constructor argument without any check.
        /// </summary>
        internal UInt32 tabIndex;
        /// <summary>
        /// The value GetIdentifier returns. Being const, it is fixed at compile time.
        /// </summary>
        internal const String identifier = "ISO";
        /// <summary>
        /// These size constants give the same numbers as the literals 256, 8192 and 8 in the
        /// allocations and range checks. The checks themselves use the literals, so changing a
        /// constant alone moves no limit.
        /// </summary>
        public const int TABLE_SEC_STATUS_SIZE = 256;
        public const int TABLE_TxDB_SIZE = 8192;
        public const int TABLE_RxDB_SIZE = 8192;
        /// <summary>
        /// Equals the length of the per-antenna arrays and the count limit in GetRSSI, both written
        /// as the literal 8.
        /// </summary>
        public const int TABLE_MAX_ANTENNA = 8;
        public const int TABLE_EPC_BANK_SIZE = 256;
        public const int TABLE_TID_BANK_SIZE = 256;
        public const int TABLE_RES_BANK_SIZE = 256;
        private bool disposed = false;
        /// <summary>
        /// Per-antenna arrays of eight entries. antCount says how many are filled, and GetRSSI
        /// ignores a count above 8.
        /// </summary>
        internal byte[] antNumber = new byte[8];
        internal byte[] antStatus = new byte[8];
        internal byte[] antRSSI = new byte[8];
        /// <summary>
        /// Passed unchanged into each RSSI item that GetRSSI builds, as the fourth constructor
        /// argument.
        /// </summary>
        internal UInt16[] antPhaseAngle = new UInt16[8];

        //
        // =======================================================
        // constructor of NortavioIsoTableItem
        // =======================================================
        public NortavioIsoTableItem(UInt32 tabIndex, NortavioIscReader iscReader) 
        {
            // First constructor: fixed buffer sizes.
            this.tabIndex = tabIndex;
            // Stored without a null check. The helpers that CreateTagHandler builds receive this
            // reference.
            this.iscReader = iscReader;

            // The PC and XPC byte pairs are set to zero explicitly. A newly allocated array
            // already holds zeros, so these assignments change nothing.
            class1Gen2PC[0] = 0;
            class1Gen2PC[1] = 0;
            class1Gen2XPC_W1[0] = 0;
            class1Gen2XPC_W1[1] = 0;

            // Each configuration block is a separate four-byte array.
            for (int i = 0; i < 4; i++)
            {
                txCfgData[i] = new byte[4];
                rxCfgData[i] = new byte[4];
            }

            // Newly allocated .NET arrays are already zero. These loops clear them again and leave
            // the contents unchanged.
            for (int i=0; i < 256; i++ ) 
            {
                securityStatus[i] = (byte)0;
            }

            // Bound 8192 matches the field initialisers, so this loop covers exactly the whole
            // transmit buffer.
            for (int i=0; i < 8192; i++ ) 
            {
                txPubData[i] = (byte)0;
            }

            for (int i=0; i < 8192; i++ ) 
            {
                rxPubData[i] = (byte)0;
            }

            for (int i=0; i < 256; i++ ) 
            {
                rxDB_EpcBank[i] = (byte)0;
                txDB_EpcBank[i] = (byte)0;
            }

            for (int i=0; i < 256; i++ ) 
            {
                rxDB_TidBank[i] = (byte)0;
                txDB_TidBank[i] = (byte)0;
            }

            for (int i=0; i < 256; i++ ) 
            {
                rxDB_ResBank[i] = (byte)0;
                txDB_ResBank[i] = (byte)0;
            }

            // Only the first three per-antenna arrays are cleared here. antPhaseAngle is left to
            // its allocation, which also starts at zero.
            for (int i=0; i < 8; i++) 
            {
                antNumber[i] = (byte)0;
                antStatus[i] = (byte)0;
                antRSSI[i] = (byte)0;
            }
            
            for (int i=0; i < 10; i++ ) 
            {
                challenge[i] = (byte)0;
            }

            for (int i = 0; i < 32; i++) 
            {
                cryptoBlock[i] = (byte)0;
            }
        }

        //
        // =======================================================
        // constructor of NortavioIsoTableItem
        // =======================================================
        public NortavioIsoTableItem(UInt32 tabIndex, NortavioIscReader iscReader, int rxDB_BlockCount, int rxDB_BlockSize, int txDB_BlockCount, int txDB_BlockSize) 
        {
            // Second constructor: buffers sized from the given block geometry. Negative or
            // overflowing products make the allocation throw.
            this.tabIndex = tabIndex;
            // As in the first constructor, the reader is stored as given and the PC bytes are
            // zeroed.
            this.iscReader = iscReader;

            class1Gen2PC[0] = 0;
            class1Gen2PC[1] = 0;
            class1Gen2XPC_W1[0] = 0;
            class1Gen2XPC_W1[1] = 0;

            // One security-status byte per received block.
            securityStatus = new byte[rxDB_BlockCount];
            // The receive buffer gets exactly rxDB_BlockCount times rxDB_BlockSize bytes. For
            // example, 64 blocks of 4 bytes give 256 bytes, where the first constructor gives
            // 8192.
            rxPubData = new byte[rxDB_BlockCount * rxDB_BlockSize];
            // The transmit geometry is independent of the receive geometry. Each array takes its
            // own product, so the two buffers may differ in length.
            txPubData = new byte[txDB_BlockCount * txDB_BlockSize];

            for (int i = 0; i < 4; i++)
            {
                txCfgData[i] = new byte[4];
                rxCfgData[i] = new byte[4];
            }

            // The clearing loops use the same products as the allocations, so they stay within the
            // new arrays.
            for (int i=0; i < rxDB_BlockCount; i++ ) 
            {
                securityStatus[i] = (byte)0;
            }

            for (int i=0; i < txDB_BlockCount * txDB_BlockSize; i++ ) 
            {
                txPubData[i] = (byte)0;
            }

            for (int i=0; i < rxDB_BlockCount * rxDB_BlockSize; i++ ) 
            {
                rxPubData[i] = (byte)0;
            }

            // The memory banks keep their fixed 256 bytes here as well.
            for (int i=0; i < 256; i++ ) 
            {
                rxDB_EpcBank[i] = (byte)0;
                txDB_EpcBank[i] = (byte)0;
            }

            for (int i=0; i < 256; i++ ) 
            {
                rxDB_TidBank[i] = (byte)0;
                txDB_TidBank[i] = (byte)0;
            }

            for (int i=0; i < 256; i++ ) 
            {
                rxDB_ResBank[i] = (byte)0;
                txDB_ResBank[i] = (byte)0;
            }

            for (int i=0; i < 8; i++) 
            {
                antNumber[i] = (byte)0;
                antStatus[i] = (byte)0;
                antRSSI[i] = (byte)0;
            }
            
            for (int i=0; i < 10; i++ ) 
            {
                challenge[i] = (byte)0;
            }

            for (int i = 0; i < 32; i++) 
            {
                cryptoBlock[i] = (byte)0;
            }
        }

        //
        // =======================================================
        // destructor of NortavioIsoTableItem
        // =======================================================
        ~NortavioIsoTableItem() 
        {
            // The finalizer and Dispose() both end in Dispose(bool). The only effect is the
            // disposed flag, so calling it repeatedly is harmless.
            Dispose(false);
        }

        //
        // =======================================================
        // Dispose()
        // =======================================================
        public void Dispose() 
        {
            // Passes true to mark an explicit call. Dispose(bool) does not branch on the argument,
            // so this path and the finalizer path end in the same state.
            Dispose(true);
            // Prevents the finalizer from running a second time after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        //
        // =======================================================
        // Dispose(disposing)
        // =======================================================
        private void Dispose(bool disposing) 
        {
            // Only marks the item as disposed. The buffers stay allocated and usable.
            if(!this.disposed) 
            {
                // Once set it stays true. No member resets it, and no member reads it to refuse
                // further use.
                this.disposed = true;
            }
        } 
        
        //
        // =======================================================
        // GetUid()
        //
        public override String GetUid()
        {
            // Hex form of the whole UID as stored.
            return FeHexConvert.ByteArrayToHexString(uid);
        }

        // 
        // =======================================================
        // GetIsoManufacturer 
        //			
        // Returns the string name for ISO15693 tags identified
        // via their UID. Returns "" if no manufacturer.
        // =======================================================
        public String GetISO15693Manufacturer()
        {
            // Only ISO 15693 tags carry the manufacturer in uid[1]. Every other type gets "".
            if (transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO15693)
            {
                // uid[1] is read without a length check, so an ISO 15693 entry needs a uid of at
                // least two bytes when this is called.
                return GetISO15693Manufacturer(uid[1]);
            }

            // Every other transponder type returns here without touching uid, so a null uid is
            // harmless for those types.
            return "";
        }
        
        //
        // =======================================================
        // GetIsoManufacturer 
        //			
        // Returns the string name for ISO14443-A tags identified
        // via their UID. Returns "" if no manufacturer.
        //
        public String GetISO14443AManufacturer()
        {
            // Both layouts pass the selected byte to the same manufacturer lookup used for ISO
            // 15693.
            if(transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO14443A)
            {
                // trInfo bit 2 selects the longer UID form with the manufacturer at uid[9].
                // Otherwise any of optInfo bits 0..1 selects uid[7]. The length checks keep both
                // reads in range.
                if((trInfo & 0x04) != 0 && uid.Length >= 10)
                {
                    // Example: a 10-byte uid with trInfo 0x04 reads uid[9]. With trInfo 0x04 and a
                    // 9-byte uid this test fails, and the optInfo test below can still select
                    // uid[7].
                    return GetISO15693Manufacturer(uid[9]);
                }
                else if((optInfo & 0x03) > 0 && uid.Length >= 8)
                {
                    // Example: trInfo 0x00, optInfo 0x01 and an 8-byte uid read uid[7]. optInfo
                    // 0x04 has both low bits clear and skips this branch.
                    return GetISO15693Manufacturer(uid[7]);
                }
            }

            // Also reached when the type is ISO 14443-A but neither layout applies. Examples are
            // trInfo 0x00 with optInfo 0x00, or a uid shorter than the selected position.
            return "";
        }
        
        //
        // =======================================================
        // IsDataValid(dataID)
        // =======================================================
        public override bool IsDataValid(string dataID) 
        {
            // Validity reflects what the last inventory filled in. Callers should test it before
            // trusting GetData, since GetData returns stored values whether valid or not.
            if(dataID.Equals("DATA_TRTYPE")) 
            {
                // DATA_TRTYPE is valid whenever the UID was read. The type value itself is not
                // tested.
                return isUid;
            }
            if(dataID.Equals("DATA_SNR")) 
            {
                // SNR counts as valid only for these type codes. Other codes report false even
                // when a UID is present.
                if(transponderType <= 0x01
                || (transponderType >= 0x03 && transponderType <= 0x08)
                || transponderType == 0x80
                || transponderType == 0x81
                || transponderType == 0x83
                || transponderType == 0x84
                || transponderType == 0x88
                || transponderType == 0x89) 
                {
                    // The accepted codes are 0x00, 0x01, 0x03 to 0x08, 0x80, 0x81, 0x83, 0x84,
                    // 0x88 and 0x89. For example, 0x02 and 0x82 report false even when isUid is
                    // true.
                    return isUid;
                }
                else 
                {
                    return false;
                }
            }
            if(dataID.Equals("DATA_EPC")) 
            {
                // DATA_EPC and DATA_EPC_TYPE follow isEpc alone. Unlike GetData for DATA_EPC,
                // neither the uid length nor epcType is checked here.
                return isEpc;
            }
            if(dataID.Equals("DATA_EPC_TYPE")) 
            {
                return isEpc;
            }
            // For other types this falls through the remaining checks and ends in false.
            if(dataID.Equals("DATA_DSFID")) 
            {
                // Accepted for codes 0x00, 0x01 and the ISO 15693 code. For those, DSFID validity
                // follows the UID flag.
                if(transponderType <= 0x01 
                || transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO15693) 
                {
                    return isUid;
                }
            }
            if(dataID.Equals("DATA_TRINFO")) 
            {
                // For other types the string form goes on to test the later names, none of which
                // match, and ends at the final false. The numeric form returns false at once, so
                // both answer the same.
                if(transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO14443A) 
                {
                    return isUid;
                }
            }
            if(dataID.Equals("DATA_OPTINFO")) 
            {
                if(transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO14443A)
                {
                    return isUid;
                }
            }
            // AFI has its own flag rather than sharing isUid. Writing AFI through SetData does not
            // change it.
            if(dataID.Equals("DATA_AFI")) 
            {
                return isAFI;
            }
            if(dataID.Equals("DATA_IC_REF")) 
            {
                return isSysInfo;
            }
            if(dataID.Equals("DATA_IS_SELECTED")) 
            {
                return isSelected;
            }
            if(dataID.Equals("DATA_IS_ISO14443_4_INFO")) 
            {
                return isISO14443_4Info;
            }
            // Both IDs are answered by the flag, so a block size of 0 with the flag set reports as
            // valid.
            if(dataID.Equals("DATA_BLOCK_SIZE") || dataID.Equals("DATA_IS_BLOCK_SIZE_SET"))
            {
                return isBlockSizeSet;
            }
            // Memory size shares the system-info flag with DATA_IC_REF.
            if(dataID.Equals("DATA_MEM_SIZE")) 
            {
                return isSysInfo;
            }
            // Block data is never reported as valid through this call, whatever the buffers hold.
            if(dataID.Equals("DATA_SEC_STATUS") || dataID.Equals("DATA_TxDB") || dataID.Equals("DATA_RxDB") 
            || dataID.Equals("DATA_TxCB") || dataID.Equals("DATA_RxCB")) 
            {
                return false;
            }
            // RSSI validity follows isRSSI only. antCount is not consulted here, though GetRSSI
            // also requires it to be 1..8.
            if(dataID.Equals("DATA_ANT_RSSI")) 
            {
                return isRSSI;
            }
            // Any unlisted name reports false. This includes names that GetData accepts, such as
            // DATA_PROTOINFO, DATA_FSCI or DATA_VALUE.
            return false;
        }

        //
        // =======================================================
        // IsDataValid(dataID)
        // =======================================================
        public override bool IsDataValid(long dataID) 
        {
            // Mirrors the string form case for case. An ID added or changed in one needs the same
            // change in the other to keep both answers equal.
            switch(dataID) 
            {
                case NortavioIscCore.DATA_TRTYPE:
                {
                    return isUid;
                }
                case NortavioIscCore.DATA_SNR:
                {
                    if(transponderType <= 0x01
                    || (transponderType >= 0x03 && transponderType <= 0x08)
                    || transponderType == 0x80
                    || transponderType == 0x81
                    || transponderType == 0x83
                    || transponderType == 0x84
                    || transponderType == 0x88
                    || transponderType == 0x89) 
                    {
                        return isUid;
                    }
                    else 
                    {
                        return false;
                    }
                }
                case NortavioIscCore.DATA_EPC:
                {
                    return isEpc;
                }
                case NortavioIscCore.DATA_EPC_TYPE:
                {
                    return isEpc;
                }
                case NortavioIscCore.DATA_DSFID:
                {
                    if(transponderType <= 0x01 
                    || transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO15693) 
                    {
                        return isUid;
                    }
                    else 
                    {
                        return false;
                    }
                }
                case NortavioIscCore.DATA_TRINFO:
                {
                    if(transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO14443A) 
                    {
                        return isUid;
                    }
                    else 
                    {
                        return false;
                    }
                }
                case NortavioIscCore.DATA_OPTINFO:
                {
                    if(transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO14443A) 
                    {
                        return isUid;
                    }
                    else 
                    {
                        return false;
                    }
                }
                case NortavioIscCore.DATA_AFI:
                {
                    return isAFI;
                }
                case NortavioIscCore.DATA_IC_REF:
                {
                    return isSysInfo;
                }
                case NortavioIscCore.DATA_IS_SELECTED:
                {
                    return isSelected;
                }
                case NortavioIscCore.DATA_IS_ISO14443_4_INFO:
                {
                    return isISO14443_4Info;
                }
                case NortavioIscCore.DATA_BLOCK_SIZE:
                {
                    return isBlockSizeSet;
                }
                case NortavioIscCore.DATA_IS_BLOCK_SIZE_SET:
                {
                    return isBlockSizeSet;
                }
                case NortavioIscCore.DATA_MEM_SIZE:
                {
                    return isSysInfo;
                }
                case NortavioIscCore.DATA_SEC_STATUS:
                case NortavioIscCore.DATA_TxDB: 
                case NortavioIscCore.DATA_RxDB:
                case NortavioIscCore.DATA_TxCB: 
                case NortavioIscCore.DATA_RxCB:
                {
                    return false;
                }                
                case NortavioIscCore.DATA_ANT_RSSI:
                {
                    return isRSSI;
                }
                // IDs such as DATA_PROTOINFO, DATA_EPC_HEADER, DATA_IS_EPC or DATA_VALUE land here
                // and report false, though GetData serves them.
                default:
                {
                    return false;
                }
            }
        }

        //
        // ======================================================= 
        // GetData(dataList)
        // =======================================================
        public override int GetData(string dataID, out bool data) 
        {
            // The out value is false for every unsupported ID, together with
            // NORTAVIO_ERROR_TABLEITEM_INVALID.
            data = false;
            
            // Names are matched with string.Equals, which compares ordinally and is
            // case-sensitive. A null dataID throws on this first call.
            if(dataID.Equals("DATA_IS_BLOCK_SIZE_SET")) 
            {
                data = isBlockSizeSet;
                return NortavioIscCore.NORTAVIO_ERROR_OK;
            }
            if(dataID.Equals("DATA_IS_SELECTED")) 
            {
                data = isSelected;
                return NortavioIscCore.NORTAVIO_ERROR_OK;
            }
            if(dataID.Equals("DATA_IS_ISO14443_4_INFO")) 
            {
                data = isISO14443_4Info;
                return NortavioIscCore.NORTAVIO_ERROR_OK;
            }
            if(dataID.Equals("DATA_IS_EPC")) 
            {
                data = isEpc;
                return NortavioIscCore.NORTAVIO_ERROR_OK;
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // GetData(dataList)
        // =======================================================
        public override int GetData(long dataId, out bool data) 
        {
            // data starts false, so the error path hands the caller a defined value.
            data = false;

            // Each case assigns and breaks to the shared OK return. Only the default returns
            // early, with the error.
            switch(dataId) 
            {
                case NortavioIscCore.DATA_IS_BLOCK_SIZE_SET:
                {
                    data = isBlockSizeSet;
                    break;
                }
                case NortavioIscCore.DATA_IS_SELECTED:
                {
                    data = isSelected;
                    break;
                }
                case NortavioIscCore.DATA_IS_ISO14443_4_INFO:
                {
                    data = isISO14443_4Info;
                    break;
                }
                case NortavioIscCore.DATA_IS_EPC:
                {
                    data = isEpc;
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // GetData(dataList)
        // =======================================================
        public override int GetData(string dataID, out byte data) 
        {
            // The string overloads only map names to numeric IDs. A name missing here cannot be
            // reached by string even if the numeric switch supports it.
            data = 0;
            
            if(dataID.Equals("DATA_TRTYPE")) 
            {
                return GetData(NortavioIscCore.DATA_TRTYPE, out data);
            }
            if(dataID.Equals("DATA_EPC_TYPE")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_TYPE, out data);
            }
            if(dataID.Equals("DATA_AFI")) 
            {
                return GetData(NortavioIscCore.DATA_AFI, out data);
            }
            if(dataID.Equals("DATA_DSFID")) 
            {
                return GetData(NortavioIscCore.DATA_DSFID, out data);
            }
            if(dataID.Equals("DATA_TRINFO")) 
            {
                return GetData(NortavioIscCore.DATA_TRINFO, out data);
            }
            if(dataID.Equals("DATA_PROTOINFO")) 
            {
                return GetData(NortavioIscCore.DATA_PROTOINFO, out data);
            }
            if(dataID.Equals("DATA_OPTINFO")) 
            {
                return GetData(NortavioIscCore.DATA_OPTINFO, out data);
            }
            if(dataID.Equals("DATA_FSCI")) 
            {
                return GetData(NortavioIscCore.DATA_FSCI, out data);
            }
            if(dataID.Equals("DATA_FWI")) 
            {
                return GetData(NortavioIscCore.DATA_FWI, out data);
            }
            if(dataID.Equals("DATA_DSI")) 
            {
                return GetData(NortavioIscCore.DATA_DSI, out data);
            }
            if(dataID.Equals("DATA_DRI")) 
            {
                return GetData(NortavioIscCore.DATA_DRI, out data);
            }
            if(dataID.Equals("DATA_NAD")) 
            {
                return GetData(NortavioIscCore.DATA_NAD, out data);
            }
            if(dataID.Equals("DATA_CID")) 
            {
                return GetData(NortavioIscCore.DATA_CID, out data);
            }
            if(dataID.Equals("DATA_IC_REF")) 
            {
                return GetData(NortavioIscCore.DATA_IC_REF, out data);
            }
            if(dataID.Equals("DATA_IS_SELECTED")) 
            {
                return GetData(NortavioIscCore.DATA_IS_SELECTED, out data);
            }
            if(dataID.Equals("DATA_IS_ISO14443_4_INFO")) 
            {
                return GetData(NortavioIscCore.DATA_IS_ISO14443_4_INFO, out data);
            }
            if(dataID.Equals("DATA_IS_EPC")) 
            {
                return GetData(NortavioIscCore.DATA_IS_EPC, out data);
            }
            if(dataID.Equals("DATA_BLOCK_SIZE")) 
            {
                return GetData(NortavioIscCore.DATA_BLOCK_SIZE, out data);
            }
            if(dataID.Equals("DATA_IS_BLOCK_SIZE_SET")) 
            {
                return GetData(NortavioIscCore.DATA_IS_BLOCK_SIZE_SET, out data);
            }
            // Names with no byte form end here, such as DATA_SNR, DATA_EPC, DATA_MEM_SIZE,
            // DATA_EPC_HEADER or DATA_VALUE.
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // GetData(dataList)
        // =======================================================
        public override int GetData(long dataId, out byte data) 
        {
            // Values are copied as stored, and no validity flag is checked. DATA_EPC_TYPE, for
            // example, is returned here without the isEpc test that the uint and string getters
            // apply.
            data = 0;

            switch(dataId) 
            {
                case NortavioIscCore.DATA_TRTYPE:
                {
                    data = transponderType;
                    break;
                }
                case NortavioIscCore.DATA_EPC_TYPE:
                {
                    data = epcType;
                    break;
                }            
                case NortavioIscCore.DATA_AFI:
                {
                    data = AFI;
                    break;
                }            
                case NortavioIscCore.DATA_DSFID:
                {
                    data = DsfID;
                    break;
                }
                case NortavioIscCore.DATA_TRINFO:
                {
                    data = trInfo;
                    break;
                }
                case NortavioIscCore.DATA_OPTINFO:
                {
                    data = optInfo;
                    break;
                }
                case NortavioIscCore.DATA_PROTOINFO:
                {
                    data = protoInfo;
                    break;
                }
                case NortavioIscCore.DATA_FSCI:
                {
                    // FSCI, FWI, DSI and DRI come back as the whole stored byte. The bit widths
                    // noted beside the fields are not applied as masks.
                    data = FSCI;
                    break;
                }
                case NortavioIscCore.DATA_FWI:
                {
                    data = FWI;
                    break;
                }
                case NortavioIscCore.DATA_DSI:
                {
                    data = DSI;
                    break;
                }
                case NortavioIscCore.DATA_DRI:
                {
                    data = DRI;
                    break;
                }
                case NortavioIscCore.DATA_NAD:
                {
                    data = NAD;
                    break;
                }
                case NortavioIscCore.DATA_CID:
                {
                    data = CID;
                    break;
                }
                case NortavioIscCore.DATA_IC_REF:
                {
                    data = ICRef;
                    break;
                }
                case NortavioIscCore.DATA_IS_SELECTED:
                {                    
                    // Flags are returned as 0x01 or 0x00, not as the raw bool.
                    if(isSelected) 
                    {
                        data = 0x01;
                    }
                    else 
                    {
                        data = 0x00;
                    }
                    break;
                }
                case NortavioIscCore.DATA_IS_ISO14443_4_INFO:
                {                    
                    if(isISO14443_4Info) 
                    {
                        data = 0x01;
                    }
                    else 
                    {
                        data = 0x00;
                    }
                    break;
                }
                case NortavioIscCore.DATA_IS_EPC:
                {                    
                    if(isEpc) 
                    {
                        data = 0x01;
                    }
                    else 
                    {
                        data = 0x00;
                    }
                    break;
                }
                case NortavioIscCore.DATA_BLOCK_SIZE:
                {
                    // blockSize is returned whether or not isBlockSizeSet is true. Read
                    // DATA_IS_BLOCK_SIZE_SET to know if the value was set.
                    data = blockSize;
                    break;
                }
                case NortavioIscCore.DATA_IS_BLOCK_SIZE_SET:
                {                    
                    if(isBlockSizeSet) 
                    {
                        data = 0x01;
                    }
                    else 
                    {
                        data = 0x00;
                    }
                    break;
                }

                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // GetData(dataList)
        // =======================================================
        public override int GetData(string dataID, out byte[] data) 
        {
            // data stays null for every unknown name, so a caller can test either the code or the
            // array.
            data = null;

            if(dataID.Equals("DATA_SNR")) 
            {
                return GetData(NortavioIscCore.DATA_SNR, out data);
            }
            if(dataID.Equals("DATA_EPC")) 
            {
                return GetData(NortavioIscCore.DATA_EPC, out data);
            }
            if(dataID.Equals("DATA_TRTYPE")) 
            {
                return GetData(NortavioIscCore.DATA_TRTYPE, out data);
            }
            if(dataID.Equals("DATA_EPC_TYPE")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_TYPE, out data);
            }
            if(dataID.Equals("DATA_AFI")) 
            {
                return GetData(NortavioIscCore.DATA_AFI, out data);
            }
            if(dataID.Equals("DATA_DSFID")) 
            {
                return GetData(NortavioIscCore.DATA_DSFID, out data);
            }
            if(dataID.Equals("DATA_TRINFO")) 
            {
                return GetData(NortavioIscCore.DATA_TRINFO, out data);
            }
            if(dataID.Equals("DATA_OPTINFO")) 
            {
                return GetData(NortavioIscCore.DATA_OPTINFO, out data);
            }
            if(dataID.Equals("DATA_PROTOINFO"))
            {
                return GetData(NortavioIscCore.DATA_PROTOINFO, out data);
            }
            if(dataID.Equals("DATA_FSCI")) 
            {
                return GetData(NortavioIscCore.DATA_FSCI, out data);
            }
            if(dataID.Equals("DATA_FWI")) 
            {
                return GetData(NortavioIscCore.DATA_FWI, out data);
            }
            if(dataID.Equals("DATA_DSI")) 
            {
                return GetData(NortavioIscCore.DATA_DSI, out data);
            }
            if(dataID.Equals("DATA_DRI")) 
            {
                return GetData(NortavioIscCore.DATA_DRI, out data);
            }
            if(dataID.Equals("DATA_NAD")) 
            {
                return GetData(NortavioIscCore.DATA_NAD, out data);
            }
            if(dataID.Equals("DATA_CID")) 
            {
                return GetData(NortavioIscCore.DATA_CID, out data);
            }
            if(dataID.Equals("DATA_MEM_SIZE")) 
            {
                return GetData(NortavioIscCore.DATA_MEM_SIZE, out data);
            }
            if(dataID.Equals("DATA_IC_REF")) 
            {
                return GetData(NortavioIscCore.DATA_IC_REF, out data);
            }
            if(dataID.Equals("DATA_IS_SELECTED")) 
            {
                return GetData(NortavioIscCore.DATA_IS_SELECTED, out data);
            }
            if(dataID.Equals("DATA_IS_ISO14443_4_INFO")) 
            {
                return GetData(NortavioIscCore.DATA_IS_ISO14443_4_INFO, out data);
            }
            if(dataID.Equals("DATA_BLOCK_SIZE"))
            {
                return GetData(NortavioIscCore.DATA_BLOCK_SIZE, out data);
            }
            if(dataID.Equals("DATA_IS_BLOCK_SIZE_SET")) 
            {
                return GetData(NortavioIscCore.DATA_IS_BLOCK_SIZE_SET, out data);
            }
            if(dataID.Equals("DATA_EPC_CL1_GEN2_PC")) 
            {
                return GetData( NortavioIscCore.DATA_EPC_CL1_GEN2_PC, out data);
            }
            // DATA_MEM_SIZE appears in this list but not in the byte, uint, long or string lists.
            // Memory size is therefore readable only as the two-byte array.
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // GetData(dataList)
        // =======================================================
        public override int GetData(long dataId, out byte[] data) 
        {
            // Every successful case allocates a fresh array, so the caller never holds a reference
            // into the item's own buffers.
            data = null;
            switch(dataId) 
            {
                case NortavioIscCore.DATA_SNR:
                {
                    // An empty UID is reported as NORTAVIO_ERROR_DATA_EMPTY. A null uid is not checked
                    // and would throw.
                    if(uid.Length == 0) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_EMPTY;
                    }
                    // The caller gets a copy, so changing it does not alter the stored UID.
                    data = new byte[uid.Length];
                    for(int i = 0; i < uid.Length; i++) 
                    {
                        data[i] = uid[i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_EPC:
                {
                    // The empty test runs before the isEpc test. An empty uid therefore reports
                    // NORTAVIO_ERROR_DATA_EMPTY even when no EPC is available.
                    if(uid.Length == 0) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_EMPTY;
                    }
                    if(!isEpc) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
                    }
                    // Only the listed EPC types produce data. For any other epcType, data stays
                    // null while the method still returns NORTAVIO_ERROR_OK.
                    switch(epcType) 
                    {
                        case NortavioIscCore.EPC_TYPE_EPC_96BIT: 
                        {
                            // A 96-bit EPC is the first 12 bytes of uid, and the 64-bit types use
                            // the first 8.
                            data = new byte[12];
                            // uid must hold at least 12 bytes here. Only emptiness is checked
                            // above, so a shorter array makes this index throw.
                            for(int i = 0; i < 12; i++) 
                            {
                                data[i] = uid[i];
                            }
                            break;
                        }
                        case NortavioIscCore.EPC_TYPE_SGTIN_64BIT: 
                        case NortavioIscCore.EPC_TYPE_GID_64BIT: 
                        case NortavioIscCore.EPC_TYPE_SSCC_64BIT: 
                        {
                            data = new byte[8];
                            // The three 64-bit types need at least eight uid bytes and copy
                            // exactly the first eight.
                            for(int i = 0; i < 8; i++) 
                            {
                                data[i] = uid[i];
                            }
                            break;
                        }
                        default: 
                        {
                            // nothing to do
                            break;
                        }
                    }
                    break;
                }
                case NortavioIscCore.DATA_TRTYPE: 
                {
                    // Single-byte items come back as a new one-element array on each call, so the
                    // caller may keep or change it freely.
                    data = new byte[1];
                    data[0] = transponderType;
                    break;
                }
                case NortavioIscCore.DATA_EPC_TYPE: 
                {
                    data = new byte[1];
                    data[0] = epcType;
                    break;
                }
                case NortavioIscCore.DATA_AFI: 
                {
                    data = new byte[1];
                    data[0] = AFI;
                    break;
                }
                case NortavioIscCore.DATA_DSFID: 
                {
                    data = new byte[1];
                    data[0] = DsfID;
                    break;
                }
                case NortavioIscCore.DATA_TRINFO: 
                {
                    data = new byte[1];
                    data[0] = trInfo;
                    break;
                }
                case NortavioIscCore.DATA_OPTINFO: 
                {
                    data = new byte[1];
                    data[0] = optInfo;
                    break;
                }
                case NortavioIscCore.DATA_PROTOINFO: 
                {
                    data = new byte[1];
                    data[0] = protoInfo;
                    break;
                }
                case NortavioIscCore.DATA_FSCI: 
                {
                    // These cases return at once instead of breaking. The result is the same
                    // NORTAVIO_ERROR_OK.
                    data = new byte[1];
                    data[0] = FSCI;
                    return NortavioIscCore.NORTAVIO_ERROR_OK;
                }
                case NortavioIscCore.DATA_FWI: 
                {
                    data = new byte[1];
                    data[0] = FWI;
                    return NortavioIscCore.NORTAVIO_ERROR_OK;
                }
                case NortavioIscCore.DATA_DSI: 
                {
                    data = new byte[1];
                    data[0] = DSI;
                    return NortavioIscCore.NORTAVIO_ERROR_OK;
                }
                case NortavioIscCore.DATA_DRI: 
                {
                    data = new byte[1];
                    data[0] = DRI;
                    return NortavioIscCore.NORTAVIO_ERROR_OK;
                }
                case NortavioIscCore.DATA_NAD: 
                {
                    data = new byte[1];
                    data[0] = NAD;
                    return NortavioIscCore.NORTAVIO_ERROR_OK;
                }
                case NortavioIscCore.DATA_CID: 
                {
                    data = new byte[1];
                    data[0] = CID;
                    return NortavioIscCore.NORTAVIO_ERROR_OK;
                }
                case NortavioIscCore.DATA_MEM_SIZE: 
                {
                    data = new byte[2];
                    // Big-endian two-byte form of the low 16 bits. For example, memSize 0x1234
                    // gives {0x12, 0x34}, and bits above 16 are dropped.
                    data[0] = (byte)(memSize >> 8 & 0xFF);
                    data[1] = (byte)(memSize & 0xFF);
                    break;
                }
                case NortavioIscCore.DATA_IC_REF: 
                {
                    data = new byte[1];
                    data[0] = ICRef;
                    break;
                }
                case NortavioIscCore.DATA_IS_SELECTED: 
                {
                    // Flags become a one-byte array holding 0x01 or 0x00, the same values as the
                    // byte and uint forms.
                    data = new byte[1];
                    if(isSelected) 
                    {
                        data[0] = 0x01;
                    }
                    else 
                    {
                        data[0] = 0x00;
                    }
                    break;
                }
                case NortavioIscCore.DATA_IS_ISO14443_4_INFO: 
                {
                    data = new byte[1];
                    if(isISO14443_4Info) 
                    {
                        data[0] = 0x01;
                    }
                    else 
                    {
                        data[0] = 0x00;
                    }
                    break;
                }
                case NortavioIscCore.DATA_BLOCK_SIZE:
                {
                    data = new byte[1];
                    data[0] = blockSize;
                    break;
                }
                case NortavioIscCore.DATA_IS_BLOCK_SIZE_SET: 
                {
                    data = new byte[1];
                    if(isBlockSizeSet) 
                    {
                        data[0] = 0x01;
                    }
                    else 
                    {
                        data[0] = 0x00;
                    }
                    break;
                }
                case NortavioIscCore.DATA_EPC_CL1_GEN2_PC: 
                {
                   // Bytes are copied in stored order, index 0 first. Stored {0x30, 0x00} comes
                   // back as {0x30, 0x00}, while the uint form of the same data reads 0x0030.
                   data = new byte[2];
                   for(int i = 0; i < 2; i++) 
                    {
                        data[i] = class1Gen2PC[i];
                    }
                    break;
                }
                default:
                {
                    // IDs with no byte-array form, for example DATA_EPC_HEADER and DATA_VALUE,
                    // return the error and leave data null.
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // GetData(blockData,blockNr, data)
        // =======================================================
        public override int GetData(string dataID, int blockNr, out byte[] data) 
        {
            // Only block-addressed IDs are listed. Scalar names such as DATA_SNR resolve to
            // nothing here and end in NORTAVIO_ERROR_TABLEITEM_INVALID.
            data = null;

            if(dataID.Equals("DATA_SEC_STATUS")) 
            {
                return GetData(NortavioIscCore.DATA_SEC_STATUS, blockNr, out data);
            }
            if(dataID.Equals("DATA_TxDB")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB, blockNr, out data);
            }
            if(dataID.Equals("DATA_TxDB_EPC_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB_EPC_BANK, blockNr, out data);
            }
            if(dataID.Equals("DATA_TxDB_TID_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB_TID_BANK, blockNr, out data);
            }
            if(dataID.Equals("DATA_TxDB_RES_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB_RES_BANK, blockNr, out data);
            }
            if(dataID.Equals("DATA_RxDB")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB, blockNr, out data);
            }
            if(dataID.Equals("DATA_RxDB_EPC_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB_EPC_BANK, blockNr, out data);
            }
            if(dataID.Equals("DATA_RxDB_TID_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB_TID_BANK, blockNr, out data);
            }
            if(dataID.Equals("DATA_RxDB_RES_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB_RES_BANK, blockNr, out data);
            }
            if(dataID.Equals("DATA_TxCB")) 
            {
                return GetData(NortavioIscCore.DATA_TxCB, blockNr, out data);
            }
            if(dataID.Equals("DATA_RxCB")) 
            {
                return GetData(NortavioIscCore.DATA_RxCB, blockNr, out data);
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // GetData(blockData,blockNr, data)
        // =======================================================
        public override int GetData(long dataId, int blockNr, out byte[] data) 
        {
            int i;

            data = null;
            switch(dataId) 
            {
                case NortavioIscCore.DATA_RxCB:
                {
                    // Four configuration blocks of four bytes each exist, created in the
                    // constructor, so only block numbers 0..3 are accepted.
                    if(blockNr < 0 || blockNr >= 4) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[4];
                    for(i=0; i<4; i++)
                    {
                        // A fresh four-byte array is filled, so changing it does not alter the
                        // stored configuration block.
                        data[i] = rxCfgData[blockNr][i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxCB:
                {
                    if(blockNr < 0 || blockNr >= 4) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[4];
                    for(i=0; i<4; i++)
                    {
                        data[i] = txCfgData[blockNr][i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_SEC_STATUS:
                {
                    // The one-byte result is allocated before the range check. On an invalid block
                    // number the caller still receives a one-byte array along with the error code.
                    data = new byte[1];
                    // This bound uses the actual array length. That length is 256 with the first
                    // constructor and rxDB_BlockCount with the second.
                    if(blockNr < 0 || blockNr >= this.securityStatus.Length) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    // Exactly one status byte per block number. For example, blockNr 5 returns
                    // securityStatus[5].
                    data[0] = this.securityStatus[blockNr];
                    break;
                }
                case NortavioIscCore.DATA_TxDB:
                {
                    // Block blockNr covers bytes blockNr*blockSize to (blockNr+1)*blockSize-1. For
                    // example, blockSize 4 and blockNr 3 give bytes 12..15. The limit tested is
                    // the constant 8192, not the current array length.
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 8192) 
                    {
                        // Example: with blockSize 4, the highest accepted blockNr is 2047, whose
                        // last byte is (2047+1)*4-1 = 8191. blockNr 2048 gives 8195 and is
                        // rejected.
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    // With blockSize 0 (never set) every block number passes and an empty array is
                    // returned.
                    data = new byte[blockSize];
                    for(i = 0; i < blockSize; i++) 
                    {
                        data[i] = this.txPubData[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 8192) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockSize];
                    for(i = 0; i < blockSize; i++) 
                    {
                        data[i] = this.rxPubData[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB_EPC_BANK:
                {
                    // Same block arithmetic as above, checked against the 256-byte bank size.
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        // With blockSize 4, the banks accept blockNr 0 to 63. blockNr 64 would
                        // need byte (64+1)*4-1 = 259 and is rejected.
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockSize];
                    for(i = 0; i < blockSize; i++) 
                    {
                        data[i] = this.rxDB_EpcBank[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_EPC_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockSize];
                    for(i = 0; i < blockSize; i++) 
                    {
                        data[i] = this.txDB_EpcBank[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB_TID_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockSize];
                    for(i = 0; i < blockSize; i++) 
                    {
                        data[i] = this.rxDB_TidBank[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_TID_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockSize];
                    for(i = 0; i < blockSize; i++) 
                    {
                        data[i] = this.txDB_TidBank[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB_RES_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockSize];
                    for(i = 0; i < blockSize; i++) 
                    {
                        data[i] = this.rxDB_ResBank[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_RES_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockSize];
                    for(i = 0; i < blockSize; i++) 
                    {
                        data[i] = this.txDB_ResBank[blockNr * blockSize + i];
                    }
                    break;
                }
                default:
                {
                    // The configuration, security and bank IDs are handled above. Any other ID
                    // falls here, including the scalar ones.
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // GetData(dataList)
        // =======================================================
        public override int GetData(string dataID, int blockNr, int blockCnt, out byte[] data) 
        {
            // DATA_SEC_STATUS and the configuration blocks have no multi-block form, so their
            // names fall through to the error.
            data = null;

            if(dataID.Equals("DATA_TxDB")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_TxDB_EPC_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB_EPC_BANK, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_TxDB_TID_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB_TID_BANK, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_TxDB_RES_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB_RES_BANK, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_RxDB")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_RxDB_EPC_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB_EPC_BANK, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_RxDB_TID_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB_TID_BANK, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_RxDB_RES_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB_RES_BANK, blockNr, blockCnt, out data);
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // GetData(blockData,blockNr, blockCount, data)
        // =======================================================
        public override int GetData(long dataId, int blockNr, int blockCnt, out byte[] data) 
        {
            data = null;
            switch(dataId) 
            {
                case NortavioIscCore.DATA_RxDB: 
                {
                    // Multi-block reads accept a range only if (blockNr + blockCnt + 1) *
                    // blockSize - 1 is below 8192. For example, blockNr 0, blockCnt 2 and
                    // blockSize 4 give 11, which is accepted. blockCnt of zero or less is rejected
                    // before any copy.
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 8192) 
                    {
                        // Example: blockSize 4, blockNr 2046 and blockCnt 1 give (2046+1+1)*4-1 =
                        // 8191 and are accepted. blockNr 2047 with blockCnt 1 gives 8195 and is
                        // rejected.
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    // The result holds blockCnt whole blocks copied from byte offset blockNr *
                    // blockSize. For example, blockNr 2, blockCnt 3 and blockSize 4 copy bytes
                    // 8..19.
                    data = new byte[blockCnt*blockSize];
                    for(int i = 0; i < blockCnt*blockSize; i++) 
                    {
                        // The last byte read is (blockNr+blockCnt)*blockSize-1. With blockNr 2046,
                        // blockCnt 1 and blockSize 4 the copy covers bytes 8184..8187.
                        data[i] = this.rxPubData[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB: 
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 8192) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockCnt*blockSize];
                    for(int i = 0; i < blockCnt*blockSize; i++) 
                    {
                        data[i] = this.txPubData[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB_EPC_BANK:
                {
                    // The EPC, TID and reserved banks are fixed at 256 bytes in both constructors,
                    // so their limit is 256 and not 8192.
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        // Example with blockSize 4 and blockNr 0: blockCnt 63 gives (0+63+1)*4-1 =
                        // 255, which passes and copies 252 bytes. blockCnt 64 gives 259 and is
                        // rejected.
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockCnt*blockSize];
                    for(int i = 0; i < blockCnt*blockSize; i++) 
                    {
                        data[i] = this.rxDB_EpcBank[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_EPC_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockCnt*blockSize];
                    for(int i = 0; i < blockCnt*blockSize; i++) 
                    {
                        data[i] = this.txDB_EpcBank[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB_TID_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockCnt*blockSize];
                    for(int i = 0; i < blockCnt*blockSize; i++) 
                    {
                        data[i] = this.rxDB_TidBank[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_TID_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockCnt*blockSize];
                    for(int i = 0; i < blockCnt*blockSize; i++) 
                    {
                        data[i] = this.txDB_TidBank[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB_RES_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockCnt*blockSize];
                    for(int i = 0; i < blockCnt*blockSize; i++) 
                    {
                        data[i] = this.rxDB_ResBank[blockNr * blockSize + i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_RES_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = new byte[blockCnt*blockSize];
                    for(int i = 0; i < blockCnt*blockSize; i++) 
                    {
                        data[i] = this.txDB_ResBank[blockNr * blockSize + i];
                    }
                    break;
                }
                default:
                {
                    // Scalar IDs and the configuration and security IDs end here with data null.
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // GetData(dataList)
        // =======================================================
        public override int GetData(string dataID, out uint data) 
        {
            data = 0;
            
            if(dataID.Equals("DATA_TRTYPE")) 
            {
                return GetData(NortavioIscCore.DATA_TRTYPE, out data);
            }
            // DATA_EPC_HEADER has uint and string forms only. The byte and byte-array name lists
            // do not include it.
            if(dataID.Equals("DATA_EPC_HEADER")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_HEADER, out data);
            }
            if(dataID.Equals("DATA_EPC_TYPE")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_TYPE, out data);
            }
            if(dataID.Equals("DATA_AFI")) 
            {
                return GetData(NortavioIscCore.DATA_AFI, out data);
            }
            if(dataID.Equals("DATA_DSFID")) 
            {
                return GetData(NortavioIscCore.DATA_DSFID, out data);
            }
            if(dataID.Equals("DATA_TRINFO")) 
            {
                return GetData(NortavioIscCore.DATA_TRINFO, out data);
            }
            if(dataID.Equals("DATA_OPTINFO")) 
            {
                return GetData(NortavioIscCore.DATA_OPTINFO, out data);
            }
            if(dataID.Equals("DATA_PROTOINFO")) 
            {
                return GetData(NortavioIscCore.DATA_PROTOINFO, out data);
            }
            if(dataID.Equals("DATA_FSCI")) 
            {
                return GetData(NortavioIscCore.DATA_FSCI, out data);
            }
            if(dataID.Equals("DATA_FWI")) 
            {
                return GetData(NortavioIscCore.DATA_FWI, out data);
            }
            if(dataID.Equals("DATA_DSI")) 
            {
                return GetData(NortavioIscCore.DATA_DSI, out data);
            }
            if(dataID.Equals("DATA_DRI")) 
            {
                return GetData(NortavioIscCore.DATA_DRI, out data);
            }
            if(dataID.Equals("DATA_NAD")) 
            {
                return GetData(NortavioIscCore.DATA_NAD, out data);
            }
            if(dataID.Equals("DATA_CID")) 
            {
                return GetData(NortavioIscCore.DATA_CID, out data);
            }
            if(dataID.Equals("DATA_IC_REF")) 
            {
                return GetData(NortavioIscCore.DATA_IC_REF, out data);
            }
            if(dataID.Equals("DATA_IS_SELECTED")) 
            {
                return GetData(NortavioIscCore.DATA_IS_SELECTED, out data);
            }
            if(dataID.Equals("DATA_IS_ISO14443_4_INFO")) 
            {
                return GetData(NortavioIscCore.DATA_IS_ISO14443_4_INFO, out data);
            }
            if(dataID.Equals("DATA_BLOCK_SIZE"))
            {
                return GetData(NortavioIscCore.DATA_BLOCK_SIZE, out data);
            }
            if(dataID.Equals("DATA_VALUE")) 
            {
                return GetData(NortavioIscCore.DATA_VALUE, out data); 
            }
            if(dataID.Equals("DATA_IS_BLOCK_SIZE_SET")) 
            {
                return GetData(NortavioIscCore.DATA_IS_BLOCK_SIZE_SET, out data);
            }
            if(dataID.Equals("DATA_EPC_CL1_GEN2_PC")) 
            {
                return GetData( NortavioIscCore.DATA_EPC_CL1_GEN2_PC, out data);
            }
            // Names with no uint form end here, for example DATA_SNR, DATA_MEM_SIZE and DATA_EPC.
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // GetData(dataId, data)
        // =======================================================
        public override int GetData(long dataId, out uint data) 
        {
            data = 0;
            switch(dataId) 
            {
                case NortavioIscCore.DATA_TRTYPE:
                {
                    // Bytes widen to uint without sign extension, so a stored 0xFF becomes 255.
                    data = transponderType;
                    break;
                }
                case NortavioIscCore.DATA_EPC_HEADER:
                {
                    if(!isEpc) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
                    }
                    // The int header is widened to UInt32. It is only reached when isEpc is true,
                    // so it never carries the error code.
                    data = (UInt32)GetEpcHeader();
                    break;
                }
                case NortavioIscCore.DATA_EPC_TYPE:
                {
                    // Unlike the byte getter, the uint form of the EPC type requires isEpc.
                    if(!isEpc) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
                    }
                    data = epcType;
                    break;
                }
                case NortavioIscCore.DATA_AFI:
                {
                    data = AFI;
                    break;
                }
                case NortavioIscCore.DATA_DSFID:
                {
                    data = DsfID;
                    break;
                }
                case NortavioIscCore.DATA_TRINFO:
                {
                    data = trInfo;
                    break;
                }
                case NortavioIscCore.DATA_OPTINFO:
                {
                    data = optInfo;
                    break;
                }
                case NortavioIscCore.DATA_PROTOINFO:
                {
                    data = protoInfo;
                    break;
                }
                case NortavioIscCore.DATA_FSCI:
                {
                    data = FSCI;
                    break;
                }
                case NortavioIscCore.DATA_FWI:
                {
                    data = FWI;
                    break;
                }
                case NortavioIscCore.DATA_DSI:
                {
                    data = DSI;
                    break;
                }
                case NortavioIscCore.DATA_DRI:
                {
                    data = DRI;
                    break;
                }
                case NortavioIscCore.DATA_NAD:
                {
                    data = NAD;
                    break;
                }
                case NortavioIscCore.DATA_CID:
                {
                    data = CID;
                    break;
                }
                case NortavioIscCore.DATA_IC_REF:
                {
                    data = ICRef;
                    break;
                }
                case NortavioIscCore.DATA_IS_SELECTED:
                {                    
                    if(isSelected) 
                    {
                        data = 0x01;
                    }
                    else 
                    {
                        data = 0x00;
                    }
                    break;
                }
                case NortavioIscCore.DATA_IS_ISO14443_4_INFO:
                {                    
                    if(isISO14443_4Info) 
                    {
                        data = 0x01;
                    }
                    else 
                    {
                        data = 0x00;
                    }
                    break;
                }
                case NortavioIscCore.DATA_BLOCK_SIZE:
                {
                    data = blockSize;
                    break;
                }
                case NortavioIscCore.DATA_VALUE:
                {
                    // DATA_VALUE is only available through the uint getters.
                    data = DESFire_Value;
                    break;
                }
                case NortavioIscCore.DATA_IS_BLOCK_SIZE_SET:
                {                    
                    if(isBlockSizeSet) 
                    {
                        data = 0x01;
                    }
                    else 
                    {
                        data = 0x00;
                    }
                    break;
                }
                case NortavioIscCore.DATA_EPC_CL1_GEN2_PC:
                {
                    // class1Gen2PC[0] is the low byte here. For example, {0x30, 0x00} gives
                    // 0x0030.
                    data = (UInt32)(class1Gen2PC[0] + (class1Gen2PC[1] << 8));
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // GetData(dataList)
        // =======================================================
        public override int GetData(String dataID, out long data) 
        {
            // data starts at 0, so the error path leaves a defined value.
            data = 0;
            
            if(dataID.Equals("DATA_SNR")) 
            {
                return GetData(NortavioIscCore.DATA_SNR, out data);
            }
            if(dataID.Equals("DATA_EPC_DOMAIN")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_DOMAIN, out data);
            }
            if(dataID.Equals("DATA_EPC_OBJECT")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_OBJECT, out data);
            }
            if(dataID.Equals("DATA_EPC_SNR")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_SNR, out data);
            }
            if(dataID.Equals("DATA_EPC_CL1_GEN2_PC")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_CL1_GEN2_PC, out data);
            }
            // Only the serial number, the three EPC fields and the PC word have a long form.
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // GetData(dataId, data)
        // =======================================================
        public override int GetData(long dataId, out long data) 
        {
            data = 0;

            switch(dataId) 
            {
                case NortavioIscCore.DATA_SNR:
                {
                    // Only UIDs of at most eight bytes fit a long. Longer UIDs are reported as an
                    // invalid table item rather than truncated.
                    if(this.uid.GetLength(0) <= 8) 
                    {
                        // For an eight-byte uid the value has uid[0] in the top byte down to
                        // uid[7] in the low byte, as GetSerialNumberAsLong builds it.
                        data = GetSerialNumberAsLong();
                    }
                    else 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                    }
                    break;
                }
                case NortavioIscCore.DATA_EPC_DOMAIN: 
                {
                    if(!isEpc) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
                    }
                    // Each field is returned as its decoder produces it. For an epcType outside
                    // the four known types the value is 0, together with NORTAVIO_ERROR_OK.
                    data = GetEpcDomainManager();
                    break;
                }
                case NortavioIscCore.DATA_EPC_OBJECT:
                {
                    if(!isEpc) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
                    }
                    data = GetEpcObjectClass();
                    break;
                }
                case NortavioIscCore.DATA_EPC_SNR:
                {
                    if(!isEpc) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
                    }
                    data = GetEpcSerialNumber();
                    break;
                }
                case NortavioIscCore.DATA_EPC_CL1_GEN2_PC: 
                {
                    // Same byte order as the uint form: class1Gen2PC[0] is the low byte.
                    data = (Int64)(this.class1Gen2PC[0] + (this.class1Gen2PC[1] << 8));
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // GetData(dataList)
        // =======================================================
        public override int GetData(string dataID, out string data) 
        {
            data = null;

            if(dataID.Equals("DATA_SNR")) 
            {
                return GetData(NortavioIscCore.DATA_SNR, out data);
            }
            if(dataID.Equals("DATA_EPC")) 
            {
                return GetData(NortavioIscCore.DATA_EPC, out data);
            }
            if(dataID.Equals("DATA_EPC_HEADER")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_HEADER, out data);
            }
            if(dataID.Equals("DATA_EPC_DOMAIN")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_DOMAIN, out data);
            }
            if(dataID.Equals("DATA_EPC_OBJECT")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_OBJECT, out data);
            }
            if(dataID.Equals("DATA_EPC_SNR")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_SNR, out data);
            }
            if(dataID.Equals("DATA_TRTYPE")) 
            {
                return GetData(NortavioIscCore.DATA_TRTYPE, out data);
            }
            if(dataID.Equals("DATA_EPC_TYPE")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_TYPE, out data);
            }
            if(dataID.Equals("DATA_AFI")) 
            {
                return GetData(NortavioIscCore.DATA_AFI, out data);
            }
            if(dataID.Equals("DATA_DSFID")) 
            {
                return GetData(NortavioIscCore.DATA_DSFID, out data);
            }
            if(dataID.Equals("DATA_TRINFO")) 
            {
                return GetData(NortavioIscCore.DATA_TRINFO, out data);
            }
            if(dataID.Equals("DATA_OPTINFO")) 
            {
                return GetData(NortavioIscCore.DATA_OPTINFO, out data);
            }
            if(dataID.Equals("DATA_PROTOINFO")) 
            {
                return GetData(NortavioIscCore.DATA_PROTOINFO, out data);
            }
            if(dataID.Equals("DATA_FSCI")) 
            {
                return GetData(NortavioIscCore.DATA_FSCI, out data);
            }
            if(dataID.Equals("DATA_FWI")) 
            {
                return GetData(NortavioIscCore.DATA_FWI, out data);
            }
            if(dataID.Equals("DATA_DSI")) 
            {
                return GetData(NortavioIscCore.DATA_DSI, out data);
            }
            if(dataID.Equals("DATA_DRI")) 
            {
                return GetData(NortavioIscCore.DATA_DRI, out data);
            }
            if(dataID.Equals("DATA_NAD")) 
            {
                return GetData(NortavioIscCore.DATA_NAD, out data);
            }
            if(dataID.Equals("DATA_CID")) 
            {
                return GetData(NortavioIscCore.DATA_CID, out data);
            }
            if(dataID.Equals("DATA_IC_REF")) 
            {
                return GetData(NortavioIscCore.DATA_IC_REF, out data);
            }
            if(dataID.Equals("DATA_EPC_CL1_GEN2_PC")) 
            {
                return GetData(NortavioIscCore.DATA_EPC_CL1_GEN2_PC, out data);
            }
            // The flag IDs, DATA_BLOCK_SIZE, DATA_MEM_SIZE and DATA_VALUE have no string form and
            // end here.
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // GetData(dataId, data)
        // =======================================================
        public override int GetData(long dataId, out string data) 
        {
            data = null;

            switch(dataId) 
            {
                case NortavioIscCore.DATA_SNR: 
                {
                    // The whole uid is converted, whatever its length. No empty check is made,
                    // unlike in the byte-array getter.
                    data = FeHexConvert.ByteArrayToHexString(uid);
                    break;
                }
                case NortavioIscCore.DATA_TRTYPE: 
                {
                    data = FeHexConvert.ByteToHexString(transponderType);
                    break;
                }
                case NortavioIscCore.DATA_AFI: 
                {
                    data = FeHexConvert.ByteToHexString(AFI);
                    break;
                }
                case NortavioIscCore.DATA_DSFID: 
                {
                    data = FeHexConvert.ByteToHexString(DsfID);
                    break;
                }
                case NortavioIscCore.DATA_TRINFO: 
                {
                    data = FeHexConvert.ByteToHexString(trInfo);
                    break;
                }
                case NortavioIscCore.DATA_OPTINFO: 
                {
                    data = FeHexConvert.ByteToHexString(optInfo);
                    break;
                }
                case NortavioIscCore.DATA_PROTOINFO: 
                {
                    data = FeHexConvert.ByteToHexString(protoInfo);
                    break;
                }
                case NortavioIscCore.DATA_FSCI: 
                {
                    data = FeHexConvert.ByteToHexString(FSCI);
                    break;
                }
                case NortavioIscCore.DATA_FWI: 
                {
                    data = FeHexConvert.ByteToHexString(FWI);
                    break;
                }
                case NortavioIscCore.DATA_DSI: 
                {
                    data = FeHexConvert.ByteToHexString(DSI);
                    break;
                }
                case NortavioIscCore.DATA_DRI: 
                {
                    data = FeHexConvert.ByteToHexString(DRI);
                    break;
                }
                case NortavioIscCore.DATA_NAD: 
                {
                    data = FeHexConvert.ByteToHexString(NAD);
                    break;
                }
                case NortavioIscCore.DATA_CID: 
                {
                    data = FeHexConvert.ByteToHexString(CID);
                    break;
                }
                case NortavioIscCore.DATA_IC_REF:
                {
                    data = FeHexConvert.ByteToHexString(ICRef);
                    break;
                }
                // Every EPC item in string form requires isEpc and otherwise leaves data null.
                case NortavioIscCore.DATA_EPC_TYPE: 
                {
                    if(!isEpc) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
                    }
                    data = FeHexConvert.ByteToHexString(epcType);
                    break;
                }
                case NortavioIscCore.DATA_EPC_HEADER: 
                {
                    if(!isEpc) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
                    }
                    // Example: a 96-bit EPC whose uid[0] is 0x30 yields header 0x30, which is then
                    // passed to IntegerToHexString.
                    data = FeHexConvert.IntegerToHexString(GetEpcHeader());
                    break;
                }
                case NortavioIscCore.DATA_EPC_DOMAIN: 
                {
                    if(!isEpc) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
                    }
                    data = FeHexConvert.LongToHexString(GetEpcDomainManager());
                    break;
                }
                case NortavioIscCore.DATA_EPC_OBJECT: 
                {
                    if(!isEpc) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
                    }
                    data = FeHexConvert.LongToHexString(GetEpcObjectClass());
                    break;
                }
                case NortavioIscCore.DATA_EPC_SNR: 
                {
                    if(!isEpc) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
                    }
                    data = FeHexConvert.LongToHexString(GetEpcSerialNumber());
                    break;
                }
                case NortavioIscCore.DATA_EPC_CL1_GEN2_PC: 
                {
                    // The hex form keeps array order, byte 0 first, unlike the numeric forms which
                    // treat byte 0 as low.
                    data = FeHexConvert.ByteArrayToHexString(this.class1Gen2PC);
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // GetData(dataList)
        // =======================================================
        public override int GetData(string dataID, int blockNr, out string data) 
        {
            data = null;

            if(dataID.Equals("DATA_SEC_STATUS")) 
            {
                return GetData(NortavioIscCore.DATA_SEC_STATUS, blockNr, out data);
            }
            if(dataID.Equals("DATA_TxDB")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB, blockNr, out data);
            }
            if(dataID.Equals("DATA_TxDB_EPC_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB_EPC_BANK, blockNr, out data);
            }
            if(dataID.Equals("DATA_TxDB_TID_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB_TID_BANK, blockNr, out data);
            }
            if(dataID.Equals("DATA_TxDB_RES_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB_RES_BANK, blockNr, out data);
            }
            if(dataID.Equals("DATA_RxDB")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB, blockNr, out data);
            }
            if(dataID.Equals("DATA_RxDB_EPC_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB_EPC_BANK, blockNr, out data);
            }
            if(dataID.Equals("DATA_RxDB_TID_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB_TID_BANK, blockNr, out data);
            }
            if(dataID.Equals("DATA_RxDB_RES_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB_RES_BANK, blockNr, out data);
            }
            if(dataID.Equals("DATA_TxCB")) 
            {
                return GetData(NortavioIscCore.DATA_TxCB, blockNr, out data);
            }
            if(dataID.Equals("DATA_RxCB")) 
            {
                return GetData(NortavioIscCore.DATA_RxCB, blockNr, out data);
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // GetData(dataList)
        // =======================================================
        public override int GetData(long dataId, int blockNr, out string data) 
        {
            data = null;

            switch(dataId) 
            {
                case NortavioIscCore.DATA_RxCB:
                {
                    if (blockNr < 0 || blockNr >= 4) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    // Hex text of all four bytes of the selected block, starting at index 0.
                    data = FeHexConvert.ByteArrayToHexString(rxCfgData[blockNr], 0, 4);
                    break;
                }
                case NortavioIscCore.DATA_TxCB:
                {
                    if (blockNr < 0 || blockNr >= 4) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(txCfgData[blockNr], 0, 4);
                    break;
                }
                case NortavioIscCore.DATA_SEC_STATUS:
                {
                    // The bound is the real array length, as in the byte-array form, so both
                    // constructors' sizes are respected.
                    if (blockNr < 0 || blockNr >= this.securityStatus.Length) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    // Hex text of exactly one status byte at index blockNr.
                    data = FeHexConvert.ByteArrayToHexString(this.securityStatus, blockNr, 1);
                    break;
                }
                case NortavioIscCore.DATA_TxDB: 
                {
                    // Written as an exclusive bound. (blockNr+1)*blockSize > 8192 accepts the same
                    // block numbers as the -1 >= 8192 form used elsewhere.
                    if(blockNr < 0 || (blockNr+1)*blockSize > 8192) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    // blockSize bytes starting at offset blockNr*blockSize. For example, blockNr 3
                    // with blockSize 4 converts bytes 12..15.
                    data = FeHexConvert.ByteArrayToHexString(this.txPubData, blockNr * blockSize, blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB: 
                {
                    if(blockNr < 0 || (blockNr+1)*blockSize > 8192) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.rxPubData, blockNr * blockSize, blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB_EPC_BANK:
                {
                    if(blockNr < 0 || (blockNr+1)*blockSize - 1 >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.rxDB_EpcBank, blockNr * blockSize, blockSize);
                    break;
                }
                case NortavioIscCore.DATA_TxDB_EPC_BANK:
                {
                    if(blockNr < 0 || (blockNr+1)*blockSize - 1 >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.txDB_EpcBank, blockNr * blockSize, blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB_TID_BANK:
                {
                    if(blockNr < 0 || (blockNr+1)*blockSize - 1 >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.rxDB_TidBank, blockNr * blockSize, blockSize);
                    break;
                }
                case NortavioIscCore.DATA_TxDB_TID_BANK:
                {
                    if(blockNr < 0 || (blockNr+1)*blockSize - 1 >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.txDB_TidBank, blockNr * blockSize, blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB_RES_BANK:
                {
                    if(blockNr < 0 || (blockNr+1)*blockSize - 1 >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.rxDB_ResBank, blockNr * blockSize, blockSize);
                    break;
                }
                case NortavioIscCore.DATA_TxDB_RES_BANK:
                {
                    if(blockNr < 0 || (blockNr+1)*blockSize - 1 >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.txDB_ResBank, blockNr * blockSize, blockSize);
                    break;
                }
                default:
                {
                    // Scalar IDs fall here with data null.
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // GetData(dataList)
        // =======================================================
        public override int GetData(string dataID, int blockNr, int blockCnt, out string data) 
        {
            data = null;

            if(dataID.Equals("DATA_TxDB")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_TxDB_EPC_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB_EPC_BANK, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_TxDB_TID_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB_TID_BANK, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_TxDB_RES_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_TxDB_RES_BANK, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_RxDB")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_RxDB_EPC_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB_EPC_BANK, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_RxDB_TID_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB_TID_BANK, blockNr, blockCnt, out data);
            }
            if(dataID.Equals("DATA_RxDB_RES_BANK")) 
            {
                return GetData(NortavioIscCore.DATA_RxDB_RES_BANK, blockNr, blockCnt, out data);
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // GetData(dataId, blockNr, data)
        // =======================================================
        public override int GetData(long dataId, int blockNr, int blockCnt, out string data) 
        {
            data = null;

            switch(dataId) 
            {
                case NortavioIscCore.DATA_RxDB: 
                {
                    // Same multi-block range rule as the byte-array reader, written with an
                    // exclusive bound.
                    if(blockNr < 0 || blockCnt <= 0 || (blockNr + blockCnt + 1) * blockSize > 8192) 
                    {
                        // Reached, for example, by blockSize 4, blockNr 2047 and blockCnt 1, since
                        // (2047+1+1)*4 = 8196 is above 8192. blockNr 2046 gives exactly 8192 and
                        // passes.
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    // Example: blockNr 1, blockCnt 2 and blockSize 4 convert eight bytes, 4..11.
                    data = FeHexConvert.ByteArrayToHexString(this.rxPubData, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_TxDB: 
                {
                    if(blockNr < 0 || blockCnt <= 0 || (blockNr + blockCnt + 1) * blockSize > 8192) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.txPubData, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB_EPC_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.rxDB_EpcBank, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_TxDB_EPC_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.txDB_EpcBank, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB_TID_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.rxDB_TidBank, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_TxDB_TID_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.txDB_TidBank, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB_RES_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.rxDB_ResBank, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_TxDB_RES_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    data = FeHexConvert.ByteArrayToHexString(this.txDB_ResBank, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // SetData(dataId, bData)
        // =======================================================
        public override int SetData(string dataID, bool data) 
        {
            // Only three flags have bool setters. isUid, isAFI, isSysInfo, isISO14443_4Info and
            // isRSSI change only by direct field access.
            if(dataID.Equals("DATA_IS_SELECTED")) 
            {
                return SetData(NortavioIscCore.DATA_IS_SELECTED, data);
            }
            if(dataID.Equals("DATA_IS_EPC")) 
            {
                return SetData(NortavioIscCore.DATA_IS_EPC, data);
            }
            if(dataID.Equals("DATA_IS_BLOCK_SIZE_SET")) 
            {
                return SetData(NortavioIscCore.DATA_IS_BLOCK_SIZE_SET, data);
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }
        
        //
        // ======================================================= 
        // SetData(dataId, bData)
        // =======================================================
        public override int SetData(long dataId, bool data) 
        {
            switch(dataId) 
            {
                case NortavioIscCore.DATA_IS_BLOCK_SIZE_SET:
                {
                    // Setting the flag does not change blockSize. A false flag leaves the old size
                    // in place.
                    isBlockSizeSet = data;
                    break;
                }
                case NortavioIscCore.DATA_IS_SELECTED:
                {
                    isSelected = data;
                    break;
                }
                case NortavioIscCore.DATA_IS_EPC:
                {
                    // Clearing isEpc makes every EPC getter that checks it return
                    // NORTAVIO_ERROR_EPC_NOT_AVAILABLE from then on.
                    isEpc = data;
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // SetData(dataId, data)
        // =======================================================
        public override int SetData(string dataID, byte data) 
        {
            // DATA_AFI and DATA_DSFID store the byte as given. isAFI and isUid are not touched.
            if(dataID.Equals("DATA_DSFID")) 
            {
                return SetData(NortavioIscCore.DATA_DSFID, data);
            }
            if(dataID.Equals("DATA_AFI")) 
            {
                return SetData(NortavioIscCore.DATA_AFI, data);
            }
            if(dataID.Equals("DATA_BLOCK_SIZE")) 
            {
                return SetData(NortavioIscCore.DATA_BLOCK_SIZE, data);
            }
            if(dataID.Equals("DATA_IS_BLOCK_SIZE_SET")) 
            {
                return SetData(NortavioIscCore.DATA_IS_BLOCK_SIZE_SET, data);
            }
            if(dataID.Equals("DATA_IS_SELECTED")) 
            {
                return SetData(NortavioIscCore.DATA_IS_SELECTED, data);
            }
            if(dataID.Equals("DATA_IS_EPC")) 
            {
                return SetData(NortavioIscCore.DATA_IS_EPC, data);
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // SetData(dataId, data)
        // =======================================================
        public override int SetData(long dataId, byte data) 
        {            
            switch(dataId) 
            {
                case NortavioIscCore.DATA_BLOCK_SIZE:
                {
                    // Writing a block size always marks it as set, in every SetData overload that
                    // takes DATA_BLOCK_SIZE.
                    blockSize = data;
                    isBlockSizeSet = true;
                    break;
                }
                case NortavioIscCore.DATA_AFI:
                {
                    // Writing AFI does not set isAFI, so IsDataValid keeps giving its previous
                    // answer for DATA_AFI.
                    AFI = data;
                    break;
                }
                case NortavioIscCore.DATA_DSFID:
                {
                    DsfID = data;
                    break;
                }
                case NortavioIscCore.DATA_IS_BLOCK_SIZE_SET:
                {
                    // Any non-zero byte counts as true.
                    if(data != 0x00) 
                    {
                        isBlockSizeSet = true;
                    }
                    else 
                    {
                        isBlockSizeSet = false;
                    }
                    break;
                }
                case NortavioIscCore.DATA_IS_SELECTED:
                {
                    if(data != 0x00) 
                    {
                        isSelected = true;
                    }
                    else 
                    {
                        isSelected = false;
                    }
                    break;
                }
                case NortavioIscCore.DATA_IS_EPC:
                {
                    if(data != 0x00) 
                    {
                        isEpc = true;
                    }
                    else 
                    {
                        isEpc = false;
                    }
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }
        
        //
        // ======================================================= 
        // SetData(dataId, byteArray)
        // =======================================================
        public override int SetData(string dataID, byte[] data) 
        {
            // Byte-array data cannot be written by ID without a block number. Both overloads
            // always return an invalid table item.
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }
        
        //
        // ======================================================= 
        // SetData(dataId, data)
        // =======================================================
        public override int SetData(int dataID, byte[] data) 
        {            
            // Keyed by int rather than the long IDs used elsewhere. Both arguments are ignored.
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // SetData(dataID, blockNr, data)
        // =======================================================
        public override int SetData(string dataID, int blockNr, byte[] data) 
        {
            // Names map to the numeric block writer. DATA_SEC_STATUS resolves here but is refused
            // there.
            if(dataID.Equals("DATA_SEC_STATUS")) 
            {
                return SetData(NortavioIscCore.DATA_SEC_STATUS, blockNr, data);
            }
            if(dataID.Equals("DATA_TxDB")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB, blockNr, data);
            }
            if(dataID.Equals("DATA_TxDB_EPC_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB_EPC_BANK, blockNr, data);
            }
            if(dataID.Equals("DATA_TxDB_TID_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB_TID_BANK, blockNr, data);
            }
            if(dataID.Equals("DATA_TxDB_RES_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB_RES_BANK, blockNr, data);
            }
            if(dataID.Equals("DATA_RxDB")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB, blockNr, data);
            }
            if(dataID.Equals("DATA_RxDB_EPC_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB_EPC_BANK, blockNr, data);
            }
            if(dataID.Equals("DATA_RxDB_TID_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB_TID_BANK, blockNr, data);
            }
            if(dataID.Equals("DATA_RxDB_RES_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB_RES_BANK, blockNr, data);
            }
            if(dataID.Equals("DATA_TxCB")) 
            {
                return SetData(NortavioIscCore.DATA_TxCB, blockNr, data);
            }
            if(dataID.Equals("DATA_RxCB")) 
            {
                return SetData(NortavioIscCore.DATA_RxCB, blockNr, data);
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // SetData(dataID, blockNr, data)
        // =======================================================
        public override int SetData(long dataId, int blockNr, byte[] data) 
        {
            int i;

            switch(dataId) 
            {
                case NortavioIscCore.DATA_RxCB:
                {
                    if (blockNr < 0 || blockNr >= 4) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    // The configuration block needs four source bytes. Longer arrays are accepted,
                    // and only the first four are stored.
                    if(data.Length < 4) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }
                    for(i = 0; i < 4; i++) 
                    {
                        // The block is written in place, so the inner array object and any
                        // reference to it stay the same.
                        rxCfgData[blockNr][i] = data[i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxCB:
                {
                    if (blockNr < 0 || blockNr >= 4) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < 4) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }
                    for(i = 0; i < 4; i++) 
                    {
                        txCfgData[blockNr][i] = data[i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_SEC_STATUS:
                {
                    // Security status cannot be written through this method. It is always reported
                    // as an invalid data ID.
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
                case NortavioIscCore.DATA_TxDB: 
                {
                    // The same bound as the single-block reader. Any data block that can be
                    // written can therefore be read back.
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 8192) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    // Example: with blockSize 4, a 3-byte array is rejected. A 6-byte array passes
                    // and supplies its first four bytes.
                    if(data.Length < blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }

                    // Only the first blockSize bytes of data are copied, and extra bytes are
                    // ignored. A shorter array is rejected before anything is written, so a failed
                    // call leaves the table unchanged.
                    Array.Copy(data, 0, this.txPubData, blockNr * blockSize, blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB: 
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 8192) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }
                    // The receive-side cases copy in a loop, where the transmit side uses
                    // Array.Copy. Both write blockSize bytes taken from index 0 of data.
                    for(i = 0; i < blockSize; i++) 
                    {
                        rxPubData[blockNr * blockSize + i] = data[i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_EPC_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }

                    Array.Copy(data, 0, this.txDB_EpcBank, blockNr * blockSize, blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB_EPC_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }
                    for(i = 0; i < blockSize; i++) 
                    {
                        rxDB_EpcBank[blockNr * blockSize + i] = data[i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_TID_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }

                    Array.Copy(data, 0, this.txDB_TidBank, blockNr * blockSize, blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB_TID_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }
                    for(i = 0; i < blockSize; i++) 
                    {
                        rxDB_TidBank[blockNr * blockSize + i] = data[i];
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_RES_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }

                    Array.Copy(data, 0, this.txDB_ResBank, blockNr * blockSize, blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB_RES_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }
                    for(i = 0; i < blockSize; i++) 
                    {
                        rxDB_ResBank[blockNr * blockSize + i] = data[i];
                    }
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // SetData(dataID, blockNr, blockCnt, blockSize, data)
        // =======================================================
        public override int SetData(string dataID, int blockNr, int blockCnt, int blockSize, byte[] data) 
        {
            if(dataID.Equals("DATA_TxDB")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_TxDB_EPC_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB_EPC_BANK, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_TxDB_TID_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB_TID_BANK, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_TxDB_RES_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB_RES_BANK, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_RxDB")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_RxDB_EPC_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB_EPC_BANK, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_RxDB_TID_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB_TID_BANK, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_RxDB_RES_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB_RES_BANK, blockNr, blockCnt, blockSize, data);
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // SetData(dataId, blockNr, data)
        // =======================================================
        public override int SetData(long dataId, int blockNr, int blockCnt, int blockSize, byte[] data) 
        {
            // blockSize in this method is the parameter, which hides the field. The stored
            // blockSize is neither read nor changed here, so a caller may write with a different
            // block size than reads use.
            switch(dataId) 
            {
                case NortavioIscCore.DATA_RxDB: 
                {
                    // Range accepted as in the multi-block reader, but computed with the caller's
                    // blockSize.
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 8192) 
                    {
                        // Example: blockSize 4, blockNr 10 and blockCnt 3 give (10+3+1)*4-1 = 55,
                        // which is accepted.
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    // The source may be longer than blockCnt*blockSize; only that many leading
                    // bytes are copied.
                    if(data.Length < blockCnt*blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }

                    // Writes blockCnt*blockSize bytes starting at blockNr*blockSize. With
                    // blockSize 4, blockNr 10 and blockCnt 3 this fills bytes 40..51.
                    Array.Copy(data, 0, this.rxPubData, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_TxDB: 
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 8192) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockCnt*blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }

                    Array.Copy(data, 0, this.txPubData, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_TxDB_EPC_BANK:
                {
                    // The 256 limit applies with the caller's block size. For example, blockSize
                    // 8, blockNr 0 and blockCnt 31 give 255 and pass, writing 248 bytes. blockCnt
                    // 32 gives 263 and is rejected.
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockCnt * blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }

                    Array.Copy(data, 0, this.txDB_EpcBank, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB_EPC_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockCnt * blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }

                    Array.Copy(data, 0, this.rxDB_EpcBank, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_TxDB_TID_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockCnt*blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }

                    Array.Copy(data, 0, this.txDB_TidBank, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB_TID_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockCnt*blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }

                    Array.Copy(data, 0, this.rxDB_TidBank, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_TxDB_RES_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockCnt *blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }

                    Array.Copy(data, 0, this.txDB_ResBank, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                case NortavioIscCore.DATA_RxDB_RES_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length < blockCnt * blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_DATA_ARRAY_TO_SMALL;
                    }

                    Array.Copy(data, 0, this.rxDB_ResBank, blockNr * blockSize, blockCnt * blockSize);
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // SetData(dataId, data)
        // =======================================================
        public override int SetData(string dataID, uint data) 
        {
            if(dataID.Equals("DATA_DSFID")) 
            {
                return SetData(NortavioIscCore.DATA_DSFID, data);
            }
            if(dataID.Equals("DATA_AFI")) 
            {
                return SetData(NortavioIscCore.DATA_AFI, data);
            }
            if(dataID.Equals("DATA_BLOCK_SIZE")) 
            {
                return SetData(NortavioIscCore.DATA_BLOCK_SIZE, data);
            }
            if(dataID.Equals("DATA_IS_SELECTED")) 
            {
                return SetData(NortavioIscCore.DATA_IS_SELECTED, data);
            }
            if(dataID.Equals("DATA_IS_EPC")) 
            {
                return SetData(NortavioIscCore.DATA_IS_EPC, data);
            }
            if(dataID.Equals("DATA_IS_BLOCK_SIZE_SET")) 
            {
                return SetData(NortavioIscCore.DATA_IS_BLOCK_SIZE_SET, data);
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // SetData(dataId, bData)
        // =======================================================
        public override int SetData(long dataId, uint data) 
        {
            switch(dataId) 
            {
                case NortavioIscCore.DATA_IS_SELECTED:
                {
                    if(data != 0) 
                    {
                        isSelected = true;
                    }
                    else 
                    {
                        isSelected = false;
                    }
                    break;
                }
                case NortavioIscCore.DATA_IS_EPC:
                {
                    if(data != 0) 
                    {
                        isEpc = true;
                    }
                    else 
                    {
                        isEpc = false;
                    }
                    break;
                }
                case NortavioIscCore.DATA_IS_BLOCK_SIZE_SET:
                {
                    if(data != 0) 
                    {
                        isBlockSizeSet = true;
                    }
                    else 
                    {
                        isBlockSizeSet = false;
                    }
                    break;
                }
                case NortavioIscCore.DATA_AFI:
                {
                    // Only the low byte is kept. For example, 0x1FF stores 0xFF.
                    AFI = (byte)(data & 0xFF);
                    break;
                }
                case NortavioIscCore.DATA_DSFID:
                {
                    DsfID = (byte)(data & 0xFF);
                    break;
                }
                case NortavioIscCore.DATA_BLOCK_SIZE:
                {
                    // Example: 0x108 keeps the low byte 0x08 and marks the size as set, so later
                    // block reads use eight-byte blocks.
                    blockSize = (byte)(data & 0xFF);
                    isBlockSizeSet = true;
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }

		    return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // SetData(dataId, data)
        // =======================================================
        public override int SetData(String dataID, long data) 
        {
            if(dataID.Equals("DATA_DSFID")) 
            {
                return SetData(NortavioIscCore.DATA_DSFID, data);
            }
            if(dataID.Equals("DATA_AFI")) 
            {
                return SetData(NortavioIscCore.DATA_AFI, data);
            }
            if(dataID.Equals("DATA_BLOCK_SIZE")) 
            {
                // The flag is set before delegating. The numeric overload sets it again, so it
                // holds even if the delegation were changed.
                isBlockSizeSet = true;
                return SetData(NortavioIscCore.DATA_BLOCK_SIZE, data);
            }
            // DATA_SNR with a long overwrites eight bytes of the existing uid rather than
            // replacing the array.
            if(dataID.Equals("DATA_SNR")) 
            {
                return SetData(NortavioIscCore.DATA_SNR, data);
            }
            if(dataID.Equals("DATA_IS_SELECTED")) 
            {
                return SetData(NortavioIscCore.DATA_IS_SELECTED, data);
            }
            if(dataID.Equals("DATA_IS_EPC")) 
            {
                return SetData(NortavioIscCore.DATA_IS_EPC, data);
            }
            if(dataID.Equals("DATA_IS_BLOCK_SIZE_SET")) 
            {
                return SetData(NortavioIscCore.DATA_IS_BLOCK_SIZE_SET, data);
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // SetData(dataId, data)
        // =======================================================
        public override int SetData(long dataId, long data) 
        {
            switch(dataId) 
            {
                case NortavioIscCore.DATA_BLOCK_SIZE:
                {
                    // Only the low byte survives. For example, 256 stores 0 and still marks the
                    // size as set.
                    blockSize = (byte)(data & 0xFF);
                    isBlockSizeSet = true;
                    break;
                }
                case NortavioIscCore.DATA_SNR:
                {
                    // Goes through the eight-byte writer, so uid must already exist with at least
                    // eight bytes.
                    SetSerialNumber(data);
                    break;
                }
                case NortavioIscCore.DATA_AFI:
                {
                    AFI = (byte)(data & 0xFF);
                    break;
                }
                case NortavioIscCore.DATA_DSFID:
                {
                    DsfID = (byte)(data & 0xFF);
                    break;
                }
                case NortavioIscCore.DATA_IS_SELECTED:
                {
                    if(data != 0) 
                    {
                        isSelected = true;
                    }
                    else 
                    {
                        isSelected = false;
                    }
                    break;
                }
                case NortavioIscCore.DATA_IS_EPC:
                {
                    if(data != 0) 
                    {
                        isEpc = true;
                    }
                    else 
                    {
                        isEpc = false;
                    }
                    break;
                }
                case NortavioIscCore.DATA_IS_BLOCK_SIZE_SET:
                {
                    if(data != 0) 
                    {
                        isBlockSizeSet = true;
                    }
                    else 
                    {
                        isBlockSizeSet = false;
                    }
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // SetData(dataId, data)
        // =======================================================
        public override int SetData(String dataID, String data) 
        {
            // Hex-text writes exist only for the serial number, the block size, AFI and DSFID.
            if(dataID.Equals("DATA_SNR")) 
            {
                return SetData(NortavioIscCore.DATA_SNR, data);
            }
            if(dataID.Equals("DATA_BLOCK_SIZE")) 
            {
                // Set ahead of the numeric call, as in the long-valued form.
                isBlockSizeSet = true;
                return SetData(NortavioIscCore.DATA_BLOCK_SIZE, data);
            }
            if(dataID.Equals("DATA_AFI")) 
            {
                return SetData(NortavioIscCore.DATA_AFI, data);
            }
            if(dataID.Equals("DATA_DSFID")) 
            {
                return SetData(NortavioIscCore.DATA_DSFID, data);
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // SetData(dataId, data)
        // =======================================================
        public override int SetData(long dataId, String data) 
        {
            switch(dataId) 
            {
                case NortavioIscCore.DATA_SNR:
                {
                    // Replaces the UID array with the parsed bytes, so the UID length follows the
                    // string length. For example, "E004" gives two bytes.
                    SetSerialNumber(FeHexConvert.HexStringToByteArray(data));
                    break;
                }
                case NortavioIscCore.DATA_BLOCK_SIZE:
                {
                    // Parsed from hex text. For example, "08" sets an eight-byte block size.
                    blockSize = FeHexConvert.HexStringToByte(data);
                    isBlockSizeSet = true;
                    break;
                }
                case NortavioIscCore.DATA_AFI:
                {
                    AFI = FeHexConvert.HexStringToByte(data);
                    break;
                }
                case NortavioIscCore.DATA_DSFID:
                {
                    DsfID = FeHexConvert.HexStringToByte(data);
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // SetData(dataID, blockNr, data)
        // =======================================================
        public override int SetData(string dataID, int blockNr, string data) 
        {
            if(dataID.Equals("DATA_SEC_STATUS")) 
            {
                return SetData(NortavioIscCore.DATA_SEC_STATUS, blockNr, data);
            }
            if(dataID.Equals("DATA_TxDB")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB, blockNr, data);
            }
            if(dataID.Equals("DATA_TxDB_EPC_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB_EPC_BANK, blockNr, data);
            }
            if(dataID.Equals("DATA_TxDB_TID_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB_TID_BANK, blockNr, data);
            }
            if(dataID.Equals("DATA_TxDB_RES_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB_RES_BANK, blockNr, data);
            }
            if(dataID.Equals("DATA_RxDB")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB, blockNr, data);
            }
            if(dataID.Equals("DATA_RxDB_EPC_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB_EPC_BANK, blockNr, data);
            }
            if(dataID.Equals("DATA_RxDB_TID_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB_TID_BANK, blockNr, data);
            }
            if(dataID.Equals("DATA_RxDB_RES_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB_RES_BANK, blockNr, data);
            }
            if(dataID.Equals("DATA_TxCB")) 
            {
                return SetData(NortavioIscCore.DATA_TxCB, blockNr, data);
            }
            if(dataID.Equals("DATA_RxCB")) 
            {
                return SetData(NortavioIscCore.DATA_RxCB, blockNr, data);
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // SetData(dataId, blockNr, data)
        // =======================================================
        public override int SetData(long dataId, int blockNr, string data) 
        {
            // i serves every case as the byte index, and character i*2 starts the pair for byte i.
            int i = 0;
            switch(dataId) 
            {
                case NortavioIscCore.DATA_RxCB:
                {
                    if (blockNr < 0 || blockNr >= 4) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    // Hex input is checked in two stages. An odd length is rejected first, then a
                    // byte count other than four. For example, "0A0B0C0D" is accepted.
                    if(data.Length % 2 == 1) 
                    {
                        // Example: "0A0B0C0" has odd length and is rejected here. "0A0B0C" is even
                        // but gives three bytes and fails the next test with
                        // NORTAVIO_ERROR_INVALID_DATA_LENGTH.
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != 4) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < 4; i++) 
                    {
                        // Each pair of characters becomes one byte, so character i*2 starts byte
                        // i.
                        rxCfgData[blockNr][i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxCB:
                {
                    if (blockNr < 0 || blockNr >= 4) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != 4) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < 4; i++) 
                    {
                        txCfgData[blockNr][i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_SEC_STATUS:
                {
                    // Security status has no string writer, the same as in the byte-array form.
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
                case NortavioIscCore.DATA_TxDB: 
                {
                    // The block range is checked before the string. A bad block number is
                    // therefore reported ahead of a bad string.
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 8192) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    // The hex string must describe exactly one block. For example, blockSize 4
                    // needs 8 characters, and both 6 and 10 are rejected.
                    if(data.Length / 2 != blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockSize; i++) 
                    {
                        // Pair i lands at offset blockNr*blockSize + i. For example, blockSize 4
                        // and blockNr 2 write bytes 8..11.
                        txPubData[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB: 
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 8192) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockSize; i++) 
                    {
                        rxPubData[blockNr*blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_EPC_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockSize; i++) 
                    {
                        txDB_EpcBank[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB_EPC_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockSize; i++) 
                    {
                        rxDB_EpcBank[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_TID_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockSize; i++) 
                    {
                        txDB_TidBank[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB_TID_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockSize; i++) 
                    {
                        rxDB_TidBank[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_RES_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockSize; i++) 
                    {
                        txDB_ResBank[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB_RES_BANK:
                {
                    if(blockNr < 0 || ((blockNr+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockSize; i++) 
                    {
                        rxDB_ResBank[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // ======================================================= 
        // SetData(dataID, blockNr, blockCnt, blockSize, data)
        // =======================================================
        public override int SetData(string dataID, int blockNr, int blockCnt, int blockSize, String data) 
        {
            if(dataID.Equals("DATA_TxDB")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_TxDB_EPC_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB_EPC_BANK, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_TxDB_TID_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB_TID_BANK, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_TxDB_RES_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_TxDB_RES_BANK, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_RxDB")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_RxDB_EPC_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB_EPC_BANK, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_RxDB_TID_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB_TID_BANK, blockNr, blockCnt, blockSize, data);
            }
            if(dataID.Equals("DATA_RxDB_RES_BANK")) 
            {
                return SetData(NortavioIscCore.DATA_RxDB_RES_BANK, blockNr, blockCnt, blockSize, data);
            }
            return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
        }

        //
        // ======================================================= 
        // SetData(dataId, blockNr, blockCount, blockSize, data)
        // =======================================================
        public override int SetData(long dataId, int blockNr, int blockCnt, int blockSize, string data) 
        {
            int i = 0;
            switch(dataId) 
            {
                case NortavioIscCore.DATA_RxDB: 
                {
                    // The checks run in a fixed order: block range, then odd length, then exact
                    // byte count.
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 8192) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    // The string must describe exactly blockCnt * blockSize bytes. For example, 2
                    // blocks of 4 bytes need 16 hex characters.
                    if(data.Length / 2 != blockCnt*blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    // The target offset uses the blockSize parameter, not the field, as in the
                    // byte-array variant.
                    for(i = 0; i < blockCnt*blockSize; i++) 
                    {
                        rxPubData[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB: 
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 8192) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockCnt*blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockCnt*blockSize; i++) 
                    {
                        txPubData[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_EPC_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockCnt*blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockCnt*blockSize; i++) 
                    {
                        txDB_EpcBank[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB_EPC_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockCnt*blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockCnt*blockSize; i++) 
                    {
                        rxDB_EpcBank[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_TID_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockCnt*blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockCnt*blockSize; i++) 
                    {
                        txDB_TidBank[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB_TID_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockCnt*blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockCnt*blockSize; i++) 
                    {
                        rxDB_TidBank[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_TxDB_RES_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockCnt*blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockCnt*blockSize; i++) 
                    {
                        txDB_ResBank[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                case NortavioIscCore.DATA_RxDB_RES_BANK:
                {
                    if(blockNr < 0 || blockCnt <= 0 || ((blockNr+blockCnt+1)*blockSize - 1) >= 256) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
                    }
                    if(data.Length % 2 == 1) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_EVEN_HEX_STRING;
                    }
                    if(data.Length / 2 != blockCnt*blockSize) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_INVALID_DATA_LENGTH;
                    }
                    for(i = 0; i < blockCnt*blockSize; i++) 
                    {
                        rxDB_ResBank[blockNr * blockSize + i] = FeHexConvert.HexStringToByte(data.Substring(i*2,2));
                    }
                    break;
                }
                default:
                {
                    return NortavioIscCore.NORTAVIO_ERROR_TABLEITEM_INVALID;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // =======================================================
        // GetRSSI()
        // =======================================================
        public override Dictionary<byte, NortavioIscRssiItem> GetRSSI() 
        {
            // Returns an empty dictionary, never null, when RSSI data is absent or the antenna
            // count is 0 or above 8.
            Dictionary<byte, NortavioIscRssiItem> retValue = new Dictionary<byte, NortavioIscRssiItem>();
            if(!isRSSI) 
            {
                return retValue;
            }
            if(antCount == 0) 
            {
                return retValue;
            }
            // The per-antenna arrays hold eight entries, so a larger count yields an empty result
            // instead of reading past them.
            if(antCount > 8) 
            {
                return retValue;
            }
            // Entries are taken in array order, from index 0 to antCount-1.
            for(int i=0; i < antCount; i++) 
            {
                // Keyed by antenna number. Dictionary.Add throws if two entries carry the same
                // antenna number.
                retValue.Add(antNumber[i], new NortavioIscRssiItem(antNumber[i], antStatus[i], antRSSI[i], antPhaseAngle[i]));
            }
            return retValue;
        }

        //
        // =======================================================
        // VerifyDataBlocks(blockNr, blockCnt)
        // =======================================================
        public override int VerifyDataBlocks(int blockNr, int blockCnt) 
        {
            // The range check here has no +1 term, unlike the multi-block readers. For example,
            // blockNr 0, blockCnt 2 and blockSize 4 test index 7 against 8192.
            if(blockNr < 0 || ((blockNr+blockCnt)*blockSize - 1) >= 8192) 
            {
                return NortavioIscCore.NORTAVIO_ERROR_BLOCK_NUMBER_INVALID;
            }
            // Compares the received and the transmitted copy of each block byte by byte and stops
            // at the first difference. blockCnt 0 or less compares nothing and returns OK.
            for(int i=blockNr; i<blockNr+blockCnt; i++) 
            {
                for(int j=0; j<blockSize; j++) 
                {
                    // Example: blockNr 1, blockCnt 2 and blockSize 4 compare bytes 4..11 of the
                    // two buffers.
                    if(rxPubData[i*blockSize + j] != txPubData[i*blockSize + j]) 
                    {
                        return NortavioIscCore.NORTAVIO_ERROR_VERIFICATION_ERROR;
                    }
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // =======================================================
        // GetIdentifier()
        // =======================================================
        public override String GetIdentifier() 
        {
            // Always "ISO". It tells the table-item kinds apart.
            return identifier;
        }

        //
        // =======================================================
        // GetSerialNumber() 
        // =======================================================
        private byte[] GetSerialNumber() 
        {
            return this.uid;
        }

        //
        // =======================================================
        // SetSerialNumber(uid) 
        // =======================================================
        private void SetSerialNumber(byte[] uid) 
        {
            // Stores the given array itself, with no copy, so later changes by the caller show
            // through.
            this.uid = uid;
        }

        //
        // =======================================================
        // SetSerialNumber(uid) 
        // =======================================================
        private void SetSerialNumber(long uid) 
        {
            // Writes eight bytes into the existing uid array, lowest byte of the value first. For
            // example, 0x0102030405060708 stores uid[0] = 0x08 and uid[7] = 0x01. uid must already
            // hold at least eight bytes.
            for(int i=0; i<8; i++) 
            {
                // The shift works on the parameter copy, so the caller's value is unchanged.
                this.uid[i] = (byte)(uid & 0xFF);
                uid >>= 8;
            }
        }

        //
        // =======================================================
        // GetSerialNumberAsLong() 
        // =======================================================
        private long GetSerialNumberAsLong() 
        {
            // uid[0] becomes the most significant byte. For example, bytes 01 02 03 04 05 06 07 08
            // give 0x0102030405060708. Eight bytes are always read.
            long ret = 0;
            for(int i=0; i<8; i++) 
            {
                ret <<= 8;
                // Each byte is ORed in as an unsigned value 0..255. A uid[0] of 0x80 or above puts
                // a set top bit in the long, which makes the result negative.
                ret |= this.uid[i];
            }
            return ret;
        }

        //
        // =======================================================
        // sprintf() 
        // =======================================================
        private String sprintf(String format, int header, long domainManager, long objectClass, long uid) 
        {
            // The result is built by appending, field by field, to this empty string.
            String ret = "";
            // Width of the first field is parsed from the text between the first '%' and the next
            // 'X'. Each field is left-padded with '0' to that width.
            int start = format.IndexOf('%') + 1;
            // Each field needs the form "%" width "X". With fewer than four such fields IndexOf
            // returns -1, and the Substring call throws.
            int end = format.IndexOf("X", start);
            // The width text must parse as an integer. For example, "%02X" gives 2 and "%09X"
            // gives 9.
            int width = Int32.Parse(format.Substring(start, end - start));
            // A value longer than the width is kept whole, because the padding loop then runs zero
            // times. For example, 0x123 with width 2 gives "123".
            String tmp = header.ToString("X").ToUpper();
            for(int i = 0; i < width - tmp.Length; i++) 
            {
                ret += "0";
            }
            ret += tmp;
            // start moves past the "X" and end to the next "%". The separator text between two
            // fields is then copied literally, for example ".".
            start = end + 1;
            end = format.IndexOf("%", start);
            ret += format.Substring(start, end - start);
            // IndexOf('%', end) finds the "%" that ended the separator, so start lands just after
            // it at the next width digits.
            start = format.IndexOf('%', end) + 1;
            end = format.IndexOf("X", start);
            width = Int32.Parse(format.Substring(start, end - start));
            tmp = domainManager.ToString("X").ToUpper();
            for(int i = 0; i < width - tmp.Length; i++) 
            {
                ret += "0";
            }
            ret += tmp;
            start = end + 1;
            end = format.IndexOf("%", start);
            ret += format.Substring(start, end - start);
            start = format.IndexOf('%', end) + 1;
            end = format.IndexOf("X", start);
            width = Int32.Parse(format.Substring(start, end - start));
            tmp = objectClass.ToString("X").ToUpper();
            for(int i = 0; i < width - tmp.Length; i++) 
            {
                ret += "0";
            }
            ret += tmp;
            start = end + 1;
            end = format.IndexOf("%", start);
            ret += format.Substring(start, end - start);
            start = format.IndexOf('%', end) + 1;
            end = format.IndexOf("X", start);
            width = Int32.Parse(format.Substring(start, end - start));
            tmp = uid.ToString("X").ToUpper();
            for(int i = 0; i < width - tmp.Length; i++) 
            {
                ret += "0";
            }
            ret += tmp;
            // No separator follows the fourth field, so any text after its "X" is not copied.
            return ret;
        }


        //
        // ======================================================
        // GetEpc() 
        // =======================================================
        private String GetEpc() 
        {
            // Without an EPC the result is an empty string. For an EPC of an unlisted type it is
            // null.
            if(!isEpc) 
            {
                return "";
            }
            else 
            {
                switch(epcType)
                {
                    case NortavioIscCore.EPC_TYPE_EPC_96BIT: 
                    {
                        // Example: header 0x30, domain 0x1234567, object 0xABC and serial 0x1F
                        // format as "30.1234567.000ABC.00000001F".
                        return sprintf("%02X.%07X.%06X.%09X", GetEpcHeader(),
                            GetEpcDomainManager(), GetEpcObjectClass(), GetEpcSerialNumber());
                    }
                    case NortavioIscCore.EPC_TYPE_SGTIN_64BIT: 
                    {
                        // Example: header 2, domain 0x8103, object 0x11234 and serial 0x010203
                        // format as "02.008103.11234.010203".
                        return sprintf("%02X.%06X.%05X.%06X", GetEpcHeader(), 
                            GetEpcDomainManager(), GetEpcObjectClass(), GetEpcSerialNumber());
                    }
                    case NortavioIscCore.EPC_TYPE_GID_64BIT: 
                    {
                        return sprintf("%02X.%04X.%04X.%09X", GetEpcHeader(),
                            GetEpcDomainManager(), GetEpcObjectClass(), GetEpcSerialNumber());
                    }
                    case NortavioIscCore.EPC_TYPE_SSCC_64BIT: 
                    {
                        return sprintf("%02X.%07X.%04X.%08X", GetEpcHeader(),
                            GetEpcDomainManager(), GetEpcObjectClass(), GetEpcSerialNumber());
                    }
                    default: 
                    {
                        return null;
                    }
                }
            }
        }

        //
        // ======================================================
        // GetEpcHeader() 
        // =======================================================
        private int GetEpcHeader() 
        {
            // When isEpc is false, the error code itself is returned as the value. The public
            // getters check isEpc before calling, so it never reaches a caller as data.
            if(!isEpc) 
            {
                return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
            }
            else 
            {
                switch(epcType)
                {
                    case NortavioIscCore.EPC_TYPE_EPC_96BIT: 
                    {
                        // For the 96-bit type the whole first byte is the header. For example,
                        // uid[0] = 0x30 gives 0x30.
                        return uid[0];
                    }
                    case NortavioIscCore.EPC_TYPE_SGTIN_64BIT: 
                    case NortavioIscCore.EPC_TYPE_GID_64BIT: 
                    case NortavioIscCore.EPC_TYPE_SSCC_64BIT: 
                    {
                        // For the 64-bit types the header is the top two bits of uid[0]. For
                        // example, uid[0] = 0xC5 gives 3.
                        return (uid[0] & 0xC0) >> 6;
                    }
                    default: 
                    {
                        // An unknown EPC type gives 0 here rather than an error code.
                        return 0;
                    }
                }
            }
         }       
        
        //
        // ======================================================
        // GetEpcDomainManager() 
        // =======================================================
        private long GetEpcDomainManager() 
        {
            if(!isEpc) 
            {
                return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
            }
            else 
            {
                switch(epcType)
                {
                    case NortavioIscCore.EPC_TYPE_EPC_96BIT: 
                    {
                        // 28 bits: uid[1], uid[2] and uid[3] in full, then the high nibble of
                        // uid[4]. For example, bytes 12 34 56 7x give 0x1234567.
                        return (  (uid[1] << 20) | (uid[2] << 12) 
                                | (uid[3] <<  4) | ((uid[4] & 0xF0) >> 4));
                    }
                    // Example: uid[0] 0x81, uid[1] 0x02 and uid[2] 0x06 give 0x8000 | 0x100 | 0x3
                    // = 0x8103. The top two bits of uid[0] belong to the header.
                    case NortavioIscCore.EPC_TYPE_SGTIN_64BIT: 
                    {
                        // 21 bits: low six bits of uid[0], all of uid[1], and the upper seven bits
                        // of uid[2].
                        return (  ((uid[0] & 0x3F) << 15) | (uid[1] << 7) 
                                | ((uid[2] & 0xFE) >> 1));
                    }
                    // Example: uid[0] 0x01, uid[1] 0x02 and uid[2] 0x80 give 0x200 | 0x4 | 0x1 =
                    // 0x205.
                    case NortavioIscCore.EPC_TYPE_GID_64BIT: 
                    {
                        // 15 bits: low six bits of uid[0], all of uid[1], and the top bit of
                        // uid[2].
                        return (  ((uid[0] & 0x3F) << 9) | (uid[1] << 1) 
                                | ((uid[2] & 0x80) >> 7));
                    }
                    // Example: uid[0] 0x01, uid[1] 0x23, uid[2] 0x45 and uid[3] 0x6F give 0x100000
                    // | 0x23000 | 0x450 | 0x6 = 0x123456.
                    case NortavioIscCore.EPC_TYPE_SSCC_64BIT: 
                    {
                        // 28 bits: low six bits of uid[0], uid[1], uid[2], and the high nibble of
                        // uid[3].
                        return (  ((uid[0] & 0x3F) << 20) | (uid[1] << 12) 
                                | (uid[2] << 4) | ((uid[3] & 0xF0) >> 4));
                    }
                    default: 
                    {
                        return 0;
                    }
                }
            }
        }

        //
        // ======================================================
        // GetEpcObjectClass() 
        // =======================================================
        private long GetEpcObjectClass() 
        {
            if(!isEpc) 
            {
                return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
            }
            else 
            {
                switch(epcType)
                {
                    // Example: uid[4] 0x0A, uid[5] 0xBC, uid[6] 0xDE and uid[7] 0xF0 give
                    // 0xABCDEF. The high nibble of uid[4] goes to the domain and the low nibble of
                    // uid[7] to the serial.
                    case NortavioIscCore.EPC_TYPE_EPC_96BIT: 
                    {
                        // 28 bits starting at the low nibble of uid[4] and ending at the high
                        // nibble of uid[7].
                        return(  ((uid[4] & 0x0F) << 20) | (uid[5] << 12) 
                               | (uid[6] << 4) | ((uid[7] & 0xF0) >> 4));
                    }
                    case NortavioIscCore.EPC_TYPE_SGTIN_64BIT: 
                    {
                        // 17 bits: the lowest bit of uid[2], then uid[3] and uid[4]. For example,
                        // 01 12 34 gives 0x11234.
                        return (  ((uid[2] & 0x01) << 16) 
                                | (uid[3] << 8) | uid[4]);
                    }
                    // Example: uid[2] 0x81 and uid[3] 0x0C give 0x40 | 0x3 = 0x43. The top bit of
                    // uid[2] belongs to the domain and the low two bits of uid[3] to the serial.
                    case NortavioIscCore.EPC_TYPE_GID_64BIT: 
                    {
                        // 13 bits: low seven bits of uid[2] and the upper six bits of uid[3].
                        return (  ((uid[2] & 0x7F) << 6) | ((uid[3] & 0xFC) >> 2));
                    }
                    // Example: uid[3] 0x61, uid[4] 0x02 and uid[5] 0x80 give 0x200 | 0x4 | 0x1 =
                    // 0x205. The high nibble of uid[3] belongs to the domain.
                    case NortavioIscCore.EPC_TYPE_SSCC_64BIT: 
                    {
                        // 13 bits: low nibble of uid[3], uid[4], and the top bit of uid[5].
                        return (  ((uid[3] & 0x0f) << 9) | (uid[4] << 1) 
                                |((uid[5] & 0x80) >> 7));
                    }
                    default: 
                    {
                        return 0;
                    }
                }
            }
        }

        //
        // ======================================================
        // GetEpcSerialNumber() 
        // =======================================================
        private long GetEpcSerialNumber() 
        {
            if(!isEpc) 
            {
                return NortavioIscCore.NORTAVIO_ERROR_EPC_NOT_AVAILABLE;
            }
            else 
            {
                switch(epcType)
                {
                    case NortavioIscCore.EPC_TYPE_EPC_96BIT: 
                    {
                        // 36 bits: the low nibble of uid[7], then uid[8] to uid[11]. The long
                        // casts keep the top bits, which int shifts would lose. For example,
                        // uid[7] 0x0F and bytes 00 00 00 01 give 0xF00000001.
                        return( ((long)(uid[7] & 0x0F) << 32) | ((long)uid[8] << 24) | (uid[9] << 16) 
                              | (uid[10] << 8) | uid[11]);
                    }
                    case NortavioIscCore.EPC_TYPE_SGTIN_64BIT: 
                    {
                        // 24 bits from uid[5..7]. For example, 01 02 03 gives 0x010203.
                        return ((uid[5] << 16) | (uid[6] << 8) | uid[7]);
                    }
                    case NortavioIscCore.EPC_TYPE_GID_64BIT: 
                    {
                        // 34 bits: the low two bits of uid[3], then uid[4] to uid[7]. For example,
                        // uid[3] 0x03 and bytes 00 00 00 02 give 0x300000002.
                        return (((long)(uid[3] & 0x03) << 32) | ((long)uid[4] << 24) | (uid[5] << 16) 
                                | (uid[6] << 8) | uid[7]);
                    }
                    case NortavioIscCore.EPC_TYPE_SSCC_64BIT: 
                    {
                        // 23 bits: low seven bits of uid[5], then uid[6] and uid[7].
                        return (((uid[5] & 0x7F) << 16) | (uid[6] << 8) | uid[7]);
                    }
                    default: 
                    {
                        return 0;
                    }
                }
            }
         }

        //
        // =======================================================
        // GetEpcC1G2TagModelNumber
        // Reads the tag model number for EPC C1G2 tags.
        // Returns the 12 bit tag model number or 0xFFFFFFFF if
        // the tag model number is not available.
        // =======================================================
        public uint GetEpcC1G2TagModelNumber()
        {
            // Both the ISO 18000-3 mode 3 code and the EPC class 1 generation 2 code read the TID
            // bank the same way.
            if(transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO18000_3_MODE_3
            || transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_EPC_CLASS1_GEN2)
            {
                // rxDB_TidBank[1] is the class byte read from the TID bank. Only the value 0xE2
                // carries a model number. 0xE0, 0xE1 and 0xE3 fall through to the "not available"
                // result.
                switch(rxDB_TidBank[1])
                {
                    case 0xE0:
                    case 0xE1:
                    case 0xE3:
                        break;
                    case 0xE2:
                        // 12 bits: low nibble of TID byte 3 above TID byte 2. For example, byte 2
                        // = 0x34 and byte 3 = 0x12 give 0x234.
                        return (uint)(((rxDB_TidBank[3] & 0x0F) << 8) + rxDB_TidBank[2]);
                    default:
                        {
                            // UInt32.MaxValue marks "no model number", which also covers non-EPC
                            // tags and an unread TID bank.
                            return UInt32.MaxValue;
                        }
                }
            }
            // Any other transponder type returns the same marker without reading the TID bank.
            return UInt32.MaxValue;
        }
        
        //
        // =======================================================
        // GetEpcC1G2MaskDesignerID
        // Reads the mask designer ID for EPC C1G2 tags.
        // Returns the 8 bit mask designer ID or 0 if
        // the mask designer ID is not available.
        // =======================================================
        public uint GetEpcC1G2MaskDesignerID()
        {
            if(transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO18000_3_MODE_3
            || transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_EPC_CLASS1_GEN2)
            {
                switch(rxDB_TidBank[1])
                {
                    case 0xE0:
                    case 0xE3:
                        {
                            // For these classes TID byte 0 is returned unchanged as the designer
                            // ID.
                            return (uint)rxDB_TidBank[0];
                        }
                    case 0xE2:
                        // Low five bits of TID byte 0 above the high nibble of TID byte 3. For
                        // example, 0x01 and 0x12 give 0x11.
                        return (uint)(((rxDB_TidBank[0] & 0x1F) << 4) + ((rxDB_TidBank[3] & 0xF0) >> 4));
                    default:
                        {
                            // no manufacturer information available
                            return 0;
                        }
                }
            }
            // Other transponder types return 0, the same value as an unknown class byte.
            return 0;
        }

        //
        // =======================================================
        // GetEpcC1G2MaskDesignerName
        // Reads the mask designer name for EPC C1G2 tags.
        // Returns an empty string if the mask designer name
        // is not available.
        // =======================================================
        public String GetEpcC1G2MaskDesignerName()
        {
            if(transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO18000_3_MODE_3
            || transponderType == NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_EPC_CLASS1_GEN2)
            {
                // Same class byte as in the ID getter. For 0xE0 and 0xE3 the byte goes to the ISO
                // 15693 manufacturer lookup, not to the designer lookup.
                switch(rxDB_TidBank[1])
                {
                    case 0xE0:
                    case 0xE3:
                        {
                            // E0: unique IC manufacturer code like ISO 15693
                            // E3: mask-designer-ID not defined by ISO
                            return GetISO15693Manufacturer(rxDB_TidBank[0]);
                        }
                    case 0xE2:
                        {
                            // The same arithmetic as GetEpcC1G2MaskDesignerID for class 0xE2. Keep
                            // both in step.
                            uint mdid = (uint)(((rxDB_TidBank[0] & 0x1F) << 4) 
                                             + ((rxDB_TidBank[3] & 0xF0) >> 4));
                            // Example: TID byte 0 = 0x01 and byte 3 = 0x12 give mdid 0x11, which
                            // is then passed to the designer lookup.
                            return GetEpcC1G2MaskDesignerName(mdid);
                        }
                    default:
                        {
                            return "";
                        }
                }
            }
            return "";
        }

        //
        // =======================================================
        // CreateTagHandler() 
        // =======================================================
        internal int CreateTagHandler()
        {
            // Chooses the command helper for this tag from transponderType. An existing helper of
            // the same handler type is kept and reset with Init(), so its object identity survives
            // another inventory. A helper of any other type is replaced. Every branch returns
            // NORTAVIO_ERROR_OK.
            switch(this.transponderType)
            {
                // These type codes get the generic helper built with TYPE_BASIC, the same
                // as the default branch.
                case 0x00:
                case 0x01:
                case 0x06:
                case 0x07:
                case 0x0C:
                case 0x80:
                case 0x81:
                case 0x83:
                case 0x88:
                case 0x89:
                {
                    // A non-null helper is reused only if its tagHandlerType is already
                    // TYPE_BASIC. Otherwise a new generic helper replaces it.
                    if(tagHandler != null)
                    {
                        if(tagHandler.tagHandlerType != LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_BASIC)
                        {
                            // The old helper is replaced without any call on it. Only the new
                            // object is used from here on.
                            tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler(this.iscReader, 
                                                           LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_BASIC,
                                                           this);
                        }
                        else 
                        {
                            tagHandler.Init();
                        }
                    }
                    else 
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler(this.iscReader, 
                                                       LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_BASIC,
                                                       this);
                    }
                    break;
                }
                // For ISO 15693 the choice depends on the UID bytes, not only on the transponder
                // type, so it is delegated.
                case NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO15693:
                {
                    // The returned code is not used here. CreateTagHandler_ISO15693 returns
                    // NORTAVIO_ERROR_OK on every path.
                    CreateTagHandler_ISO15693();
                    break;
                }
                case NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO14443A:
                // Type 0x05 shares the ISO 14443 helper with ISO 14443-A.
                case 0x05:
                {
                    if(tagHandler != null)
                    {
                        // Reuse is decided by the tagHandlerType value alone, not by the runtime
                        // class of the current helper object.
                        if(tagHandler.tagHandlerType != LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443.TYPE_ISO14443)
                        {
                            tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443(this.iscReader, this);
                        }
                        else 
                        {
                            tagHandler.Init();
                        }
                    }
                    else 
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443(this.iscReader, this);
                    }
                    break;
                }
                case NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_INNOVISION_JEWEL:
                {
                    if(tagHandler != null)
                    {
                        if(tagHandler.tagHandlerType != LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2_Innovision_Jewel.TYPE_ISO14443_2_INNOVISION_JEWEL)
                        {
                            tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2_Innovision_Jewel(this.iscReader, this);
                        }
                        else 
                        {
                            tagHandler.Init();
                        }
                    }
                    else 
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2_Innovision_Jewel(this.iscReader, this);
                    }
                    break;
                }
                case NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_INNOVATRON:
                {
                    if(tagHandler != null)
                    {
                        if(tagHandler.tagHandlerType != LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_Innovatron.TYPE_ISO14443_INNOVATRON)
                        {
                            tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_Innovatron(this.iscReader, this);
                        }
                        else 
                        {
                            tagHandler.Init();
                        }
                    }
                    else 
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_Innovatron(this.iscReader, this);
                    }
                    break;
                }
                case NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO14443A_ASK_CTX:
                {
                    if(tagHandler != null)
                    {
                        if(tagHandler.tagHandlerType != LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3_ASK_CTx.TYPE_ISO14443_3_ASK_CTX)
                        {
                            tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3_ASK_CTx(this.iscReader, this);
                        }
                        else 
                        {
                            tagHandler.Init();
                        }
                    }
                    else 
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3_ASK_CTx(this.iscReader, this);
                    }
                    break;
                }
                case NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO18000_3_MODE_3:
                {
                    if(tagHandler != null)
                    {
                        if(tagHandler.tagHandlerType != LORNEBEX.TagHandler.NortavioIscTagHandler_ISO18000_3M3.TYPE_ISO18000_3M3)
                        {
                            tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO18000_3M3(this.iscReader, this);
                        }
                        else 
                        {
                            tagHandler.Init();
                        }
                    }
                    else 
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO18000_3M3(this.iscReader, this);
                    }
                    break;
                }
                case NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_EPC_CLASS1_GEN2:
                {
                    if(tagHandler != null)
                    {
                        if(tagHandler.tagHandlerType != LORNEBEX.TagHandler.NortavioIscTagHandler_EPC_Class1_Gen2.TYPE_EPC_CLASS1_GEN2)
                        {
                            tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_EPC_Class1_Gen2(this.iscReader, this);
                        }
                        else 
                        {
                            tagHandler.Init();
                        }
                    }
                    else 
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_EPC_Class1_Gen2(this.iscReader, this);
                    }
                    break;
                }
                case NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO14443A_STM_SR176:
                {
                    if(tagHandler != null)
                    {
                        if(tagHandler.tagHandlerType != LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2_STM_SR176.TYPE_ISO14443_2_STM_SR176)
                        {
                            tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2_STM_SR176(this.iscReader, this);
                        }
                        else 
                        {
                            tagHandler.Init();
                        }
                    }
                    else 
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2_STM_SR176(this.iscReader, this);
                    }
                    break;
                }
                case NortavioIscCoreConst.CFG_TABLE_ISO_TYPE_ISO14443A_STM_SRIXXX:
                {
                    if(tagHandler != null)
                    {
                        if(tagHandler.tagHandlerType != LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2_STM_SRIxxx.TYPE_ISO14443_2_STM_SRIxxx)
                        {
                            tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2_STM_SRIxxx(this.iscReader, this);
                        }
                        else 
                        {
                            tagHandler.Init();
                        }
                    }
                    else 
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2_STM_SRIxxx(this.iscReader, this);
                    }
                    break;
                }
                // Type 0x0E leaves tagHandler untouched. It stays null or keeps whatever helper a
                // previous call assigned.
                case 0x0E:
                {
                    break;
                }
                // Any type not listed gets the generic helper, reusing it when it is already of
                // TYPE_BASIC type.
                default:
                {
                    if(tagHandler != null)
                    {
                        if(tagHandler.tagHandlerType != LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_BASIC)
                        {
                            tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler(this.iscReader, 
                                                           LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_BASIC,
                                                           this);
                        }
                        else 
                        {
                            tagHandler.Init();
                        }
                    }
                    else 
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler(this.iscReader, 
                                                       LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_BASIC,
                                                       this);
                    }
                    break;
                }
            }
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // =======================================================
        // CreateTagHandler_ISO15693() 
        // =======================================================
        private int CreateTagHandler_ISO15693()
        {
            // Picks an ISO 15693 helper from the UID. uid[1] selects the manufacturer group and
            // bits of uid[2]/uid[3] select the product. The result is a tgType code that is
            // compared with the current helper's tagHandlerType.
            bool bNew = false;
            // 0 is only a starting value. Every branch of the manufacturer switch below assigns a
            // code.
            uint tgType = 0;

            // uid must hold at least four bytes here, because uid[1] to uid[3] are read without a
            // length check.
            switch(uid[1]) 
            {
                case 0x02: // STMicroelectronics
                {
                    // Only the upper six bits of uid[2] take part (mask 0xFC). For example, uid[2]
                    // = 0x2B masks to 0x28.
                    if((uid[2] & 0xFC) == 0x20) 
                    {
                        // Two different uid[2] patterns map to the same code, so they share one
                        // helper class.
                        tgType = 0xE0022000;
                    }
                    else if((uid[2] & 0xFC) == 0x40) 
                    {
                        tgType = 0xE0022000;
                    }
                    else if((uid[2] & 0xFC) == 0x28) 
                    {
                        tgType = 0xE0020280;
                    }
                    else if((uid[2] & 0xFC) == 0x2C) 
                    {
                        tgType = 0xE00202C0;
                    }
                    else if((uid[2] & 0xFC) == 0x44) 
                    {
                        tgType = 0xE0020440;
                    }
                    else if((uid[2] & 0xFC) == 0x5C) 
                    {
                        tgType = 0xE00205C0;
                    }
                    else if((uid[2] & 0xFC) == 0x4C) 
                    {
                        // Three masked patterns, 0x5C, 0x4C and 0x58, share this one code and so
                        // share one helper class.
                        tgType = 0xE00205C0;
                    }
                    else if((uid[2] & 0xFC) == 0x58) 
                    {
                        tgType = 0xE00205C0;
                    }
                    else if((uid[2] & 0xFC) == 0x24) 
                    {
                        tgType = 0xE0022400;
                    }
                    else 
                    {
                        // Any other pattern in this group falls back to the group's general code.
                        tgType = 0xE0020000;
                    }
                    break;
                }
                case 0x04: // NXP
                {
                    // In this group uid[2] selects the family, and bits 3 and 4 of uid[3] (mask
                    // 0x18) select the variant. For example, uid[3] = 0x1A gives 0x18.
                    if(uid[2] == 0x01) 
                    {
                        if((uid[3] & 0x18) == 0x18) 
                        {
                            // Example: uid[3] 0x1A masks to 0x18 and selects 0xE0040118. uid[3]
                            // 0x05 masks to 0x00 and selects 0xE0040100.
                            tgType = 0xE0040118;
                        }
                        else if((uid[3] & 0x18) == 0x10) 
                        {
                            tgType = 0xE0040110;
                        }
                        else if((uid[3] & 0x18) == 0x08) 
                        {
                            tgType = 0xE0040108;
                        }
                        else if((uid[3] & 0x18) == 0x00) 
                        {
                            // All four values of the two masked bits are covered, so tgType is
                            // always set when uid[2] is 0x01.
                            tgType = 0xE0040100;
                        }
                    }
                    else if(uid[2] == 0x02) 
                    {
                        // For these two families only bit 4 of uid[3] matters.
                        if((uid[3] & 0x10) > 0) 
                        {
                            // Example: uid[3] 0x14 has bit 4 set and selects 0xE0040210. 0x08 has
                            // it clear and selects 0xE0040200.
                            tgType = 0xE0040210;
                        }
                        else 
                        {
                            tgType = 0xE0040200;
                        }
                    }
                    else if(uid[2] == 0x03) 
                    {
                        if((uid[3] & 0x10) > 0) 
                        {
                            tgType = 0xE0040310;
                        }
                        else 
                        {
                            tgType = 0xE0040300;
                        }
                    }
                    else 
                    {
                        // Any other uid[2] in this group gets the group's general code.
                        tgType = 0xE0040000;
                    }
                    break;
                }
                case 0x05: // Infineon
                {
                    // Bits 1 to 4 of uid[2] all zero select the special code. Any other value
                    // selects the general one.
                    if((uid[2] & 0x1E) == 0x00) 
                    {
                        // Example: uid[2] 0x01 or 0xE1 masks to 0x00 and selects 0xE005FFFF.
                        // uid[2] 0x02 masks to 0x02 and selects 0xE0050000.
                        tgType = 0xE005FFFF;
                    }
                    else 
                    {
                        tgType = 0xE0050000;
                    }
                    break;
                }
                case 0x07: // Texas Instruments
                {
                    // The upper-nibble test runs first. A uid[2] of 0xC0..0xCF therefore never
                    // reaches the 0x70 mask test below.
                    if((uid[2] & 0xF0) == 0xC0) 
                    {
                        // Example: 0xC4 selects 0xE007E000. 0x85 has bits 4..6 clear and selects
                        // 0xE0078000. 0x10 selects 0xE0070000.
                        tgType = 0xE007E000;
                    }
                    else if((uid[2] & 0x70) == 0x00) 
                    {
                        tgType = 0xE0078000;
                    }
                    else 
                    {
                        tgType = 0xE0070000;
                    }
                    break;
                }
                case 0x08: // Fujitsu
                {
                    // Only the three uid[2] values 0x00, 0x01 and 0x02 map to the specific code.
                    if(uid[2] == 0x00 || uid[2] == 0x01 || uid[2] == 0x02) 
                    {
                        tgType = 0xE0080001;
                    }
                    else 
                    {
                        tgType = 0xE0080000;
                    }
                    break;
                }
                case 0x16: // EM Microelectronic
                {
                    // Bits 2 to 6 of uid[2] (mask 0x7C) must equal 0x04. For example, 0x05 matches
                    // and 0x0C does not.
                    if((uid[2] & 0x7C) == 0x04) 
                    {
                        tgType = 0xE0160004;
                    }
                    else 
                    {
                        tgType = 0xE0160000;
                    }
                    break;
                }
                default:
                {
                    // Unknown manufacturer bytes produce a code that no case in the allocation
                    // switch below lists. They end in the plain ISO 15693 helper.
                    tgType = 0xE0000000;
                    break;
                }
            }
            // Use TagHandler if already available
            if(tagHandler != null)
            {
                // A helper whose type code already equals tgType is reused and only
                // re-initialised.
                if(tagHandler.tagHandlerType != tgType)
                {
                    bNew = true;
                    // This plain helper is only a placeholder. Because bNew is set, the switch
                    // below replaces it with the precise class when one exists, or with another
                    // plain helper in the default case.
                    tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693(this.iscReader, this);
                }
                else 
                {
                    // On a match only Init() runs and bNew stays false, so the allocation switch
                    // below is skipped.
                    tagHandler.Init();
                }
            }
            else 
            {
                // No helper exists yet, so one is always allocated below.
                bNew = true;
            }
            // if new, the alloc precise type, if exists
            if(bNew) 
            {
                // The case values here must match the tgType codes assigned above. A code set
                // above without a case here gets the plain ISO 15693 helper.
                switch(tgType) 
                {
                    // Every code assigned above, including each group's fallback such as
                    // 0xE0020000 and 0xE0040000, has a case here. Only 0xE0000000 reaches the
                    // default.
                    case 0xE0020000:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM(this.iscReader, this);
                        break;
                    }
                    case 0xE0022000:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_LRI2K(this.iscReader, this);
                        break;
                    }
                    case 0xE0020280:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_LRIS2K(this.iscReader, this);
                        break;
                    }
                    case 0xE0020440:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_LRIS64K(this.iscReader, this);
                        break;
                    }
                    case 0xE00202C0:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_M24LR64R(this.iscReader, this);
                        break;
                    }
                    case 0xE00205C0:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_M24LRxxER(this.iscReader, this);
                        break;
                    }
                    case 0xE0022400:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_ST25DVxxK(this.iscReader, this);
                        break;
                    }
                    case 0xE0040000:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP(this.iscReader, this);
                        break;
                    }
                    case 0xE0040118:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_DNA(this.iscReader, this);
                        break;
                    }
                    case 0xE0040100:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI(this.iscReader, this);
                        break;
                    }
                    case 0xE0040110:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX(this.iscReader, this);
                        break;
                    }
                    case 0xE0040108:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX2(this.iscReader, this);
                        break;
                    }
                    case 0xE0040200:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S(this.iscReader, this);
                        break;
                    }
                    case 0xE0040210:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_S(this.iscReader, this);
                        break;
                    }
                    case 0xE0040300:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_L(this.iscReader, this);
                        break;
                    }
                    case 0xE0040310:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_L(this.iscReader, this);
                        break;
                    }
                    case 0xE0050000:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon(this.iscReader, this);
                        break;
                    }
                    case 0xE005FFFF:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon_my_d(this.iscReader, this);
                        break;
                    }
                    case 0xE0070000:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_TI(this.iscReader, this);
                        break;
                    }
                    case 0xE007E000:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Pro(this.iscReader, this);
                        break;
                    }
                    case 0xE0078000:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Plus(this.iscReader, this);
                        break;
                    }
                    case 0xE0080000:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Fujitsu(this.iscReader, this);
                        break;
                    }
                    case 0xE0080001:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Fujitsu_MB89R1xx(this.iscReader, this);
                        break;
                    }
                    case 0xE0160000:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_EM(this.iscReader, this);
                        break;
                    }
                    case 0xE0160004:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_EM_4034(this.iscReader, this);
                        break;
                    }
                    default:
                    {
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693(this.iscReader, this);
                        break;
                    }
                }
            }
            // Every path ends here with NORTAVIO_ERROR_OK, and CreateTagHandler does not use the
            // value.
            return NortavioIscCore.NORTAVIO_ERROR_OK;
        }

        //
        // =======================================================
        // GetISO15693Manufacturer()
        // =======================================================
        private String GetISO15693Manufacturer(byte ucMfrByte)
        {
            // The manufacturer byte is widened to uint for the shared lookup.
            return LORNEBEX.NORTAVIO.Core.Misc_MC.GetISO15693Manufacturer((uint)ucMfrByte);
        }
        
        //
        // =======================================================
        // GetEpcC1G2MaskDesignerName()
        // =======================================================
        private String GetEpcC1G2MaskDesignerName(uint MDID)
        {
            // Delegates the designer ID lookup unchanged.
            return LORNEBEX.NORTAVIO.Core.Misc_MC.GetEpcC1G2MaskDesignerName(MDID);
        }
    }// class NortavioIsoTableItem
}// namespace LORNEBEX

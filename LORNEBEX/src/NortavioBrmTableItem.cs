using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using NORTAVIO;

namespace LORNEBEX
{
    /// <summary>
    /// The class NortavioBrmTableItem is used to handle a single record of the BRM table.
    ///   
    /// An object of this class contains information about a single transponder. 
    /// Such information are for example the transponder's unique ID and its type.
    /// </summary>
    public class NortavioBrmTableItem : NortavioTableItem
    {
        #region inner constants

        /// <summary>
        /// This is the value returned by GetIdentifier for every item of this table.
        /// </summary>
        internal const string identifier = "BRM";

        /// <summary>
        /// This is the size of the default data buffer and the bound used by all block range
        /// checks.
        /// </summary>
        public const int TABLE_RxDB_SIZE = 1024;
        public const int TABLE_MAX_ANTENNA = 32;

        #endregion

        #region inner member variables

        // public data
        internal byte[] rxPubData = new byte[TABLE_RxDB_SIZE];
        internal byte[] rxDB_TidBank = new byte[4];

        public byte transponderType;
        internal byte epcType;
        public byte[] uid;
        public byte IDDT;
        public byte AFI;
        public byte DsfID;
        public byte trInfo;
        public byte dbAddress;
        public byte antennaNumber;

        public ushort tagCount;
        public byte maxRSSI;
        public byte avgRSSI;
        public byte input;
        public byte state;
        public byte direction;

        public byte[] macAddr = new byte[6];
        public byte[] class1Gen2PC = new byte[2];
        public byte[] class1Gen2XPC_W1 = new byte[2];

        public long blockCount;
        /// <summary>
        /// This is the block size used for every block offset and range check. It starts at 4
        /// unless changed.
        /// </summary>
        public byte blockSize = 4;
        public FeIscReaderTime readerTime;

        public byte idType;
        public string scannerID;

        // inner data
        internal byte antCount;
        /// <summary>
        /// These are parallel arrays. Index i in antNumber, antRSSI and antPhaseAngle describes the
        /// same antenna, and only indices below antCount are meaningful.
        /// </summary>
        internal byte[] antNumber = new byte[TABLE_MAX_ANTENNA];
        internal byte[] antRSSI = new byte[TABLE_MAX_ANTENNA];
        internal ushort[] antPhaseAngle = new ushort[TABLE_MAX_ANTENNA];

        // properties
        public bool isAntNr;
        public bool isTagStatistic;
        public bool isUid;
        public bool isAFI;
        internal bool isEpc;
        public bool isDB;
        public bool isTimer;
        public bool isDate;
        public bool isInput;
        public bool isMacAddr;
        public bool isRSSI;
        public bool isDirection;
        public bool isScannerID;

        #endregion

        #region construction / destruction

        /// <summary>
        /// Constructs a NortavioBrmTableItem object.
        /// </summary>
        public NortavioBrmTableItem()
        {
            this.class1Gen2PC[0] = 0;
            this.class1Gen2PC[1] = 0;
            this.class1Gen2XPC_W1[0] = 0;
            this.class1Gen2XPC_W1[1] = 0;
            // This is created here so GetReaderTime does not return null on a freshly built item.
            this.readerTime = new FeIscReaderTime();

            for (int i = 0; i < TABLE_RxDB_SIZE; i++)
            {
                this.rxPubData[i] = 0x00;
            }

            for (int i = 0; i < 6; i++)
            {
                this.macAddr[i] = 0x00;
            }
        }

        /// <summary>
        /// Constructs a NortavioBrmTableItem object.
        /// </summary>
        /// <param name="rxDB_BlockCount">specifies the public data block count</param>
        /// <param name="rxDB_BlockSize">specifies the public data block size</param>
        public NortavioBrmTableItem(int rxDB_BlockCount, int rxDB_BlockSize)
        {
            this.class1Gen2PC[0] = 0;
            this.class1Gen2PC[1] = 0;
            this.class1Gen2XPC_W1[0] = 0;
            this.class1Gen2XPC_W1[1] = 0;
            this.readerTime = new FeIscReaderTime();

            // The buffer holds rxDB_BlockCount * rxDB_BlockSize bytes. A zero count or size gives
            // an empty buffer, and a negative product throws OverflowException.
            this.rxPubData = new byte[rxDB_BlockCount * rxDB_BlockSize];
            for (int i = 0; i < (rxDB_BlockCount * rxDB_BlockSize); i++)
            {
                this.rxPubData[i] = 0x00;
            }

            for (int i = 0; i < 6; i++)
            {
                this.macAddr[i] = 0x00;
            }
        }

        #endregion
        #region exchange functions

        #region GetUid

        /// <summary>
        /// Returns the textual identifier for the table.
        /// </summary>
        /// <returns>the textual identifier for the table</returns>
        public override string GetUid()
        {
            return FeHexConvert.ByteArrayToHexString(this.uid);
        }

        /// <summary>
        /// Returns only for ISO15693 plain transponders the manufacturer string 
        /// corresponding to the specified manufacturer id byte 
        /// given at second position of the transponder's unique ID.  
        /// </summary>
        /// <returns>the manufacturer string or an empty string</returns>
        public string GetISO15693Manufacturer()
        {
            // Only transponder type 0x03 is decoded. Every other type returns an empty string.
            if (transponderType == 0x03)
            {
                // The manufacturer is taken from the second ID byte, so the ID must hold at least
                // two bytes.
                return GetISO15693Manufacturer(this.uid[1]);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns for EPC Class1 Gen2 transponders the tag model number from the TID bank.
        /// </summary>
        /// <returns>the tag model number or uint.MaxValue, if not available</returns>
        public uint GetEpcC1G2TagModelNumber()
        {
            // Both 0x84 and 0x09 are decoded with the same TID rules. Every other type falls
            // through to the "not available" value.
            if (transponderType == 0x84 || transponderType == 0x09)
            {
                // TID byte 1 selects the layout. Only 0xE2 carries a model number here, and every
                // other value returns uint.MaxValue. A TID bank that was never filled holds zeros,
                // so it also ends at uint.MaxValue.
                switch (this.rxDB_TidBank[1])
                {
                    case 0xE2:
                        {
                            // The model number is 12 bits: the low nibble of TID byte 3 above all
                            // of byte 2. For example, byte 3 = 0x1A and byte 2 = 0x34 give 0xA34 =
                            // 2612. The high nibble of byte 3 belongs to the mask designer ID.
                            return ((this.rxDB_TidBank[3] & 0x0Fu) << 8) + this.rxDB_TidBank[2];
                        }
                    default:
                        break;
                }
            }

            return uint.MaxValue;
        }

        /// <summary>
        /// Returns for EPC Class1 Gen2 transponders the mask designer ID from the TID bank.
        /// </summary>
        /// <returns>the mask designer ID or 0, if not available</returns>
        public uint GetEpcC1G2MaskDesignerID()
        {
            if (transponderType == 0x84 || transponderType == 0x09)
            {
                switch (this.rxDB_TidBank[1])
                {
                    case 0xE0:
                    // For 0xE0 and 0xE3 layouts the designer is the whole byte 0 and is not
                    // masked.
                    case 0xE3:
                        {
                            return this.rxDB_TidBank[0];
                        }
                    case 0xE2:
                        {
                            // The mask designer ID is 9 bits: the low 5 bits of TID byte 0 above
                            // the high nibble of byte 3. For example, byte 0 = 0x21 and byte 3 =
                            // 0x80 give (0x01 << 4) + 8 = 24. The range is 0 to 511.
                            return ((this.rxDB_TidBank[0] & 0x1Fu) << 4) + ((this.rxDB_TidBank[3] & 0xF0u) >> 4);
                        }
                    default:
                        break;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns for EPC Class1 Gen2 transponders the mask designer name from the TID bank.
        /// </summary>
        /// <returns>the mask designer name or an empty string</returns>
        public string GetEpcC1G2MaskDesignerName()
        {
            if (transponderType == 0x84 || transponderType == 0x09)
            {
                switch (this.rxDB_TidBank[1])
                {
                    case 0xE0:
                    case 0xE3:
                        {
                            // For 0xE0 and 0xE3 layouts the name is looked up in the same table as
                            // the ISO15693 manufacturer byte.
                            return GetISO15693Manufacturer(this.rxDB_TidBank[0]);
                        }
                    case 0xE2:
                        {
                            // This must stay the same formula as in GetEpcC1G2MaskDesignerID, so
                            // the name always matches the ID that is reported.
                            uint MDID = ((this.rxDB_TidBank[0] & 0x1Fu) << 4) + ((this.rxDB_TidBank[3] & 0xF0u) >> 4);
                            return GetEpcC1G2MaskDesignerName(MDID);
                        }
                    default:
                        break;
                }
            }

            return "";
        }

        /// <summary>
        /// Returns the data block address.
        /// </summary>
        /// <returns>the data block address</returns>
        public byte GetBlockAddress()
        {
            return this.dbAddress;
        }

        /// <summary>
        /// Returns the data block count.
        /// </summary>
        /// <returns>the data block count</returns>
        public int GetBlockCount()
        {
            // The count is stored as long and narrowed to int. Values above int.MaxValue wrap.
            return (int)this.blockCount;
        }

        /// <summary>
        /// Returns TRUE if data exist. 
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <returns>
        /// TRUE: data exist <br></br>
        /// FALSE: data do not exist
        /// </returns>
        public override bool IsDataValid(string dataID)
        {
            if (dataID.Equals("DATA_SNR") ||
                dataID.Equals("DATA_TRTYPE"))
            {
                // DATA_SNR and DATA_TRTYPE are reported only for the listed transponder types, and
                // then only if an ID was set. This list must match the one in the numeric
                // overload.
                switch (this.transponderType)
                {
                    case 0x00:
                    case 0x01:
                    case 0x03:
                    case 0x04:
                    case 0x05:
                    case 0x06:
                    case 0x07:
                    case 0x08:
                    case 0x09:
                    case 0x80:
                    case 0x81:
                    case 0x83:
                    case 0x84:
                    case 0x88:
                    case 0x89:
                        {
                            return this.isUid;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
            else if (dataID.Equals("DATA_EPC") ||
                dataID.Equals("DATA_EPC_TYPE"))
            {
                return this.isEpc;
            }
            else if (dataID.Equals("DATA_DB_ADR") ||
                dataID.Equals("DATA_DBN") ||
                dataID.Equals("DATA_RxDB"))
            {
                return this.isDB;
            }
            else if (dataID.Equals("DATA_TIMER"))
            {
                return this.isTimer;
            }
            else if (dataID.Equals("DATA_DATE"))
            {
                return this.isDate;
            }
            else if (dataID.Equals("DATA_ANT_NR"))
            {
                return this.isAntNr;
            }
            else if (dataID.Equals("DATA_TAG_COUNT") ||
                     dataID.Equals("DATA_RSSI_MAX") ||
                     dataID.Equals("DATA_RSSI_AVG"))
            {
                return this.isTagStatistic;
            }
            else if (dataID.Equals("DATA_INPUT"))
            {
                return this.isInput;
            }
            else if (dataID.Equals("DATA_MAC_ADDR"))
            {
                return this.isMacAddr;
            }
            else if (dataID.Equals("DATA_ANT_RSSI"))
            {
                return this.isRSSI;
            }

            return false;
        }

        /// <summary>
        /// Returns TRUE if data exist. 
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <returns>
        /// TRUE: data exist <br></br>
        /// FALSE: data do not exist
        /// </returns>
        public override bool IsDataValid(long dataID)
        {
            // These numeric identifiers are the ones the string overloads forward to. Changing one
            // here means changing the matching mapping in every GetData overload.
            if (dataID == 0x08000002 ||     // DATA_SNR
                dataID == 0x08000001)       // DATA_TRTYPE
            {
                // This must list the same transponder types as the string overload.
                switch (this.transponderType)
                {
                    case 0x00:
                    case 0x01:
                    case 0x03:
                    case 0x04:
                    case 0x05:
                    case 0x06:
                    case 0x07:
                    case 0x08:
                    case 0x09:
                    case 0x80:
                    case 0x81:
                    case 0x83:
                    case 0x84:
                    case 0x88:
                    case 0x89:
                        {
                            return this.isUid;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
            else if (dataID == 0x08000004 ||    // DATA_EPC
                dataID == 0x0800000A)           // DATA_EPC_TYPE
            {
                return this.isEpc;
            }
            else if (dataID == 0x01000002 ||    // DATA_DB_ADR
                dataID == 0x01000003 ||         // DATA_DBN
                dataID == 0x04000001)           // DATA_RxDB
            {
                return this.isDB;
            }
            else if (dataID == 0x01000001)      // DATA_TIMER
            {
                return this.isTimer;
            }
            else if (dataID == 0x01000005)      // DATA_DATE
            {
                return this.isDate;
            }
            else if (dataID == 0x01000004)      // DATA_ANT_NR
            {
                return this.isAntNr;
            }
            else if (dataID == 0x01000006)      // DATA_INPUT
            {
                return this.isInput;
            }
            else if (dataID == 0x01000008)      // DATA_MAC_ADDR
            {
                return this.isMacAddr;
            }
            else if (dataID == 0x0400000A)
            {
                return this.isRSSI;
            }

            return false;
        }

        #endregion
        #region GetData
        /// <summary>
        /// Returns the specified boolean value.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="data">returns the boolean value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(string dataID, out bool data)
        {
            data = false;
            if (dataID.Equals("DATA_IS_EPC"))
            {
                // Each string overload only maps the name to its numeric identifier. The value
                // itself is produced by the numeric overload.
                return GetData(0x80000004L, out data);
            }

            // -118 means the field is not handled by this table or this data type.
            return -118;
        }

        /// <summary>
        /// Returns the specified boolean value.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="data">returns the boolean value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(long dataID, out bool data)
        {
            data = false;
            if (dataID == 0x80000004L)          // DATA_IS_EPC
            {
                data = this.isEpc;
                return 0;
            }
            else
            {
                return -118;
            }
        }

        /// <summary>
        /// Returns the specified byte value.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="data">returns the byte value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(string dataID, out byte data)
        {
            if (dataID.Equals("DATA_TRTYPE"))
            {
                return GetData(0x08000001L, out data);
            }
            else if (dataID.Equals("DATA_TRINFO"))
            {
                return GetData(0x0800000FL, out data);
            }
            else if (dataID.Equals("DATA_EPC_TYPE"))
            {
                return GetData(0x0800000AL, out data);
            }
            else if (dataID.Equals("DATA_DB_ADR"))
            {
                return GetData(0x01000002L, out data);
            }
            else if (dataID.Equals("DATA_ANT_NR"))
            {
                return GetData(0x01000004L, out data);
            }
            else if (dataID.Equals("DATA_BLOCK_SIZE"))
            {
                return GetData(0x04000004L, out data);
            }
            else if (dataID.Equals("DATA_INPUT"))
            {
                return GetData(0x01000006L, out data);
            }
            else if (dataID.Equals("DATA_STATE"))
            {
                return GetData(0x01000007L, out data);
            }

            // data must be assigned on every path because it is an out parameter.
            data = 0;
            return -118;
        }

        /// <summary>
        /// Returns the specified byte value.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="data">returns the byte value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(long dataID, out byte data)
        {
            if (dataID == 0x01000002)           // DATA_DB_ADR
            {
                data = this.dbAddress;
                return 0;
            }
            else if (dataID == 0x01000004)      // DATA_ANT_NR
            {
                data = this.antennaNumber;
                return 0;
            }
            else if (dataID == 0x04000004)      // DATA_BLOCK_SIZE
            {
                data = this.blockSize;
                return 0;
            }
            else if (dataID == 0x08000001)      // DATA_TRTYPE
            {
                data = this.transponderType;
                return 0;
            }
            else if (dataID == 0x0800000A)      // DATA_EPC_TYPE
            {
                data = this.epcType;
                return 0;
            }
            else if (dataID == 0x0800000F)      // DATA_TRINFO
            {
                data = this.trInfo;
                return 0;
            }
            else if (dataID == 0x01000006)      // DATA_INPUT
            {
                data = this.input;
                return 0;
            }
            else if (dataID == 0x01000007)      // DATA_STATE
            {
                data = this.state;
                return 0;
            }

            data = 0;
            return -118;
        }

        /// <summary>
        /// Returns the byte array for the specified data field.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="data">returns the the byte array</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(string dataID, out byte[] data)
        {
            if (dataID.Equals("DATA_SNR"))
            {
                return GetData(0x08000002L, out data);
            }
            else if (dataID.Equals("DATA_TRTYPE"))
            {
                return GetData(0x08000001L, out data);
            }
            else if (dataID.Equals("DATA_EPC_TYPE"))
            {
                return GetData(0x0800000AL, out data);
            }
            else if (dataID.Equals("DATA_DB_ADR"))
            {
                return GetData(0x01000002L, out data);
            }
            else if (dataID.Equals("DATA_ANT_NR"))
            {
                return GetData(0x01000004L, out data);
            }
            else if (dataID.Equals("DATA_BLOCK_SIZE"))
            {
                return GetData(0x04000004L, out data);
            }
            else if (dataID.Equals("DATA_MAC_ADR"))
            {
                return GetData(0x01000008L, out data);
            }
            else if (dataID.Equals("DATA_EPC_CL1_GEN2_PC"))
            {
                return GetData(0x08000018L, out data);
            }

            data = null;
            return -118;
        }

        /// <summary>
        /// Returns the byte array for the specified data field.
        /// </summary>
        /// <param name="dataID">dataID indicates the wanted id for searching 
        /// for the returned object field. The field to be examined
        /// holds byte array.</param>
        /// <param name="data">returns the the byte array</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(long dataID, out byte[] data)
        {
            data = null;
            if (dataID == 0x08000002)           // DATA_SNR
            {
                data = new byte[this.uid.Length];
                for (int i = 0; i < this.uid.Length; i++)
                {
                    data[i] = this.uid[i];
                }
            }
            else if (dataID == 0x08000004)      // DATA_EPC
            {
                // The EPC length follows epcType: 12 bytes for type 0 and 8 for types 1 to 3. For
                // any other type, data stays null and the method still returns 0, so callers check
                // for null. The ID must be at least that long.
                switch (epcType)
                {
                    case 0:
                        {
                            data = new byte[12];
                            for (int i = 0; i < 12; i++)
                            {
                                data[i] = this.uid[i];
                            }
                            break;
                        }
                    case 1:
                    case 2:
                    case 3:
                        {
                            data = new byte[8];
                            for (int i = 0; i < 8; i++)
                            {
                                data[i] = this.uid[i];
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            else if (dataID == 0x08000001)      // DATA_TRTYPE
            {
                data = new byte[1];
                data[0] = this.transponderType;
            }
            else if (dataID == 0x0800000A)      // DATA_EPC_TYPE
            {
                data = new byte[1];
                data[0] = this.epcType;
            }
            else if (dataID == 0x01000002)      // DATA_DB_ADR
            {
                data = new byte[1];
                data[0] = this.dbAddress;
            }
            else if (dataID == 0x04000004)      // DATA_BLOCK_SIZE
            {
                // This branch returns early, with the same result as the common return below.
                data = new byte[1];
                data[0] = this.blockSize;
                return 0;
            }
            else if (dataID == 0x01000008)      // DATA_MAC_ADDR
            {
                data = new byte[6];
                for (int i = 0; i < 6; i++)
                {
                    data[i] = this.macAddr[i];
                }
            }
            else if (dataID == 0x08000018)      // DATA_EPC_CL1_GEN2_PC
            {
                data = new byte[2];
                for (int i = 0; i < 2; i++)
                {
                    data[i] = this.class1Gen2PC[i];
                }
            }
            else
            {
                return -118;
            }

            return 0;
        }

        /// <summary>
        /// Returns the public data values.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="blockNr">specifies the block number group</param>
        /// <param name="data">returns the data values</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(string dataID, int blockNr, out byte[] data)
        {
            data = null;
            if (dataID.Equals("DATA_RxDB"))
            {
                // Negative block numbers are refused before any offset is computed, so the index
                // never goes below zero.
                if (blockNr < 0)
                {
                    return -103;
                }
                // The block must end within TABLE_RxDB_SIZE. With the default block size of 4,
                // that allows blockNr 0 to 255, since (255 + 1) * 4 = 1024.
                if (((blockNr + 1) * this.blockSize) > TABLE_RxDB_SIZE)
                {
                    return -106;
                }
                data = new byte[this.blockSize];
                for (int i = 0; i < this.blockSize; i++)
                {
                    // Block n starts at byte n * blockSize. For example, block 3 of size 4 covers
                    // bytes 12 to 15.
                    data[i] = this.rxPubData[blockNr * this.blockSize + i];
                }

                return 0;
            }

            return -118;
        }

        /// <summary>
        /// Returns the public blocks data values.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="blockNr">specifies the block number group</param>
        /// <param name="data">returns the data values</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(long dataID, int blockNr, out byte[] data)
        {
            data = null;
            if (dataID == 0x04000001)           // DATA_RxDB
            {
                if (blockNr < 0)
                {
                    return -106;
                }
                if (((blockNr + 1) * this.blockSize) > TABLE_RxDB_SIZE)
                {
                    return -104;
                }
                data = new byte[this.blockSize];
                for (int i = 0; i < this.blockSize; i++)
                {
                    data[i] = this.rxPubData[blockNr * this.blockSize + i];
                }

                return 0;
            }

            return -118;
        }

        /// <summary>
        /// Returns the public block data values.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="blockNr">specifies the first block number</param>
        /// <param name="blockCnt">specifies the block count</param>
        /// <param name="data">returns the data values</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(string dataID, int blockNr, int blockCnt, out byte[] data)
        {
            data = null;
            if (dataID.Equals("DATA_RxDB"))
            {
                if ((blockNr < 0) || (blockCnt <= 0))
                {
                    return -106;
                }
                // The range is checked as (blockNr + blockCnt + 1) * blockSize against
                // TABLE_RxDB_SIZE. For example, blockNr 0, blockCnt 10 and size 4 give 44, which
                // passes.
                if (((blockNr + blockCnt + 1) * this.blockSize) > TABLE_RxDB_SIZE)
                {
                    return -104;
                }
                // The result holds blockCnt whole blocks copied from blockNr onward.
                data = new byte[blockCnt * this.blockSize];
                for (int i = 0; i < blockCnt * this.blockSize; i++)
                {
                    data[i] = this.rxPubData[blockNr * this.blockSize + i];
                }

                return 0;
            }

            return -118;
        }

        /// <summary>
        /// Returns the public block data values.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="blockNr">specifies the block number group</param>
        /// <param name="blockCnt">specifies the block count</param>
        /// <param name="data">returns the data values</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(long dataID, int blockNr, int blockCnt, out byte[] data)
        {
            data = null;
            if (dataID == 0x04000001)           // DATA_RxDB
            {
                if ((blockNr < 0) || (blockCnt <= 0))
                {
                    return -106;
                }
                if (((blockNr + blockCnt + 1) * this.blockSize) > TABLE_RxDB_SIZE)
                {
                    return -104;
                }
                data = new byte[blockCnt * this.blockSize];
                for (int i = 0; i < blockCnt * this.blockSize; i++)
                {
                    data[i] = this.rxPubData[blockNr * this.blockSize + i];
                }

                return 0;
            }

            return -118;
        }

        /// <summary>
        /// Returns the unsinged integer value.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="data">returns the value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(string dataID, out uint data)
        {
            if (dataID.Equals("DATA_TRTYPE"))
            {
                return GetData(0x08000001L, out data);
            }
            else if (dataID.Equals("DATA_DB_ADR"))
            {
                return GetData(0x01000002L, out data);
            }
            else if (dataID.Equals("DATA_ANT_NR"))
            {
                return GetData(0x01000004L, out data);
            }
            else if (dataID.Equals("DATA_BLOCK_SIZE"))
            {
                return GetData(0x04000004L, out data);
            }
            else if (dataID.Equals("DATA_INPUT"))
            {
                return GetData(0x01000006L, out data);
            }
            else if (dataID.Equals("DATA_STATE"))
            {
                return GetData(0x01000007L, out data);
            }
            else if (dataID.Equals("DATA_EPC_CL1_GEN2_PC"))
            {
                return GetData(0x08000018L, out data);
            }

            data = 0;
            return -118;
        }

        /// <summary>
        /// Returns the unsinged integer value.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="data">returns the value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(long dataID, out uint data)
        {
            data = 0;
            if (dataID == 0x08000001)           // DATA_TRTYPE
            {
                data = this.transponderType;
                return 0;
            }
            else if (dataID == 0x0800000A)      // DATA_EPC_TYPE
            {
                data = this.epcType;
                return 0;
            }
            else if (dataID == 0x01000002)      // DATA_DB_ADR
            {
                data = this.dbAddress;
                return 0;
            }
            else if (dataID == 0x01000004)      // DATA_ANT_NR
            {
                data = this.antennaNumber;
                return 0;
            }
            else if (dataID == 0x04000004)      // DATA_BLOCK_SIZE
            {
                data = this.blockSize;
                return 0;
            }
            else if (dataID == 0x01000006)      // DATA_INPUT
            {
                data = this.input;
                return 0;
            }
            else if (dataID == 0x01000007)      // DATA_STATE
            {
                data = this.state;
                return 0;
            }
            else if (dataID == 0x08000018)      // DATA_EPC_CL1_GEN2_PC
            {
                // The PC word is little-endian here: byte 0 is the low byte. For example, {0x30,
                // 0x00} gives 0x0030 = 48. The hex-string form of the same field keeps array
                // order, giving "3000".
                data = ((uint)this.class1Gen2PC[0] + ((uint)this.class1Gen2PC[1] << 8));
                return 0;
            }

            data = 0;
            return -118;
        }

        /// <summary>
        /// Returns the long integer value.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="data">returns the long value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(string dataID, out long data)
        {
            if (dataID.Equals("DATA_SNR"))
            {
                return GetData(0x08000002L, out data);
            }
            else if (dataID.Equals("DATA_EPC_DOMAIN"))
            {
                return GetData(0x08000006L, out data);
            }
            else if (dataID.Equals("DATA_EPC_OBJECT"))
            {
                return GetData(0x08000007L, out data);
            }
            else if (dataID.Equals("DATA_EPC_SNR"))
            {
                return GetData(0x08000008L, out data);
            }
            else if (dataID.Equals("DATA_TRTYPE"))
            {
                return GetData(0x08000001L, out data);
            }
            else if (dataID.Equals("DATA_EPC_TYPE"))
            {
                return GetData(0x0800000AL, out data);
            }
            else if (dataID.Equals("DATA_DB_ADR"))
            {
                return GetData(0x01000002L, out data);
            }
            else if (dataID.Equals("DATA_DBN"))
            {
                return GetData(0x01000003L, out data);
            }
            else if (dataID.Equals("DATA_BLOCK_SIZE"))
            {
                return GetData(0x04000004L, out data);
            }
            else if (dataID.Equals("DATA_INPUT"))
            {
                return GetData(0x01000006L, out data);
            }
            else if (dataID.Equals("DATA_STATE"))
            {
                return GetData(0x01000007L, out data);
            }
            else if (dataID.Equals("DATA_EPC_CL1_GEN2_PC"))
            {
                return GetData(0x08000018L, out data);
            }

            data = 0;
            return -118;
        }

        /// <summary>
        /// Returns the long integer value.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="data">returns the long value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(long dataID, out long data)
        {
            // data starts at 0 so every failing path leaves a defined value.
            data = 0;
            if (dataID == 0x08000002)           // DATA_SNR
            {
                // Longer IDs would not fit in 64 bits, so they are refused with -118 and not
                // truncated.
                if (this.uid.Length <= 8)
                {
                    data = this.GetSerialNumberAsLong();
                    return 0;
                }
                else
                {
                    return -118;
                }
            }
            else if (dataID == 0x08000006)      // DATA_EPC_DOMAIN
            {
                data = this.GetEpcDomainManager();
                return 0;
            }
            else if (dataID == 0x08000007)      // DATA_EPC_OBJECT
            {
                data = this.GetEpcObjectClass();
                return 0;
            }
            else if (dataID == 0x08000008)      // DATA_EPC_SNR
            {
                data = this.GetEpcSerialNumber();
                return 0;
            }
            else if (dataID == 0x08000001)      // DATA_TRTYPE
            {
                data = this.transponderType;
                return 0;
            }
            else if (dataID == 0x0800000A)      // DATA_EPC_TYPE
            {
                data = this.epcType;
                return 0;
            }
            else if (dataID == 0x01000002)      // DATA_DB_ADR
            {
                data = this.dbAddress;
                return 0;
            }
            else if (dataID == 0x01000003)      // DATA_DBN
            {
                data = this.blockCount;
                return 0;
            }
            else if (dataID == 0x04000004)      // DATA_BLOCK_SIZE
            {
                data = this.blockSize;
                return 0;
            }
            else if (dataID == 0x01000006)      // DATA_INPUT
            {
                data = this.input;
                return 0;
            }
            else if (dataID == 0x01000007)      // DATA_STATE
            {
                data = this.state;
                return 0;
            }
            else if (dataID == 0x08000018)      // DATA_EPC_CL1_GEN2_PC
            {
                // This must give the same value as the uint overload. The cast to long comes
                // before the shift.
                data = class1Gen2PC[0] + ((long)class1Gen2PC[1] << 8);
                return 0;
            }

            data = 0;
            return -118;
        }

        /// <summary>
        /// Returns the string value.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="data">returns the string value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(string dataID, out string data)
        {
            if (dataID.Equals("DATA_SNR"))
            {
                return GetData(0x08000002L, out data);
            }
            else if (dataID.Equals("DATA_EPC_CL1_GEN2_PC"))
            {
                return GetData(0x08000018L, out data);
            }
            else if (dataID.Equals("DATA_EPC"))
            {
                return GetData(0x08000004L, out data);
            }
            else if (dataID.Equals("DATA_EPC_HEADER"))
            {
                return GetData(0x08000005L, out data);
            }
            else if (dataID.Equals("DATA_EPC_DOMAIN"))
            {
                return GetData(0x08000006L, out data);
            }
            else if (dataID.Equals("DATA_EPC_OBJECT"))
            {
                return GetData(0x08000007L, out data);
            }
            else if (dataID.Equals("DATA_EPC_SNR"))
            {
                return GetData(0x08000008L, out data);
            }
            else if (dataID.Equals("DATA_TRTYPE"))
            {
                return GetData(0x08000001L, out data);
            }
            else if (dataID.Equals("DATA_EPC_TYPE"))
            {
                return GetData(0x0800000AL, out data);
            }
            else if (dataID.Equals("DATA_DB_ADR"))
            {
                return GetData(0x01000002L, out data);
            }
            else if (dataID.Equals("DATA_DBN"))
            {
                return GetData(0x01000003L, out data);
            }
            else if (dataID.Equals("DATA_ANT_NR"))
            {
                return GetData(0x01000004L, out data);
            }
            else if (dataID.Equals("DATA_BLOCKSIZE") || dataID.Equals("DATA_BLOCK_SIZE"))
            {
                return GetData(0x04000004L, out data);
            }
            else if (dataID.Equals("DATA_INPUT"))
            {
                return GetData(0x01000006L, out data);
            }
            else if (dataID.Equals("DATA_STATE"))
            {
                return GetData(0x01000007L, out data);
            }

            data = null;
            return -118;
        }

        /// <summary>
        /// Returns the string value.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="data">returns the string value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(long dataID, out string data)
        {
            data = null;
            // The ID is returned as hex text in stored byte order.
            if (dataID == 0x08000002)           // DATA_SNR
            {
                data = FeHexConvert.ByteArrayToHexString(this.uid);
                return 0;
            }
            else if (dataID == 0x08000018)      // DATA_EPC_CL1_GEN2_PC
            {
                // The hex string keeps array order, byte 0 first.
                data = FeHexConvert.ByteArrayToHexString(this.class1Gen2PC);
                return 0;

            }
            else if (dataID == 0x08000004)      // DATA_EPC
            {
                data = this.GetEpc();
                return 0;
            }
            else if (dataID == 0x08000005)      // DATA_EPC_HEADER
            {
                // For types 1 to 3 the header is 0 to 3, so this string is a single hex digit's
                // value.
                data = FeHexConvert.IntegerToHexString(this.GetEpcHeader());
                return 0;
            }
            else if (dataID == 0x08000006)      // DATA_EPC_DOMAIN
            {
                data = FeHexConvert.LongToHexString(this.GetEpcDomainManager());
                return 0;
            }
            else if (dataID == 0x08000007)      // DATA_EPC_OBJECT
            {
                data = FeHexConvert.LongToHexString(this.GetEpcObjectClass());
                return 0;
            }
            else if (dataID == 0x08000008)      // DATA_EPC_SNR
            {
                data = FeHexConvert.LongToHexString(this.GetEpcSerialNumber());
                return 0;
            }
            else if (dataID == 0x08000001)      // DATA_TRTYPE
            {
                data = FeHexConvert.ByteToHexString(this.transponderType);
                return 0;
            }
            else if (dataID == 0x0800000A)      // DATA_EPC_TYPE
            {
                data = FeHexConvert.ByteToHexString(this.epcType);
                return 0;
            }
            else if (dataID == 0x01000002)      // DATA_DB_ADR
            {
                data = FeHexConvert.ByteToHexString(this.dbAddress);
                return 0;
            }
            else if (dataID == 0x01000003)      // DATA_DBN
            {
                data = FeHexConvert.LongToHexString(this.blockCount);
                return 0;
            }
            else if (dataID == 0x01000004)      // DATA_ANT_NR
            {
                data = FeHexConvert.ByteToHexString(this.antennaNumber);
                return 0;
            }
            else if (dataID == 0x04000004)      // DATA_BLOCK_SIZE
            {
                data = FeHexConvert.ByteToHexString(this.blockSize);
                return 0;
            }
            else if (dataID == 0x01000006)      // DATA_INPUT
            {
                data = FeHexConvert.ByteToHexString(this.input);
                return 0;
            }
            else if (dataID == 0x01000007)      // DATA_STATE
            {
                data = FeHexConvert.ByteToHexString(this.state);
                return 0;
            }

            return -118;
        }

        /// <summary>
        /// Returns the public data values.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="blockNr">specifies the block number group</param>
        /// <param name="data">returns the data values</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(string dataID, int blockNr, out string data)
        {
            data = null;
            if (dataID.Equals("DATA_RxDB"))
            {
                if (blockNr < 0)
                {
                    return -106;
                }
                if (((blockNr + 1) * this.blockSize) > TABLE_RxDB_SIZE)
                {
                    return -106;
                }
                // The hex string covers exactly one block starting at blockNr * blockSize.
                data = FeHexConvert.ByteArrayToHexString(this.rxPubData, blockNr * this.blockSize, this.blockSize);

                return 0;
            }

            return -118;
        }

        /// <summary>
        /// Returns the public data values for the specified block.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="blockNr">specifies the block number group</param>
        /// <param name="data">returns the data values in a string</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(long dataID, int blockNr, out string data)
        {
            data = null;
            if (dataID == 0x04000001)           // DATA_RxDB
            {
                if (blockNr < 0)
                {
                    return -106;
                }
                if (((blockNr + 1) * this.blockSize) > TABLE_RxDB_SIZE)
                {
                    return -106;
                }
                data = FeHexConvert.ByteArrayToHexString(this.rxPubData, blockNr * this.blockSize, this.blockSize);

                return 0;
            }

            return -118;
        }

        /// <summary>
        /// Returns the public block data values.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="blockNr">specifies the first block number</param>
        /// <param name="blockCnt">specifies the block count</param>
        /// <param name="data">returns the data values</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(string dataID, int blockNr, int blockCnt, out string data)
        {
            data = null;
            if (dataID.Equals("DATA_RxDB"))
            {
                if (blockNr < 0)
                {
                    return -106;
                }
                if (((blockNr + blockCnt + 1) * this.blockSize) > TABLE_RxDB_SIZE)
                {
                    return -106;
                }
                // The hex string covers blockCnt blocks starting at blockNr * blockSize.
                data = FeHexConvert.ByteArrayToHexString(this.rxPubData, blockNr * this.blockSize, blockCnt * this.blockSize);

                return 0;
            }

            return -118;
        }

        /// <summary>
        /// Returns the public block data values.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="blockNr">specifies the block number group</param>
        /// <param name="blockCnt">specifies the block count</param>
        /// <param name="data">returns the data values</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int GetData(long dataID, int blockNr, int blockCnt, out string data)
        {
            data = null;
            if (dataID == 0x04000001)           // DATA_RxDB
            {
                // A count of zero or less is refused here together with a negative start block.
                if ((blockNr < 0) || (blockCnt <= 0))
                {
                    return -106;
                }
                if (((blockNr + blockCnt + 1) * this.blockSize) > TABLE_RxDB_SIZE)
                {
                    return -106;
                }
                data = FeHexConvert.ByteArrayToHexString(this.rxPubData, blockNr * this.blockSize, blockCnt * this.blockSize);

                return 0;
            }

            return -118;
        }

        /// <summary>
        /// Returns the reader time object.
        /// </summary>
        /// <returns>the reader time object</returns>
        public FeIscReaderTime GetReaderTime()
        {
            return this.readerTime;
        }

        #endregion
        #region SetData

        /// <summary>
        /// Sets the specified boolean value.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="data">specifies the boolean value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(string dataID, bool data)
        {
            // No field of this table can be written through SetData. Every overload answers -118.
            return -118;
        }

        /// <summary>
        /// Sets the specified boolean value.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="data">specifies the boolean value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(long dataID, bool data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified byte value.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="data">specifies the byte value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(string dataID, byte data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified byte value.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="data">specifies the byte value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(long dataID, byte data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified byte array.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="data"> specifies the byte array</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(string dataID, byte[] data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified byte array.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="data">specifies the byte array</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(int dataID, byte[] data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified public data block values.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="blockNr">specifies the public data block number</param>
        /// <param name="data">data to be set</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(string dataID, int blockNr, byte[] data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified public data block values.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="blockNr">specifies the public data block number</param>
        /// <param name="data">data to be set</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(long dataID, int blockNr, byte[] data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified public data block values.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="blockNr">specifies the public data block number</param>
        /// <param name="blockCnt">specifies the public data block count</param>
        /// <param name="blockSize">specifies the public data block size</param>
        /// <param name="data">data to be set</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(string dataID, int blockNr, int blockCnt, int blockSize, byte[] data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified public data block values.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="blockNr">specifies the public data block number</param>
        /// <param name="blockCnt">specifies the public data block count</param>
        /// <param name="blockSize">specifies the public data block size</param>
        /// <param name="data">data to be set</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(long dataID, int blockNr, int blockCnt, int blockSize, byte[] data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified unsigned integer value.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="data">specifies the value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(string dataID, uint data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified unsigned integer value.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="data">specifies the value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(long dataID, uint data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified long integer value.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="data">specifies the value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(string dataID, long data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified long integer value.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="data">specifies the value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(long dataID, long data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified string value.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="data">specifies the string value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(string dataID, string data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified string value.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="data">specifies the string value</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(long dataID, string data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified public data block values.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="blockNr">specifies the public data block number</param>
        /// <param name="data">data to be set</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(string dataID, int blockNr, string data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified public data block values.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="blockNr">specifies the public data block number</param>
        /// <param name="data">data to be set</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(long dataID, int blockNr, string data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified public data block values.
        /// </summary>
        /// <param name="dataID">specifies the identifier string</param>
        /// <param name="blockNr">specifies the public data block number</param>
        /// <param name="blockCnt">specifies the public data block count</param>
        /// <param name="blockSize">specifies the public data block size</param>
        /// <param name="data">data to be set</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(string dataID, int blockNr, int blockCnt, int blockSize, string data)
        {
            return -118;
        }

        /// <summary>
        /// Sets the specified public data block values.
        /// </summary>
        /// <param name="dataID">specifies the identifier</param>
        /// <param name="blockNr">specifies the public data block number</param>
        /// <param name="blockCnt">specifies the public data block count</param>
        /// <param name="blockSize">specifies the public data block size</param>
        /// <param name="data">data to be set</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int SetData(long dataID, int blockNr, int blockCnt, int blockSize, string data)
        {
            return -118;
        }

        #endregion
        #region GetRSSI

        /// <summary>
        /// Returns the RSSI values for all antennas.
        /// </summary>
        /// <returns>the RSSI values by antenna number</returns>
        public override Dictionary<byte, NortavioIscRssiItem> GetRSSI()
        {
            // An empty dictionary, never null, is returned when no RSSI data are usable.
            Dictionary<byte, NortavioIscRssiItem> dict = new Dictionary<byte, NortavioIscRssiItem>();

            // check raw data available
            if (!this.isRSSI)
            {
                return dict;
            }

            // check antennas RSSI values are available
            if (this.antCount == 0)
            {
                return dict;
            }

            // check antenna count is valid
            if (this.antCount > TABLE_MAX_ANTENNA)
            {
                return dict;
            }

            // read RSSI for all antennas
            for (int i = 0; i < this.antCount; i++)
            {
                // Dictionary.Add throws ArgumentException if the same antenna number appears twice
                // among the first antCount entries. Entries are read in order from index 0 to
                // antCount - 1 of the parallel arrays.
                dict.Add(this.antNumber[i], new NortavioIscRssiItem(this.antNumber[i], 0, this.antRSSI[i], this.antPhaseAngle[i]));
            }

            return dict;
        }

        #endregion
        #region VerifyDataBlocks

        /// <summary>
        /// Verifies the data blocks.
        /// </summary>
        /// <param name="blockNr">specifies the block number</param>
        /// <param name="blockCnt">specifies the block count</param>
        /// <returns>
        /// 0: no error <br></br>
        /// &lt; 0: error, undefined data field selected (see error codes)
        /// </returns>
        public override int VerifyDataBlocks(int blockNr, int blockCnt)
        {
            // Block verification is not handled by this table and always answers -118.
            return -118;
        }
        #endregion

        #region overrides

        /// <summary>
        /// Returns the table identifier
        /// </summary>
        public override string GetIdentifier()
        {
            return NortavioBrmTableItem.identifier;
        }

        #endregion
        #endregion

        #region helper funtions

        /// <summary>
        /// Returns for ISO15693 plain transponders the manufacturer string 
        /// corresponding to the specified manufacturer id byte given.  
        /// </summary>
        /// <param name="ucMfrByte">specifies the manufacturer id byte</param>
        /// <returns>the manufacturer string</returns>
        private string GetISO15693Manufacturer(byte ucMfrByte)
        {
            return NORTAVIO.Core.Misc_MC.GetISO15693Manufacturer(ucMfrByte);
        }

        private string GetEpcC1G2MaskDesignerName(uint MDID)
        {
            return NORTAVIO.Core.Misc_MC.GetEpcC1G2MaskDesignerName(MDID);
        }

        /// <summary>
        /// Returns the serial number.
        /// </summary>
        /// <returns>serial number</returns>
        private byte[] GetSerialNumber()
        {
            // The returned array is the stored ID itself and not a copy.
            return this.uid;
        }

        /// <summary>
        /// Returns the serial number as a long value.
        /// </summary>
        /// <returns>serial number</returns>
        private long GetSerialNumberAsLong()
        {
            long dwSnr = 0;

            // The first up to 8 ID bytes are packed big-endian. For example, ID 01 02 gives 0x0102
            // = 258. With 8 bytes and a top byte of 0x80 or more, the long comes out negative.
            for (int i = 0; i < 8 && i < this.uid.Length; i++)
            {
                dwSnr <<= 8;
                dwSnr |= this.uid[i];
            }
            return dwSnr;
        }


        /// <summary>
        /// Each of the four fields is written as uppercase hex and left-padded with zeros to the
        /// width parsed from the digits after each '%' in the format. The '.' between two fields is
        /// copied from the format.
        /// </summary>
        private string sprintf(string format, int header, long domainManager, long objectClass, long uid)
        {
            StringBuilder retVal = new StringBuilder("");
            int formatStartIndex = 0;
            int formatEndIndex = 0;
            int width = 0;

            formatStartIndex = format.IndexOf('%') + 1;
            formatEndIndex = format.IndexOf("X", formatStartIndex);
            width = int.Parse(format.Substring(formatStartIndex, formatEndIndex - formatStartIndex));
            string s = header.ToString("X").ToUpper();
            for (int i = 0; i < (width - s.Length); i++)
            {
                retVal.Append("0");
            }
            retVal.Append(s);

            // cut next part (.)
            formatStartIndex = formatEndIndex + 1;
            formatEndIndex = format.IndexOf("%", formatStartIndex);
            retVal.Append(format.Substring(formatStartIndex, formatEndIndex - formatStartIndex));

            // cut next part
            formatStartIndex = format.IndexOf('%', formatEndIndex) + 1;
            formatEndIndex = format.IndexOf("X", formatStartIndex);
            width = int.Parse(format.Substring(formatStartIndex, formatEndIndex - formatStartIndex));
            s = domainManager.ToString("X").ToUpper();
            for (int i = 0; i < (width - s.Length); i++)
            {
                retVal.Append("0");
            }
            retVal.Append(s);

            // cut next part (.)
            formatStartIndex = formatEndIndex + 1;
            formatEndIndex = format.IndexOf("%", formatStartIndex);
            retVal.Append(format.Substring(formatStartIndex, formatEndIndex - formatStartIndex));

            // cut next part
            formatStartIndex = format.IndexOf('%', formatEndIndex) + 1;
            formatEndIndex = format.IndexOf("X", formatStartIndex);
            width = int.Parse(format.Substring(formatStartIndex, formatEndIndex - formatStartIndex));
            s = objectClass.ToString("X").ToUpper();
            for (int i = 0; i < (width - s.Length); i++)
            {
                retVal.Append("0");
            }
            retVal.Append(s);

            // cut next part (.)
            formatStartIndex = formatEndIndex + 1;
            formatEndIndex = format.IndexOf("%", formatStartIndex);
            retVal.Append(format.Substring(formatStartIndex, formatEndIndex - formatStartIndex));

            // cut next part
            formatStartIndex = format.IndexOf('%', formatEndIndex) + 1;
            formatEndIndex = format.IndexOf("X", formatStartIndex);
            width = int.Parse(format.Substring(formatStartIndex, formatEndIndex - formatStartIndex));
            s = uid.ToString("X").ToUpper();
            for (int i = 0; i < (width - s.Length); i++)
            {
                retVal.Append("0");
            }
            retVal.Append(s);

            return retVal.ToString();
        }

        /// <summary>
        /// Returns null for EPC types outside 0 to 3.
        /// </summary>
        private string GetEpc()
        {
            switch (this.epcType)
            {
                case 0:
                    {
                        return sprintf("%02X.%07X.%06X.%09X",
                            this.GetEpcHeader(),
                            this.GetEpcDomainManager(),
                            this.GetEpcObjectClass(),
                            this.GetEpcSerialNumber());
                    }
                case 1:
                    {
                        return sprintf("%02X.%06X.%05X.%06X",
                            this.GetEpcHeader(),
                            this.GetEpcDomainManager(),
                            this.GetEpcObjectClass(),
                            this.GetEpcSerialNumber());
                    }
                case 2:
                    {
                        return sprintf("%02X.%04X.%04X.%09X",
                            this.GetEpcHeader(),
                            this.GetEpcDomainManager(),
                            this.GetEpcObjectClass(),
                            this.GetEpcSerialNumber());
                    }
                case 3:
                    {
                        return sprintf("%02X.%07X.%04X.%08X",
                            this.GetEpcHeader(),
                            this.GetEpcDomainManager(),
                            this.GetEpcObjectClass(),
                            this.GetEpcSerialNumber());
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the EPC code header from the serial number.
        /// </summary>
        /// <returns>EPC code header</returns>
        private int GetEpcHeader()
        {
            switch (this.epcType)
            {
                case 0:
                    {
                        return this.uid[0];
                    }
                case 1:
                case 2:
                case 3:
                    {
                        // For the 64-bit types the header is only the top 2 bits of uid[0], range
                        // 0 to 3. For example, uid[0] = 0xC5 gives 3. Type 0 uses the whole first
                        // byte. Any other type yields 0.
                        return ((this.uid[0] & 0xC0) >> 6);
                    }
                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Returns the EPC code domain manager from the serial number.
        /// </summary>
        /// <returns>the EPC code domain manager</returns>
        private long GetEpcDomainManager()
        {
            // The four EPC types split the ID bits as header / domain manager / object class /
            // serial. Type 0 is 8/28/24/36, which makes 96 bits or 12 bytes. Types 1 to 3 are
            // 2/21/17/24, 2/15/13/34 and 2/26/13/23, each 64 bits or 8 bytes. These widths must
            // stay in step with the array lengths copied for DATA_EPC and with the three decoders.
            switch (this.epcType)
            {
                case 0:
                    {
                        // Type 0 domain manager is uid[1], uid[2], uid[3] and the high nibble of
                        // uid[4], 28 bits. For example, 12 34 56 78 gives 0x1234567. The largest
                        // term, 0xFF << 20, still fits a positive int.
                        long retVal = (this.uid[1] << 20);
                        retVal |= (this.uid[2] << 12);
                        retVal |= (this.uid[3] << 4);
                        retVal |= (this.uid[4] & 0xF0) >> 4;
                        return retVal;
                    }

                case 1:
                    {
                        // Type 1 domain manager is the low 6 bits of uid[0] (below the 2 header
                        // bits), then uid[1], then the top 7 bits of uid[2], 21 bits in all. The
                        // lowest bit of uid[2] starts the object class.
                        long retVal = (this.uid[0] & 0x3F) << 15;
                        retVal |= (this.uid[1] << 7);
                        retVal |= (this.uid[2] & 0xFE) >> 1;
                        return retVal;
                    }

                case 2:
                    {
                        // Type 2 domain manager is the low 6 bits of uid[0], then uid[1], then the
                        // top bit of uid[2], 15 bits, range 0 to 0x7FFF.
                        long retVal = (this.uid[0] & 0x3F) << 9;
                        retVal |= (this.uid[1] << 1);
                        retVal |= (this.uid[2] & 0x80) >> 7;
                        return retVal;
                    }

                case 3:
                    {
                        // Type 3 domain manager is the low 6 bits of uid[0], uid[1], uid[2] and
                        // the high nibble of uid[3], 26 bits. For example, uid[0..3] = 3F FF FF F0
                        // gives 0x3FFFFFF.
                        long retVal = (this.uid[0] & 0x3F) << 20;
                        retVal |= (this.uid[1] << 12);
                        retVal |= (this.uid[2] << 4);
                        retVal |= (this.uid[3] & 0xF0) >> 4;
                        return retVal;
                    }

                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Returns the EPC code object class from the serial number.
        /// </summary>
        /// <returns>the EPC code object class</returns>
        private long GetEpcObjectClass()
        {
            switch (this.epcType)
            {
                case 0:
                    {
                        // Type 0 object class is the low nibble of uid[4], uid[5], uid[6] and the
                        // high nibble of uid[7], 24 bits. The low nibble of uid[7] then starts the
                        // serial.
                        long retVal = (this.uid[4] & 0x0F) << 20;
                        retVal |= (this.uid[5] << 12);
                        retVal |= (this.uid[6] << 4);
                        retVal |= (this.uid[7] & 0xF0) >> 4;
                        return retVal;
                    }

                case 1:
                    {
                        // Type 1 object class is the lowest bit of uid[2] followed by uid[3] and
                        // uid[4], 17 bits, range 0 to 0x1FFFF.
                        long retVal = (this.uid[2] & 0x01) << 16;
                        retVal |= (this.uid[3] << 8);
                        retVal |= (this.uid[4]);
                        return retVal;
                    }

                case 2:
                    {
                        // Type 2 object class is the low 7 bits of uid[2] and the top 6 bits of
                        // uid[3], 13 bits. The remaining 2 bits of uid[3] begin the serial.
                        long retVal = (this.uid[2] & 0x7F) << 6;
                        retVal |= (this.uid[3] & 0xFC) >> 2;
                        return retVal;
                    }

                case 3:
                    {
                        // Type 3 object class is the low nibble of uid[3], uid[4] and the top bit
                        // of uid[5], 13 bits.
                        long retVal = (this.uid[3] & 0x0F) << 9;
                        retVal |= (this.uid[4] << 1);
                        retVal |= (this.uid[5] & 0x80) >> 7;
                        return retVal;
                    }

                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Returns the EPC code serial number from the serial number.
        /// </summary>
        /// <returns>the EPC code serial number</returns>
        private long GetEpcSerialNumber()
        {
            switch (this.epcType)
            {
                case 0:
                    {
                        // The cast to long must come before the shift. For an int, C# masks the
                        // shift count to five bits, so "<< 32" would act as "<< 0" and the bits
                        // would land in the wrong place. uid[8] is cast as well because a byte of
                        // 0x80 or more shifted left by 24 as an int turns negative and would
                        // sign-extend when ORed into the long. Type 0 serial: 4 + 8 + 8 + 8 + 8 =
                        // 36 bits, range 0 to 0xFFFFFFFFF.
                        long retVal = (long)(this.uid[7] & 0x0F) << 32;
                        retVal |= ((long)this.uid[8] << 24);
                        // Int shifts are fine from here on, because 0xFF << 16 is at most
                        // 0x00FF0000 and stays positive.
                        retVal |= (this.uid[9] << 16);
                        retVal |= (this.uid[10] << 8);
                        retVal |= (this.uid[11]);
                        return retVal;
                    }

                case 1:
                    {
                        // Type 1 serial is the whole of uid[5..7], 24 bits. For example, uid[5..7]
                        // = 01 02 03 gives 0x010203 = 66051.
                        long retVal = (this.uid[5] << 16);
                        retVal |= (this.uid[6] << 8);
                        retVal |= (this.uid[7]);
                        return retVal;
                    }

                case 2:
                    {
                        // Type 2 serial takes the low 2 bits of uid[3] and then uid[4..7], 34 bits
                        // in all. The casts to long on the 32-bit and 24-bit shifts are needed for
                        // the same reason as in the type 0 case.
                        long retVal = (long)(this.uid[3] & 0x03) << 32;
                        retVal |= ((long)this.uid[4] << 24);
                        retVal |= (this.uid[5] << 16);
                        retVal |= (this.uid[6] << 8);
                        retVal |= (this.uid[7]);
                        return retVal;
                    }

                case 3:
                    {
                        // Type 3 serial uses the low 7 bits of uid[5] plus uid[6] and uid[7],
                        // which is 23 bits. The top bit of uid[5] belongs to the object class.
                        long retVal = (this.uid[5] & 0x7F) << 16;
                        retVal |= (this.uid[6] << 8);
                        retVal |= (this.uid[7]);
                        return retVal;
                    }

                default:
                    break;
            }

            return 0;
        }
        /// <summary>
        /// MemberwiseClone is shallow. uid, rxPubData, the antenna arrays and readerTime stay
        /// shared between the copy and the original, so changing one changes the other.
        /// </summary>
        public object Clone() { return this.MemberwiseClone(); }
        #endregion

    }
}

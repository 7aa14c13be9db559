/*
 * Builds one managed item from a single row of a reader table, through the one method
 * GetTableItem. Depending on tableID, it creates either a NortavioBrmTableItem or a
 * NortavioIsoTableItem and fills its fields one at a time with reader.GetTableData calls keyed by
 * numeric IDs or string names. Each call's status is checked before moving on. Some raw byte
 * fields are unpacked by hand: big-endian counts and sizes, packed per-antenna RSSI records and,
 * for BRM, the timer and date. A five-byte scratch buffer is shared by several reads, and in both
 * branches transponderType is read first because later reads depend on it.
 */
using System;
using System.Security;

namespace LORNEBEX
{
    #region ISC reader wrapper class
    /// <summary>
    /// ISC reader wrapper class for managed C# code
    /// </summary>
    public partial class NortavioIscReader
    {
        /// <summary>
        /// Builds one item from row idx of either the BRM table or the ISO multi table, chosen by
        /// tableID. Every field read returns a status. A negative status is passed to
        /// ExecuteNortavioException with a label naming the table and the field. Any other tableID is
        /// traced as an error and reported as NORTAVIO_ERROR_STACK, and then null is returned.
        /// </summary>
        public NortavioTableItem GetTableItem(int idx, int tableID)
        {
            // Status of the most recent GetTableData call. Each call overwrites it, so every check
            // must follow its own read directly, before the next read replaces the value.
            int RetVal = 0;
            int i;
            // Scratch buffer reused for the fixed-size raw reads: DBN, SNR length, timer, date and
            // memory size. Five bytes is the most any of them uses, which is the date with data[0]
            // to data[4]. Each result has to be consumed before the next read into data overwrites
            // it.
            byte[] data = new byte[5];
            // Packed per-antenna record buffer. It is allocated separately in each branch because
            // the BRM and ISO record layouts differ in size.
            byte[] antRSSI;
            NortavioBrmTableItem brmTableItem;
            NortavioIsoTableItem isoTableItem;

            // The enum constants are cast to Int32 so they can serve as case labels for the int
            // tableID. Only these two table kinds build an item; everything else falls through to
            // default.
            switch (tableID)
            {
                #region BRM table
                case (Int32)NORTAVIO_TFTable.NORTAVIO_BRM_TABLE:
                    // The item is created with this reader's rxDB_BlockCount and rxDB_BlockSize.
                    // The later RxDB and TID reads pass the lengths of the item's own arrays as
                    // buffer sizes, so those arrays come from this constructor.
                    brmTableItem = new NortavioBrmTableItem(rxDB_BlockCount, rxDB_BlockSize);
                    // Hands this reader's logger to the item so both log through the same
                    // instance.
                    brmTableItem.logger = this.logger;
                    //DATA_TRTYPE
                    RetVal = reader.GetTableData(idx, tableID, 0x08000001L, out (brmTableItem.transponderType));
                    // Execution reaches the next read only if ExecuteNortavioException returns
                    // normally. In that case the field keeps whatever value the failed call left
                    // in it.
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_TRTYPE)");

                    //DATA_EPC_TYPE
                    RetVal = reader.GetTableData(idx, tableID, 0x0800000AL, out (brmTableItem.epcType));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_EPC_TYPE");

                    //DATA_IDDT
                    RetVal = reader.GetTableData(idx, tableID, "IDDT", out (brmTableItem.IDDT));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:IDDT)");

                    //DATA_AFI
                    RetVal = reader.GetTableData(idx, tableID, "AFI", out (brmTableItem.AFI));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:AFI)");

                    //DATA_DSFID
                    RetVal = reader.GetTableData(idx, tableID, "DSFID", out (brmTableItem.DsfID));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DSFID)");

                    //DATA_TRINFO
                    RetVal = reader.GetTableData(idx, tableID, 0x0800000FL, out (brmTableItem.trInfo));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_TRINFO)");

                    //DATA_BLOCK_SIZE
                    RetVal = reader.GetTableData(idx, tableID, 0x04000004L, out (brmTableItem.blockSize));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_BLOCK_SIZE)");

                    //DATA_DB_ADR
                    RetVal = reader.GetTableData(idx, tableID, 0x01000002L, out (brmTableItem.dbAddress));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_DB_ADR)");

                    //DATA_DBN
                    RetVal = reader.GetTableData(idx, tableID, 0x01000003L, out data, data.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_DBN)");
                    // Combines the first two bytes as a big-endian 16-bit count. For example,
                    // data[0]=0x01 and data[1]=0x02 give (1 << 8) + 2 = 258 blocks. Bytes 2 to 4
                    // of the buffer are ignored here.
                    brmTableItem.blockCount = (Int32)(data[0] << 8) + data[1];

                    //DATA_ANT_NR
                    RetVal = reader.GetTableData(idx, tableID, 0x01000004L, out (brmTableItem.antennaNumber));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_ANT_NR)");

                    //DATA_TAG_COUNT
                    RetVal = reader.GetTableData(idx, tableID, "DATA_TAG_COUNT", out (brmTableItem.tagCount));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_TAG_COUNT)");

                    //DATA_RSSI_MAX
                    RetVal = reader.GetTableData(idx, tableID, "DATA_RSSI_MAX", out (brmTableItem.maxRSSI));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_RSSI_MAX)");

                    //DATA_RSSI_AVG
                    RetVal = reader.GetTableData(idx, tableID, "DATA_RSSI_AVG", out (brmTableItem.avgRSSI));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_RSSI_AVG)");

                    //DATA_INPUT
                    RetVal = reader.GetTableData(idx, tableID, 0x01000006L, out (brmTableItem.input));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_INPUT)");

                    //DATA_STATE
                    RetVal = reader.GetTableData(idx, tableID, 0x01000007L, out (brmTableItem.state));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_STATE)");

                    //DATA_DIRECTION
                    RetVal = reader.GetTableData(idx, tableID, "Direction", out (brmTableItem.direction));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_DIRECTION)");

                    //DATA_IS_SNR
                    RetVal = reader.GetTableData(idx, tableID, 0x80000003L, out (brmTableItem.isUid));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_IS_SNR)");

                    //DATA_IS_AFI
                    RetVal = reader.GetTableData(idx, tableID, 0x80000005L, out (brmTableItem.isAFI));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_IS_AFI)");

                    //DATA_IS_EPC
                    RetVal = reader.GetTableData(idx, tableID, 0x80000004L, out (brmTableItem.isEpc));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_IS_EPC)");

                    //DATA_IS_DB
                    RetVal = reader.GetTableData(idx, tableID, 0x80000009L, out (brmTableItem.isDB));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_IS_DB)");

                    //DATA_IS_ANT_NR
                    RetVal = reader.GetTableData(idx, tableID, 0x8000000BL, out (brmTableItem.isAntNr));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_IS_ANT_NR)");

                    //DATA_IS_TAG_STATISTIC
                    RetVal = reader.GetTableData(idx, tableID, "DATA_IS_TAG_STATISTIC", out (brmTableItem.isTagStatistic));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_IS_TAG_STATISTIC)");

                    //DATA_IS_TIMER
                    RetVal = reader.GetTableData(idx, tableID, 0x8000000AL, out (brmTableItem.isTimer));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_IS_TIMER)");

                    //DATA_IS_DATE
                    RetVal = reader.GetTableData(idx, tableID, 0x8000000CL, out (brmTableItem.isDate));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_IS_DATE)");

                    //DATA_IS_INPUT
                    RetVal = reader.GetTableData(idx, tableID, 0x8000000EL, out (brmTableItem.isInput));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_IS_INPUT)");

                    //DATA_IS_DIRECTION
                    RetVal = reader.GetTableData(idx, tableID, "isDirection", out (brmTableItem.isDirection));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_IS_DIRECTION)");

                    //DATA_IS_MAC_ADR
                    RetVal = reader.GetTableData(idx, tableID, 0x80000010L, out (brmTableItem.isMacAddr));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_IS_MAC_ADR)");

                    //isScannerID
                    RetVal = reader.GetTableData(idx, tableID, "isScannerID", out (brmTableItem.isScannerID));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:isScannerID)");

                    //DATA_IS_RSSI
                    RetVal = reader.GetTableData(idx, tableID, 0x8000000FL, out (brmTableItem.isRSSI));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_IS_RSSI)");

                    //DATA_SNR_LEN
                    RetVal = reader.GetTableData(idx, tableID, 0x08000003L, out data, data.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_SNR_LEN)");

                    //DATA_SNR
                    if (data[0] > 0)
                    {
                        // Runs only when the reported length is above zero. With a length of zero,
                        // the uid field is left as the constructor set it and no read is made.
                        RetVal = reader.GetTableData(idx, tableID, 0x08000002L, out (brmTableItem.uid), data[0]);
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_SNR)");
                    }

                    //DATA_EPC_CL1_GEN2_PC
                    RetVal = reader.GetTableData(idx, tableID, 0x08000018L, out (brmTableItem.class1Gen2PC), 2);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_EPC_CL1_GEN2_PC)");

                    //XPC_W1
                    if (brmTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_ISO18000_6C || brmTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_EPC1_G2)
                    {
                        // Fetched only for the two EPC-style transponder groups. That is why
                        // transponderType has to be read first in this branch.
                        RetVal = reader.GetTableData(idx, tableID, "XPC_W1", out (brmTableItem.class1Gen2XPC_W1), 2);
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:XPC_W1)");
                    }

                    //DATA_RxDB
                    RetVal = reader.GetTableData(idx, tableID, 0x04000001L, out (brmTableItem.rxPubData), brmTableItem.rxPubData.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_RxDB)");

                    //DATA_RxDB_TID
                    RetVal = reader.GetTableData(idx, tableID, 0x04001003L, out (brmTableItem.rxDB_TidBank), brmTableItem.rxDB_TidBank.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_RxDB_TID)");

                    //DATA_ANT_RSSI
                    antRSSI = new byte[1 + 32 * 4];
                    RetVal = reader.GetTableData(idx, tableID, 0x0400000AL, out (antRSSI), antRSSI.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_ANT_RSSI)");

                    // The first byte holds the number of valid records that follow. Only that many
                    // entries of the per-antenna arrays are filled, and any remaining entries keep
                    // their earlier values.
                    brmTableItem.antCount = antRSSI[0];
                    // Record i starts at offset 1 + 4 * i. For example, the second antenna (i = 1)
                    // occupies bytes 5 to 8.
                    for (i = 0; i < antRSSI[0]; i++)
                    {
                        brmTableItem.antNumber[i] = antRSSI[1 + 4 * i];
                        brmTableItem.antRSSI[i] = antRSSI[2 + 4 * i];
                        // Builds the phase angle big-endian from two bytes. For example, 0x01 and
                        // 0x2C give 256 + 44 = 300. The high byte is stored first and the low byte
                        // is then added, so the two lines must stay in this order.
                        brmTableItem.antPhaseAngle[i] = (UInt16)((UInt32)antRSSI[3 + 4 * i] << 8);
                        brmTableItem.antPhaseAngle[i] += (UInt16)((UInt32)(antRSSI[4 + 4 * i] & 0xff));
                    }

                    // Reads a 6-byte MAC address straight into the item's macAddr array.
                    RetVal = reader.GetTableData(idx, tableID, 0x01000008L, out (brmTableItem.macAddr), 6);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_MAC_ADR)");


                    RetVal = reader.GetTableData(idx, tableID, "ScannerIDType", out (brmTableItem.idType));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:ScannerIDType)");

                    RetVal = reader.GetTableData(idx, tableID, "ScannerID", out (brmTableItem.scannerID));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:ScannerID)");

                    // Assembled from two separate reads into the shared buffer. The timer fields
                    // are copied out before the date read reuses data.
                    FeIscReaderTime tim = new FeIscReaderTime();
                    // Reads the timer bytes into data. Only the first four bytes are used: hour,
                    // minute and a two-byte millisecond value.
                    RetVal = reader.GetTableData(idx, tableID, 0x01000001L, out data, data.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_TIMER)");
                    tim.Hour = data[0];
                    tim.Minute = data[1];
                    // Big-endian milliseconds. For example, data[2]=0x03 and data[3]=0xE8 give 768
                    // + 232 = 1000.
                    tim.MilliSecond = ((int)(data[2] << 8)) + data[3];

                    // This overwrites the timer bytes in data, which is safe only because they
                    // were already copied into tim above.
                    RetVal = reader.GetTableData(idx, tableID, 0x01000005L, out data, data.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (BRM:DATA_DATE)");
                    // All five bytes of the scratch buffer are used here. This is the read that
                    // sets the buffer size at five.
                    tim.Century = data[0];
                    tim.Year = data[1];
                    tim.Month = data[2];
                    tim.Day = data[3];
                    tim.Timezone = data[4];

                    // The combined timer and date object is attached only after both reads. A
                    // failed status on either read still leads here if ExecuteNortavioException
                    // returns.
                    brmTableItem.readerTime = tim;

                    // The BRM item is returned without a further initialisation call. Unlike the
                    // ISO branch, no tag handler is created.
                    return brmTableItem;
                #endregion

                #region ISO table
                // The ISO multi table yields a richer item. Its fields depend heavily on the
                // transponder group, so most type-specific reads below are conditional.
                case (Int32)NORTAVIO_TFTable.NORTAVIO_ISO_MULTI_TABLE:
                    // Besides the rx block sizes, the ISO item also receives the tx block count
                    // and size, its row index as UInt32 and this reader. These size the tx buffers
                    // read further down.
                    isoTableItem = new NortavioIsoTableItem((UInt32)idx, this, rxDB_BlockCount, rxDB_BlockSize, txDB_BlockCount, txDB_BlockSize);
                    isoTableItem.logger = this.logger;
                    //DATA_TRTYPE
                    RetVal = reader.GetTableData(idx, tableID, 0x08000001L, out (isoTableItem.transponderType));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_TRTYPE)");

                    //DATA_EPC_TYPE
                    RetVal = reader.GetTableData(idx, tableID, 0x0800000AL, out (isoTableItem.epcType));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_EPC_TYPE)");

                    //DATA_SNR_LEN
                    RetVal = reader.GetTableData(idx, tableID, 0x08000003L, out data, data.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_SNR_LEN)");

                    //DATA_SNR
                    RetVal = reader.GetTableData(idx, tableID, 0x08000002L, out (isoTableItem.uid), data[0]);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_SNR)");

                    //DATA_EPC_CL1_GEN2_PC
                    RetVal = reader.GetTableData(idx, tableID, 0x08000018L, out (isoTableItem.class1Gen2PC), 2);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_EPC_CL1_GEN2_PC)");

                    //XPC_W1
                    if (isoTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_ISO18000_6C || isoTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_EPC1_G2)
                    {
                        RetVal = reader.GetTableData(idx, tableID, "XPC_W1", out (isoTableItem.class1Gen2XPC_W1), 2);
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:XPC_W1)");
                    }

                    //DATA_DSFID
                    if (isoTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_ISO15693)
                    {
                        // DSFID is read only for ISO 15693 transponders, and from a different ID
                        // than the BRM branch uses for its DSFID.
                        RetVal = reader.GetTableData(idx, tableID, 0x0800000CL, out (isoTableItem.DsfID));
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_DSFID)");
                    }

                    //chipID
                    if (isoTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_ISO14443B2 ||
                        isoTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_ISO14443B3)
                    {
                        // The chip ID is read only for the two ISO 14443 B2 and B3 groups.
                        RetVal = reader.GetTableData(idx, tableID, "chipID", out (isoTableItem.chipID));
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:chipID)");
                    }

                    //IDDT
                    if (isoTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_ISO18000_6C ||
                        isoTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_EPC1_G2)
                    {
                        RetVal = reader.GetTableData(idx, tableID, "IDDT", out (isoTableItem.IDDT));
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:IDDT)");
                    }

                    //DATA_TRINFO
                    if (isoTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_ISO14443A)
                    {
                        // Transponder info is read only for the ISO 14443A group.
                        RetVal = reader.GetTableData(idx, tableID, 0x0800000FL, out (isoTableItem.trInfo));
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_TRINFO)");
                    }

                    //DATA_OPTINFO
                    RetVal = reader.GetTableData(idx, tableID, 0x08000010L, out (isoTableItem.optInfo));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_OPTINFO)");

                    //DATA_PROTOINFO
                    if (isoTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_ISO14443B)
                    {
                        RetVal = reader.GetTableData(idx, tableID, 0x08000017L, out (isoTableItem.protoInfo));
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_PROTOINFO)");
                    }

                    //Atmel BAP specific parameters
                    if (isoTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_ATMEL_CRYPTO)
                    {
                        // These four codes are read together and only for the GROUP_ATMEL_CRYPTO
                        // group.
                        RetVal = reader.GetTableData(idx, tableID, "productCode", out (isoTableItem.productCode));
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:productCode)");

                        RetVal = reader.GetTableData(idx, tableID, "fabCode", out (isoTableItem.fabCode));
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:fabCode)");

                        RetVal = reader.GetTableData(idx, tableID, "appCode", out (isoTableItem.appCode));
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:appCode)");

                        RetVal = reader.GetTableData(idx, tableID, "embedderCode", out (isoTableItem.embedderCode));
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:embedderCode)");
                    }

                    //Infineon ISO-MIM specifiv parameters
                    if (isoTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_ISO14443A_MIM)
                    {
                        // Version and configuration values, read only for the GROUP_ISO14443A_MIM
                        // group.
                        RetVal = reader.GetTableData(idx, tableID, "verlog", out (isoTableItem.verlog));
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:verlog)");

                        RetVal = reader.GetTableData(idx, tableID, "config", out (isoTableItem.config));
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:config)");
                        // The ATR has a variable length, so its length is read first into a local
                        // byte. That length sizes both the new array and the data read.
                        byte len = 0;
                        RetVal = reader.GetTableData(idx, tableID, "atr-len", out len);
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:atr-len)");
                        // A length of zero gives an empty array, and the following read is then
                        // asked for zero bytes.
                        isoTableItem.atr = new byte[len];
                        RetVal = reader.GetTableData(idx, tableID, "atr", out isoTableItem.atr, len);
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:atr)");
                    }

                    //DATA_STR_FSCI
                    RetVal = reader.GetTableData(idx, tableID, 0x08000011L, out (isoTableItem.FSCI));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_FSCI)");

                    //DATA_STR_FWI
                    RetVal = reader.GetTableData(idx, tableID, 0x08000012L, out (isoTableItem.FWI));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_FWI)");

                    //DATA_STR_DSI
                    RetVal = reader.GetTableData(idx, tableID, 0x08000013L, out (isoTableItem.DSI));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_DSI)");

                    //DATA_STR_DRI
                    RetVal = reader.GetTableData(idx, tableID, 0x08000014L, out (isoTableItem.DRI));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_DRI)");

                    //DATA_STR_NAD
                    RetVal = reader.GetTableData(idx, tableID, 0x08000015L, out (isoTableItem.NAD));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_NAD)");

                    //DATA_STR_CID
                    RetVal = reader.GetTableData(idx, tableID, 0x08000016L, out (isoTableItem.CID));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_CID)");

                    //DATA_VALUE
                    RetVal = reader.GetTableData(idx, tableID, 0x04000005L, out (isoTableItem.DESFire_Value));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_VALUE)");

                    //DATA_AFI
                    RetVal = reader.GetTableData(idx, tableID, 0x0800000BL, out (isoTableItem.AFI));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_AFI)");

                    //DATA_MEM_SIZE
                    RetVal = reader.GetTableData(idx, tableID, 0x0800000DL, out data, data.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_MEM_SIZE)");
                    // Big-endian 16-bit value from the first two bytes. For example, 0x00 and 0x80
                    // give 128.
                    isoTableItem.memSize = ((Int32)data[0] << 8) + (Int32)data[1];

                    //DATA_IC_REF
                    RetVal = reader.GetTableData(idx, tableID, 0x0800000EL, out (isoTableItem.ICRef));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_IC_REF)");

                    //DATA_BLOCK_SIZE
                    RetVal = reader.GetTableData(idx, tableID, 0x04000004L, out (isoTableItem.blockSize));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_BLOCK_SIZE)");

                    //DATA_IS_SNR
                    RetVal = reader.GetTableData(idx, tableID, 0x80000003L, out (isoTableItem.isUid));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_IS_SNR)");

                    //DATA_IS_EPC
                    RetVal = reader.GetTableData(idx, tableID, 0x80000004L, out (isoTableItem.isEpc));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_IS_EPC)");

                    //DATA_IS_AFI
                    RetVal = reader.GetTableData(idx, tableID, 0x80000005L, out (isoTableItem.isAFI));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_IS_AFI)");

                    //DATA_IS_RSSI
                    RetVal = reader.GetTableData(idx, tableID, 0x8000000FL, out (isoTableItem.isRSSI));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_IS_RSSI)");

                    //DATA_IS_SYSINFO
                    RetVal = reader.GetTableData(idx, tableID, 0x80000008L, out (isoTableItem.isSysInfo));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_IS_SYSINFO)");

                    //DATA_IS_ISO14443_4_INFO
                    RetVal = reader.GetTableData(idx, tableID, 0x8000000DL, out (isoTableItem.isISO14443_4Info));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_IS_ISO14443_4_INFO)");

                    //DATA_IS_BLOCK_SIZE
                    RetVal = reader.GetTableData(idx, tableID, 0x80000001L, out (isoTableItem.isBlockSizeSet));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_IS_BLOCK_SIZE_SET)");

                    //DATA_IS_SELECTED
                    RetVal = reader.GetTableData(idx, tableID, 0x80000002L, out (isoTableItem.isSelected));
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_IS_SELECTED)");

                    //DATA_RxDB
                    RetVal = reader.GetTableData(idx, tableID, 0x04000001L, out (isoTableItem.rxPubData), isoTableItem.rxPubData.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_RxDB)");

                    //DATA_RxDB_EPC_BANK
                    RetVal = reader.GetTableData(idx, tableID, 0x04001001L, out (isoTableItem.rxDB_EpcBank), isoTableItem.rxDB_EpcBank.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_RxDB_EPC_BANK)");

                    //DATA_RxDB_TID_BANK
                    RetVal = reader.GetTableData(idx, tableID, 0x04001003L, out (isoTableItem.rxDB_TidBank), isoTableItem.rxDB_TidBank.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_RxDB_TID_BANK)");

                    //DATA_RxDB_RES_BANK
                    RetVal = reader.GetTableData(idx, tableID, 0x04001005L, out (isoTableItem.rxDB_ResBank), isoTableItem.rxDB_ResBank.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_RxDB_RES_BANK)");

                    //DATA_TxDB
                    RetVal = reader.GetTableData(idx, tableID, 0x04000002L, out (isoTableItem.txPubData), isoTableItem.txPubData.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_TxDB)");

                    //DATA_TxDB_EPC_BANK
                    RetVal = reader.GetTableData(idx, tableID, 0x04001002L, out (isoTableItem.txDB_EpcBank), isoTableItem.txDB_EpcBank.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_TxDB_EPC_BANK)");

                    //DATA_TxDB_TID_BANK
                    RetVal = reader.GetTableData(idx, tableID, 0x04001004L, out (isoTableItem.txDB_TidBank), isoTableItem.txDB_TidBank.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_TxDB_TID_BANK)");

                    //DATA_TxDB_RES_BANK
                    RetVal = reader.GetTableData(idx, tableID, 0x04001006L, out (isoTableItem.txDB_ResBank), isoTableItem.txDB_ResBank.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_TxDB_RES_BANK)");

                    //DATA_SEC_STATUS
                    RetVal = reader.GetTableData(idx, tableID, 0x04000003L, out (isoTableItem.securityStatus), isoTableItem.securityStatus.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_SEC_STATUS)");

                    // Reads four rx configuration entries. The loop index is passed as an extra
                    // argument to select the entry, and each entry goes into rxCfgData[i].
                    for (i = 0; i < 4; i++)
                    {
                        RetVal = reader.GetTableData(idx, tableID, 0x02000001L, i, out (isoTableItem.rxCfgData[i]));
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_RxCB)");
                    }

                    // Same pattern as the rx loop above, reading four tx configuration entries
                    // into txCfgData.
                    for (i = 0; i < 4; i++)
                    {
                        RetVal = reader.GetTableData(idx, tableID, 0x02000002L, i, out (isoTableItem.txCfgData[i]));
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_TxCB)");
                    }

                    // ISO layout differs from BRM: one count byte followed by up to 8 records of 5
                    // bytes each, 1 + 8 * 5 = 41 bytes. Each record holds the antenna number, a
                    // status byte, the RSSI value and the two phase angle bytes.
                    antRSSI = new byte[1 + 8 * 5];

                    RetVal = reader.GetTableData(idx, tableID, 0x0400000AL, out (antRSSI), antRSSI.Length);
                    if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:DATA_ANT_RSSI)");
                    // As in BRM, only the first antRSSI[0] entries of the per-antenna arrays are
                    // filled from this read.
                    isoTableItem.antCount = antRSSI[0];

                    // Record i starts at offset 1 + 5 * i. For example, the second antenna (i = 1)
                    // occupies bytes 6 to 10, with its status at byte 7.
                    for (i = 0; i < antRSSI[0]; i++)
                    {
                        isoTableItem.antNumber[i] = antRSSI[1 + 5 * i];
                        isoTableItem.antStatus[i] = antRSSI[2 + 5 * i];
                        isoTableItem.antRSSI[i] = antRSSI[3 + 5 * i];
                        // Phase angle is big-endian from bytes 4 and 5 of the record. For example,
                        // 0x00 and 0x5A give 90.
                        isoTableItem.antPhaseAngle[i] = (UInt16)((UInt32)antRSSI[4 + 5 * i] << 8);
                        isoTableItem.antPhaseAngle[i] += (UInt16)((UInt32)(antRSSI[5 + 5 * i] & 0xff));
                    }

                    if (isoTableItem.transponderType == (int)NORTAVIO_TransponderGroupID.GROUP_ISO18000_6C)
                    {
                        // Read only for ISO 18000-6C transponders, with fixed lengths of 10 bytes
                        // for the challenge and 32 bytes for the crypto block.
                        RetVal = reader.GetTableData(idx, tableID, "UCODE_DNA_Challenge", out (isoTableItem.challenge), 10);
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:UCODE_DNA_Challenge)");
                        RetVal = reader.GetTableData(idx, tableID, "UCODE_DNA_CryptoBlock", out (isoTableItem.cryptoBlock), 32);
                        if (RetVal < 0) this.ExecuteNortavioException(RetVal, "GetTableItem (ISO:UCODE_DNA_CryptoBlock)");
                    }

                    // Called last, after every field of the item has been read.
                    isoTableItem.CreateTagHandler();
                    // Unlike the BRM branch, the ISO item gets its tag handler set up before it is
                    // returned.
                    return isoTableItem;
                #endregion
                default:
                    // Logs the full runtime type name, the current method name from reflection and
                    // the rejected value. For tableID 7 the message ends with "GetTableItem -
                    // Unknown TableID (7)".
                    this.logger.Trace((Byte)EnNortavioTrace.FTR_ERROR, this.GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " - Unknown TableID (" + tableID + ")");
                    // An unknown table is reported with the generic NORTAVIO_ERROR_STACK code
                    // rather than a status from the reader.
                    this.ExecuteNortavioException((Int32)EnNortavioErrorType.NORTAVIO_ERROR_STACK, "GetTableItem");
                    // Reached only if ExecuteNortavioException returns normally. Callers then have
                    // to handle a null item.
                    return null;
            }
        }
        }
    #endregion
    }

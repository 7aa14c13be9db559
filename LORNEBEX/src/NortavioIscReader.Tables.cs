using System;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;
using System.Reflection;
using System.Security;

namespace LORNEBEX
{
    public partial class NortavioIscReader
    {
        #region reader table functions

        /// <summary>
        /// Clears, queries, and sets all paramters for a reader's
        /// table item of the specified table and index.
        /// </summary>
        /// <remarks>
        /// Do not overwrite ISO-ResultEntries with no data,
        /// e.g. ISO-ResultEntry after a LogIn, because ANTICOLL and SELECT
        /// are not executed. This can be done by setting DATA_IS_SNR and
        /// DATA_IS_BLOCK_SIZE_SET to false.
        /// </remarks>
        /// <param name="idx">Index in the table.</param>
        /// <param name="item">The reader's table item to set for the specified index.</param>
        /// <returns>NORTAVIO_OK (= 0) or an error code. Some states could be returned by NORTAVIO functions.</returns>
        public int SetTableItem(int idx, NortavioTableItem item)
        {
            logger.TraceWPara(NORTAVIO_Logger_MC.NORTAVIO_TRACE_SELECT | NORTAVIO_Logger_MC.NORTAVIO_TRACE_UIFUNC, GetType() + "." + MethodBase.GetCurrentMethod().Name,
                NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "Index=" + idx);

            if (item == null)
            {
                logger.Trace(NORTAVIO_Logger_MC.NORTAVIO_TRACE_EXCEPTION, GetType() + "." + MethodBase.GetCurrentMethod().Name + " - TableItem is null");
                ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_PARAM1_EXPECTED, "SetTableItem");
            }

            int x = 0, status = 0;
            // The item's identifier selects the table it is written to. The caller's array index
            // plays no part in that choice.
            if (item.GetIdentifier().Equals(NortavioBrmTableItem.identifier))
            {
                // BRM entries can only be read here. Writing one always throws.
                logger.Trace(NORTAVIO_Logger_MC.NORTAVIO_TRACE_EXCEPTION, GetType() + "." + MethodBase.GetCurrentMethod().Name + " - BRM-Table is unsupported");
                ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_LORNEBEX_OPERATION_UNSUPPORTED, "SetTableItem");
            }
            else if (item.GetIdentifier().Equals(NortavioIsoTableItem.identifier))
            {
                // The fields are written one at a time in this fixed order. If a call fails, the
                // fields before it stay written in the reader table, so an entry can be left
                // partly updated when the exception reaches the caller.
                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_TRTYPE,
                    ((NortavioIsoTableItem)item).transponderType);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_TRTYPE)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_EPC_TYPE,
                    ((NortavioIsoTableItem)item).epcType);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_EPC_TYPE)");

                // The UID length comes from the item's own array, so a short or long UID is passed
                // with exactly the bytes it holds.
                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_UID,
                    ref ((NortavioIsoTableItem)item).uid, ((NortavioIsoTableItem)item).uid.Length);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_SNR)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_DSFID,
                    ((NortavioIsoTableItem)item).DsfID);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_DSFID)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_TRINFO,
                    ((NortavioIsoTableItem)item).trInfo);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_TRINFO)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_OPTINFO,
                    ((NortavioIsoTableItem)item).optInfo);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_OPTINFO)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_PROTOINFO,
                    ((NortavioIsoTableItem)item).protoInfo);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_PROTOINFO)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_FSCI,
                    ((NortavioIsoTableItem)item).FSCI);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_FSCI)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_FWI,
                    ((NortavioIsoTableItem)item).FWI);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_FWI)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_DSI,
                    ((NortavioIsoTableItem)item).DSI);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_DSI)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_DRI,
                    ((NortavioIsoTableItem)item).DRI);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_DRI)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_NAD,
                    ((NortavioIsoTableItem)item).NAD);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_NAD)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_CID,
                    ((NortavioIsoTableItem)item).CID);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_CID)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_AFI,
                    ((NortavioIsoTableItem)item).AFI);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_AFI)");

                // The native setter takes a uint here, so memSize is converted explicitly.
                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_MEM_SIZE,
                    (uint)((NortavioIsoTableItem)item).memSize);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_MEM_SIZE)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_IC_REF,
                    ((NortavioIsoTableItem)item).ICRef);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_IC_REF)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_BLOCK_SIZE,
                    ((NortavioIsoTableItem)item).blockSize);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_BLOCK_SIZE)");

                // The remark above applies here. When DATA_IS_SNR and DATA_IS_BLOCK_SIZE_SET are
                // false, the entry is marked as holding no tag data.
                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_IS_SNR,
                    ((NortavioIsoTableItem)item).isUid);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_IS_SNR)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_IS_EPC,
                    ((NortavioIsoTableItem)item).isEpc);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_IS_EPC)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_IS_AFI,
                    ((NortavioIsoTableItem)item).isAFI);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_IS_AFI)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_IS_SYSINFO,
                    ((NortavioIsoTableItem)item).isSysInfo);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_IS_SYSINFO)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_IS_ISO14443_4_INFO,
                    ((NortavioIsoTableItem)item).isISO14443_4Info);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_IS_ISO14443_4_INFO)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_IS_BLOCK_SIZE_SET,
                    ((NortavioIsoTableItem)item).isBlockSizeSet);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_IS_BLOCK_SIZE_SET)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_IS_SELECTED,
                    ((NortavioIsoTableItem)item).isSelected);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_IS_SELECTED)");

                // The receive and transmit data buffers are passed with a fixed length of 8192
                // bytes. The EPC, TID and reserved banks and the security status use 256 bytes
                // each. The item's arrays are expected to be at least that long.
                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_RxDB,
                    ref ((NortavioIsoTableItem)item).rxPubData, 8192);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_RxDB)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_RxDB_EPC_BANK,
                    ref ((NortavioIsoTableItem)item).rxDB_EpcBank, 256);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_RxDB_EPC_BANK)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_RxDB_TID_BANK,
                    ref ((NortavioIsoTableItem)item).rxDB_TidBank, 256);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_RxDB_TID_BANK)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_RxDB_RES_BANK,
                    ref ((NortavioIsoTableItem)item).rxDB_ResBank, 256);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_RxDB_RES_BANK)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_TxDB,
                    ref ((NortavioIsoTableItem)item).txPubData, 8192);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_TxDB)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_TxDB_EPC_BANK,
                    ref ((NortavioIsoTableItem)item).txDB_EpcBank, 256);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_TxDB_EPC_BANK)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_TxDB_TID_BANK,
                    ref ((NortavioIsoTableItem)item).txDB_TidBank, 256);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_TxDB_TID_BANK)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_TxDB_RES_BANK,
                    ref ((NortavioIsoTableItem)item).txDB_ResBank, 256);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_TxDB_RES_BANK)");

                status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_SEC_STATUS,
                    ref ((NortavioIsoTableItem)item).securityStatus, 256);
                if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_SEC_STATUS)");

                // Four receive config blocks, indexes 0 to 3, are written one by one. The first
                // failing block stops the loop by throwing.
                for (x = 0; x < 4; x++)
                {
                    status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_RxCB,
                        x, ref ((NortavioIsoTableItem)item).rxCfgData[x]);
                    if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_RxCB)");
                }

                // The transmit config blocks follow the same four-block layout as the receive
                // blocks.
                for (x = 0; x < 4; x++)
                {
                    status = reader.SetTableData(idx, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_TxCB,
                        x, ref ((NortavioIsoTableItem)item).txCfgData[x]);
                    if (status < 0) ExecuteNortavioException(status, "SetTableItem (ISO:DATA_TxCB)");
                }
            }
            else
            {
                // Any identifier other than BRM or ISO is rejected. No field has been written at
                // this point.
                logger.Trace(NORTAVIO_Logger_MC.NORTAVIO_TRACE_EXCEPTION, GetType() + "." + MethodBase.GetCurrentMethod().Name + " - Unsupported TableID");
                ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_UNSUPPORTED_TABLEID, "SetTableItem");
            }
            // Every failure above throws, so reaching this line means all fields were written.
            return NORTAVIO_Return_Code_MC.NORTAVIO_OK;
        }

        /// <summary>
        /// Gets the complete table of the specified table identifier from the reader.
        /// </summary>
        /// <remarks>
        /// The exact length of the whole table is determined by a the
        /// function <see cref="GetTableLength"/> and entries of the
        /// respective format are returned. If an error occurs or the table
        /// has no entries, an exception is thrown.
        /// </remarks>
        /// <param name="tableID">
        /// Table identifier of the reader table, the function works with (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <returns>A table with entries.</returns>
        public NortavioTableItem[] GetTable(int tableID)
        {
            // Only the length reported by the reader table is used. Entries beyond that length are
            // never read.
            int x, length; 
            NortavioBrmTableItem[] brmTable = null;
            NortavioIsoTableItem[] isoTable = null;

            switch (tableID)
            {
                case NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_BRM_ID:
                    length = reader.GetTableLength(NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_BRM_ID);
                    // An empty table counts as an error, so callers never get an empty array back.
                    if (length <= 0) ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_INVALID_TABLE, "GetTable");

                    brmTable = new NortavioBrmTableItem[length];
                    if (brmTable == null) ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_PARAM1_EXPECTED, "GetTable");
                    
                    for (x = 0; x < length; x++)
                    {
                        // Each entry is read through GetTableItem and cast to the type that
                        // matches this table. A failure on one entry discards the whole array.
                        brmTable[x] = (NortavioBrmTableItem)GetTableItem(x, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_BRM_ID);
                        if (brmTable[x] == null) ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_PARAM1_EXPECTED, "GetTable");
                    }
                    return brmTable;
                case NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID:
                    length = reader.GetTableLength(NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID);
                    if (length <= 0) ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_INVALID_TABLE, "GetTable");

                    isoTable = new NortavioIsoTableItem[length];
                    if (isoTable == null) ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_PARAM1_EXPECTED, "GetTable");
                    
                    for (x = 0; x < length; x++)
                    {
                        // The ISO branch follows the same pattern as the BRM branch, producing one
                        // NortavioIsoTableItem per used entry.
                        isoTable[x] = (NortavioIsoTableItem)GetTableItem(x, NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID);
                        if (isoTable[x] == null) ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_PARAM1_EXPECTED, "GetTable");
                    }
                    return isoTable;
                default:
                    logger.Trace(NORTAVIO_Logger_MC.NORTAVIO_TRACE_EXCEPTION, GetType() + "." + MethodBase.GetCurrentMethod().Name + " - Unsupported TableID (" + tableID + ")");
                    // Unknown table IDs throw, so the null return after the switch is only a
                    // formal end of the method.
                    ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_UNSUPPORTED_TABLEID, "GetTable");
                    break;
            }

            return null;
        }

        /// <summary>
        /// Sets an array of table items into the internal reader table.
        /// </summary>
        /// <param name="table">Array of NortavioTableItem or NortavioBrmTableItem or NortavioIsoTableItem.</param>
        public void SetTable(NortavioTableItem[] table)
        {
            logger.Trace(NORTAVIO_Logger_MC.NORTAVIO_TRACE_SELECT | NORTAVIO_Logger_MC.NORTAVIO_TRACE_UIFUNC, GetType() + "." + MethodBase.GetCurrentMethod().Name);

            int x = 0;
            // A null or empty array throws before any entry is written.
            if (table == null) ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_NULL_POINTER, "SetTable");

            int length = table.Length;
            if (length <= 0) ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_INVALID_TABLE, "SetTable");

            // The first element decides the table for the whole array. The later elements are
            // checked one by one inside SetTableItem as they are written.
            if (table[0].GetIdentifier().Equals(NortavioBrmTableItem.identifier))
            {
                ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_LORNEBEX_OPERATION_UNSUPPORTED, "SetTable");
                return;
            }
            else if (table[0].GetIdentifier().Equals(NortavioIsoTableItem.identifier))
            {
                // Entries are written at indexes 0 to length-1 in array order. After the loop x
                // equals the array length, and that becomes the table's used length. For example,
                // a 5-element array sets the length to 5.
                for (x = 0; x < length; x++) SetTableItem(x, table[x]);
                // The length is set only after all entries are written. A failure part-way leaves
                // the old length in place, along with the entries already overwritten.
                SetTableLength(NORTAVIO_TableID_MC.NORTAVIO_ISC_TAB_ISO_ID, x);
                return;
            }

            ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_UNSUPPORTED_TABLEID, "SetTable");
        }

        /// <summary>
        /// Returns a data field of a reader table entry.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// Returns the content of the excited data field <paramref name="dataID"/>.
        /// The type <em>int</em> corresponds to a boolean value.<br />
        /// <em>true</em>, if the first bit is set,<br />
        /// <em>false</em>, otherwise.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int GetTableData(int idx, int tableID, long dataID, out bool data)
        {
            // The native call fills data before the status is checked. On failure the exception is
            // thrown instead of the status being returned.
            int status = reader.GetTableData(idx, tableID, dataID, out data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "GetTableData(int, int, int, out bool)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Returns a data field of a reader table entry.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// Returns the content of the excited data field <paramref name="dataID"/>.
        /// The type <em>byte</em> corresponds to 1 Byte.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int GetTableData(int idx, int tableID, long dataID, out byte data)
        {
            int status = reader.GetTableData(idx, tableID, dataID, out data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "GetTableData(int, int, int, out byte)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Returns a data field of a reader table entry.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="blockNr">
        /// Block number in the specified data buffer of table entry.
        /// </param>
        /// <param name="data">
        /// Returns the content of the excited data field <paramref name="dataID"/>
        /// of the specified block number <paramref name="blockNr"/>.
        /// The type <em>byte[]</em> corresponds to a Byte array.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        /// <remarks>
        /// The length of the data buffer is <em>DATA_BLOCK_SIZE</em> bytes.
        /// </remarks>
        public int GetTableData(int idx, int tableID, long dataID, int blockNr, out byte[] data)
        {
            // Reads a single block. The buffer holds DATA_BLOCK_SIZE bytes of the entry, as the
            // remarks above state.
            int status = reader.GetTableData(idx, tableID, dataID, blockNr, out data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "GetTableData(int, int, int, int, out byte[])");
            }
            return status;
        }
        
        /// <summary>
        /// Overloaded. Returns a data field of a reader table entry.
        /// </summary>
        /// <remarks>
        /// See <see cref="GetTableData(int, int, long, int, out byte[])"/> for
        /// details.
        /// </remarks>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="blockNr">
        /// Block number in the specified data buffer of table entry.
        /// </param>
        /// <param name="blockCnt">
        /// Number of blocks of the specified data buffer of table entry.
        /// </param>
        /// <param name="data">
        /// Returns the content of the excited data field <paramref name="dataID"/>
        /// of the specified block numbers <paramref name="blockNr"/> up to <paramref name="blockNr"/> + <paramref name="blockCnt"/>.
        /// The type <em>byte[]</em> corresponds to a Byte array.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int GetTableData(int idx, int tableID, long dataID, int blockNr, int blockCnt, out byte[] data)
        {
            // data stays null unless a supported field is read in full, because every failure
            // throws.
            byte blockSize = 0;
            byte[] tmpData;
            int status = NORTAVIO_Return_Code_MC.NORTAVIO_OK;
            int i;
            data = null;

            switch (dataID)
            {
                case NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_RxDB:
                case NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_RxDB_EPC_BANK:
                case NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_RxDB_RES_BANK:
                case NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_RxDB_TID_BANK:
                    // The receive buffers and banks are split into blocks of the entry's own block
                    // size. That size is read first so the output can be sized.
                    status = reader.GetTableData(idx, tableID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_BLOCK_SIZE, out blockSize);
                    if (status < 0) ExecuteNortavioException(status, "GetTableData(int, int, DATA_BLOCK_SIZE, out byte)");
                    // A block size of zero would give an empty result and a zero stride, so it is
                    // rejected.
                    if (blockSize == 0) ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_INVALID_BLOCK_SIZE, "GetTableData(int, int, DATA_BLOCK_SIZE, out byte)");

                    // The output is block size times block count. For example, a block size of 4
                    // and 3 blocks give 12 bytes. Block blockNr+i lands at offset i*4, so block
                    // blockNr+2 fills bytes 8 to 11.
                    data = new byte[blockSize * blockCnt];
                    for (i = 0; i < blockCnt; i++)
                    {
                        status = reader.GetTableData(idx, tableID, dataID, (blockNr + i), out tmpData);
                        if (status < 0) ExecuteNortavioException(status, "GetTableData(int, int, int, int, int, out byte[])");
                        // CopyTo assumes each returned block is exactly blockSize bytes. A longer
                        // block would overrun the next slot or the end of the array.
                        tmpData.CopyTo(data, (i * blockSize));
                    }
                    break;
                case NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_SEC_STATUS:
                    // The security status holds one byte per block, so block blockNr+i is stored
                    // at index i. For example, blockNr 10 with 3 blocks gives a 3-byte array for
                    // blocks 10, 11 and 12.
                    data = new byte[blockCnt];
                    for (i = 0; i < blockCnt; i++)
                    {
                        status = reader.GetTableData(idx, tableID, dataID, (blockNr + i), out tmpData);
                        if (status < 0) ExecuteNortavioException(status, "GetTableData(int, int, int, int, int, out byte[])");
                        tmpData.CopyTo(data, i);
                    }
                    break;
                default:
                    // Other data fields have no multi-block form here and always throw.
                    ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_LORNEBEX_OPERATION_UNSUPPORTED, "GetTableData(int, int, int, int, int, out byte[])");
                    break;
            }
            return NORTAVIO_Return_Code_MC.NORTAVIO_OK;
        }

        /// <summary>
        /// Reads numberOfBytes bytes starting at a byte address instead of a block number. Only the
        /// receive data buffer is accepted. Any other field throws, leaving data null.
        /// </summary>
        internal int GetTableDataAddressed(int idx, int tableID, long dataID, int startAddress, int numberOfBytes, out byte[] data)
        {
            int status = NORTAVIO_Return_Code_MC.NORTAVIO_OK;
            data = null;

            switch (dataID)
            {
                case NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_RxDB:
                    status = reader.GetTableDataAddressed(idx, tableID, dataID, startAddress, numberOfBytes, out data);
                    if (status < 0) ExecuteNortavioException(status, "GetTableDataAddressed(int, int, long, int, int, out byte[])");
                    break;
                default:
                    ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_LORNEBEX_OPERATION_UNSUPPORTED, "GetTableDataAddressed(int, int, long, int, int, out byte[])");
                    break;
            }
            return NORTAVIO_Return_Code_MC.NORTAVIO_OK;
        }

        /// <summary>
        /// Overloaded. Returns a data field of a reader table entry.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// Returns the content of the excited data field <paramref name="dataID"/>.
        /// The type <em>uint</em> corresponds to a characteristic constant.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int GetTableData(int idx, int tableID, long dataID, out uint data)
        {
            // The uint, long and string overloads below follow the same rule: a negative status
            // throws, and any other status is returned unchanged.
            int status = reader.GetTableData(idx, tableID, dataID, out data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "GetTableData(int, int, int, out uint)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Returns a data field of a reader table entry.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// Returns the content of the excited data field <paramref name="dataID"/>.
        /// The type <em>long</em> corresponds to a number.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int GetTableData(int idx, int tableID, long dataID, out long data)
        {
            int status = reader.GetTableData(idx, tableID, dataID, out data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "GetTableData(int, int, int, out long)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Returns a data field of a reader table entry.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// Returns the content of the excited data field <paramref name="dataID"/>.
        /// The type <em>string</em> corresponds to the memory class
        /// <em>FELib_ObConString</em>.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int GetTableData(int idx, int tableID, long dataID, out string data)
        {
            int status = reader.GetTableData(idx, tableID, dataID, out data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "GetTableData(int, int, int, out string)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Returns a data field of a reader table entry as a string.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="blockNr">
        /// Block number in the specified data string of table entry.
        /// </param>
        /// <param name="data">
        /// Returns the content of the excited data field <paramref name="dataID"/>.
        /// The type <em>string</em> corresponds to the memory class
        /// <em>FELib_ObConString</em>.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int GetTableData(int idx, int tableID, long dataID, int blockNr, out string data)
        {
            // Reads one block of the field as a string, in the same block numbering used by the
            // byte[] overload.
            int status = reader.GetTableData(idx, tableID, dataID, blockNr, out data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "GetTableData(int, int, int, int, out string)");
            }
            return status;
        }

        /// <summary>
        /// Sets a boolean data field of a reader table entry.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// Parameter which contains the set content for data field <paramref name="dataID"/>.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int SetTableData(int idx, int tableID, long dataID, bool data)
        {
            // Each setter logs its arguments first, so a failing write still leaves a trace entry
            // with the values that were sent.
            logger.TraceWPara(NORTAVIO_Logger_MC.NORTAVIO_TRACE_SELECT | NORTAVIO_Logger_MC.NORTAVIO_TRACE_UIFUNC, GetType() + "." + MethodBase.GetCurrentMethod().Name
                , NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "TableID="+tableID+", DataID=0x"+FeHexConvert.LongToHexString(dataID)+", bool Data="+data);

            // Non-negative statuses are returned to the caller as they are. Only negative codes
            // throw.
            int status = reader.SetTableData(idx, tableID, dataID, data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "SetTableData(int, int, int, bool)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Sets a byte data field of a reader table entry.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// Parameter which contains the set content for data field <paramref name="dataID"/>.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int SetTableData(int idx, int tableID, long dataID, byte data)
        {
            logger.TraceWPara(NORTAVIO_Logger_MC.NORTAVIO_TRACE_SELECT | NORTAVIO_Logger_MC.NORTAVIO_TRACE_UIFUNC, GetType() + "." + MethodBase.GetCurrentMethod().Name
                , NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "TableID=" + tableID + ", DataID=0x" + FeHexConvert.LongToHexString(dataID) + ", byte Data=0x" + FeHexConvert.ByteToHexString(data));

            int status = reader.SetTableData(idx, tableID, dataID, data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "SetTableData(int, int, int, byte)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Sets an unsigned integer data field of a reader table entry.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// Parameter which contains the set content for data field <paramref name="dataID"/>.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int SetTableData(int idx, int tableID, long dataID, uint data)
        {
            logger.TraceWPara(NORTAVIO_Logger_MC.NORTAVIO_TRACE_SELECT | NORTAVIO_Logger_MC.NORTAVIO_TRACE_UIFUNC, GetType() + "." + MethodBase.GetCurrentMethod().Name
                , NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "TableID=" + tableID + ", DataID=0x" + FeHexConvert.LongToHexString(dataID) + ", uint Data=" + data);

            int status = reader.SetTableData(idx, tableID, dataID, data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "SetTableData(int, int, int, uint)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Sets a long integer data field of a reader table entry.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// Parameter which contains the set content for data field <paramref name="dataID"/>.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int SetTableData(int idx, int tableID, long dataID, long data)
        {
            logger.TraceWPara(NORTAVIO_Logger_MC.NORTAVIO_TRACE_SELECT | NORTAVIO_Logger_MC.NORTAVIO_TRACE_UIFUNC, GetType() + "." + MethodBase.GetCurrentMethod().Name
                , NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "TableID=" + tableID + ", DataID=0x" + FeHexConvert.LongToHexString(dataID) + ", long Data=" + data);

            int status = reader.SetTableData(idx, tableID, dataID, data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "SetTableData(int, int, int, long)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Sets a string data field of a reader table entry.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// Parameter which contains the set content for data field <paramref name="dataID"/>.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int SetTableData(int idx, int tableID, long dataID, string data)
        {
            logger.TraceWPara(NORTAVIO_Logger_MC.NORTAVIO_TRACE_SELECT | NORTAVIO_Logger_MC.NORTAVIO_TRACE_UIFUNC, GetType() + "." + MethodBase.GetCurrentMethod().Name
                , NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "TableID=" + tableID + ", DataID=0x" + FeHexConvert.LongToHexString(dataID) + ", string Data=" + data);

            int status = reader.SetTableData(idx, tableID, dataID, data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "SetTableData(int, int, int, string)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Sets a block of a data field of a reader table entry from a string.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="blockNr">
        /// Block number in the specified data string of table entry.
        /// </param>
        /// <param name="data">
        /// Parameter which contains the set content for data field <paramref name="dataID"/>.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int SetTableData(int idx, int tableID, long dataID, int blockNr, string data)
        {
            logger.TraceWPara(NORTAVIO_Logger_MC.NORTAVIO_TRACE_SELECT | NORTAVIO_Logger_MC.NORTAVIO_TRACE_UIFUNC, GetType() + "." + MethodBase.GetCurrentMethod().Name
                , NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "TableID=" + tableID + ", DataID=0x" + FeHexConvert.LongToHexString(dataID) + ", BlockNr=" + blockNr + ", string Data=" + data);

            int status = reader.SetTableData(idx, tableID, dataID, blockNr, data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "SetTableData(int, int, int, int, string)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Sets a block of a data field of a reader table entry from a byte array.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// Parameter which contains the set content for data field <paramref name="dataID"/>.
        /// </param>
        /// <param name="blockNr">
        /// Block number in the specified data buffer of table entry.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int SetTableData(int idx, int tableID, long dataID, int blockNr, byte[] data)
        {
            logger.TraceWPara(NORTAVIO_Logger_MC.NORTAVIO_TRACE_SELECT | NORTAVIO_Logger_MC.NORTAVIO_TRACE_UIFUNC, GetType() + "." + MethodBase.GetCurrentMethod().Name
                , NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "TableID=" + tableID + ", DataID=0x" + FeHexConvert.LongToHexString(dataID) + ", BlockNr=" + blockNr + ", byte[] Data=" + FeHexConvert.ByteArrayToHexString(data));

            // The array is passed by reference to the native call, so its contents are those the
            // caller handed in.
            int status = reader.SetTableData(idx, tableID, dataID, blockNr, ref data);
            if (status < 0)
            {
                ExecuteNortavioException(status, "SetTableData(int, int, int, int, byte[])");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Sets several blocks of a data field of a reader table entry
        /// from a byte array.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="blockNr">Block number which should be set first.</param>
        /// <param name="blockCnt">Number of blocks the function should set.</param>
        /// <param name="blockSize">Number of bytes in each block.</param>
        /// <param name="data">
        /// Parameter which contains the set content for data field <paramref name="dataID"/>.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int SetTableData(int idx, int tableID, long dataID, int blockNr, int blockCnt, int blockSize, byte[] data)
        {
            logger.TraceWPara(NORTAVIO_Logger_MC.NORTAVIO_TRACE_SELECT | NORTAVIO_Logger_MC.NORTAVIO_TRACE_UIFUNC, GetType() + "." + MethodBase.GetCurrentMethod().Name
                , NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "TableID=" + tableID + ", DataID=0x" + FeHexConvert.LongToHexString(dataID) + ", BlockNr=" + blockNr + ", BlockCount=" + blockCnt + ", BlockSize=" + blockSize + ", byte[] Data=" + FeHexConvert.ByteArrayToHexString(data));

            int status;
            int i, j;

            // The buffer must hold at least blockCnt*blockSize bytes. For example, 3 blocks of 4
            // bytes need 12 bytes. Extra bytes at the end are ignored.
            if (data.GetLength(0) < (blockCnt * blockSize))
            {
                logger.Trace(NORTAVIO_Logger_MC.NORTAVIO_TRACE_EXCEPTION, GetType() + "." + MethodBase.GetCurrentMethod().Name + " - data.GetLength(0) < blockCnt * blockSize");
                ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_VALUE_OUT_OF_RANGE, "SetTableData(int, int, int, int, int, int, byte[])");
            }

            // One scratch buffer of blockSize bytes is refilled for each block, so the native call
            // always receives exactly one block.
            byte[] tmpData = new byte[blockSize];
            // The entry's block size is stored before the blocks are written, so the blocks are
            // laid out at this size. The value is cast to a byte, so only sizes from 1 to 255 are
            // kept as given. The status of this call is not checked.
            reader.SetTableData(idx, tableID, NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_BLOCK_SIZE, (byte)blockSize);

            for (i = 0; i < blockCnt; i++)
            {
                for (j = 0; j < blockSize; j++)
                {
                    // Block i is taken from bytes i*blockSize to i*blockSize+blockSize-1. With a
                    // block size of 4, block 2 comes from bytes 8 to 11 and goes to block
                    // blockNr+2.
                    tmpData[j] = data[(i * blockSize) + j];
                }
                status = reader.SetTableData(idx, tableID, dataID, (blockNr + i), ref tmpData);
                // Blocks are written in ascending order. A failure throws with the earlier blocks
                // already stored.
                if (status < 0) ExecuteNortavioException(status, "SetTableData(int, int, int, int, int, int, byte[])");
            }

            return NORTAVIO_Return_Code_MC.NORTAVIO_OK;
        }

        /// <summary>
        /// Writes numberOfBytes bytes at a byte address instead of by block. Only the transmit data
        /// buffer is accepted. Any other field throws.
        /// </summary>
        internal int SetTableDataAddressed(int idx, int tableID, long dataID, int startAddress, int numberOfBytes, byte[] data)
        {
            logger.TraceWPara(NORTAVIO_Logger_MC.NORTAVIO_TRACE_SELECT | NORTAVIO_Logger_MC.NORTAVIO_TRACE_UIFUNC, GetType() + "." + MethodBase.GetCurrentMethod().Name
                , NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "TableID=" + tableID + ", DataID=0x" + FeHexConvert.LongToHexString(dataID) + ", StartAddress=" + startAddress + ", NumberOfBytes=" + numberOfBytes + ", byte[] Data=" + FeHexConvert.ByteArrayToHexString(data));

            int status = NORTAVIO_Return_Code_MC.NORTAVIO_OK;

            switch (dataID)
            {
                case NORTAVIO_IscData_MC.NORTAVIO_ISO_DATA_TxDB:
                    status = reader.SetTableDataAddressed(idx, tableID, dataID, startAddress, numberOfBytes, ref data);
                    if (status < 0) ExecuteNortavioException(status, "SetTableDataAddressed(int, int, long, int, int, byte[])");
                    break;
                default:
                    ExecuteNortavioException(NORTAVIO_Error_MC.NORTAVIO_ERROR_LORNEBEX_OPERATION_UNSUPPORTED, "SetTableDataAddressed(int, int, long, int, int, byte[])");
                    break;
            }
            return NORTAVIO_Return_Code_MC.NORTAVIO_OK;
        }

        /// <summary>
        /// Verifies a block of a data field of a reader table entry.
        /// </summary>
        /// <param name="idx">Index in the reader table.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="blockNr">Block number which should be verified first.</param>
        /// <param name="blockCnt">Number of blocks the function should verify.</param>
        /// <returns>NORTAVIO_OK (= 0) or an error code.</returns>
        public int VerifyTableDataBlocks(int idx, int tableID, int blockNr, int blockCnt)
        {
            // The result is returned to the caller, so a non-negative value reports how the
            // compare came out.
            int status = reader.VerifyTableData(idx, tableID, blockNr, blockCnt);

            // NORTAVIO_ERROR_ISC_NEGATIV_RETURN is handed back instead of thrown, so callers must
            // check for it. All other negative codes throw.
            if (status < 0 && status != NORTAVIO_Error_MC.NORTAVIO_ERROR_ISC_NEGATIV_RETURN)
            {
                ExecuteNortavioException(status, "VerifyTableDataBlocks");
            }
            return status;
        }

        /// <summary>
        /// Finds the index of the table entry, which contains the specified
        /// boolean value.
        /// </summary>
        /// <param name="startIdx">Index to start the search.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// The content of the excited data field <paramref name="dataID"/>
        /// which has to be found. The type <em>int</em> corresponds
        /// to a boolean value.<br />
        /// <em>true</em>, if the first bit is set,<br />
        /// <em>false</em>, otherwise.
        /// </param>
        /// <returns>The index of the found target or an error code.</returns>
        public int FindTableIndex(int startIdx, int tableID, long dataID, bool data)
        {
            // NORTAVIO_ERROR_INVALID_TABLE is returned instead of thrown, so a caller sees a negative
            // value when there is no match to report. Any other negative code throws. A
            // non-negative result is the index found.
            int status = reader.FindTableIndex(startIdx, tableID, dataID, data);
            if (status < 0 && status != NORTAVIO_Error_MC.NORTAVIO_ERROR_INVALID_TABLE)
            {
                ExecuteNortavioException(status, "FindTableIndex(int, int, long, bool)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Finds the index of the table entry, which contains the specified
        /// byte value.
        /// </summary>
        /// <param name="startIdx">Index to start the search.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// The content of the excited data field <paramref name="dataID"/>
        /// which has to be found. The type <em>byte</em> corresponds to 
        /// 1 Byte value.
        /// </param>
        /// <returns>The index of the found target or an error code.</returns>
        public int FindTableIndex(int startIdx, int tableID, long dataID, byte data)
        {
            // This overload uses the same rule: NORTAVIO_ERROR_INVALID_TABLE is returned, and other
            // negative codes throw.
            int status = reader.FindTableIndex(startIdx, tableID, dataID, data);
            if (status < 0 && status != NORTAVIO_Error_MC.NORTAVIO_ERROR_INVALID_TABLE)
            {
                ExecuteNortavioException(status, "FindTableIndex(int, int, long, byte)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Finds the index of the table entry, which contains the specified
        /// unsigned integer value.
        /// </summary>
        /// <param name="startIdx">Index to start the search.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// The content of the excited data field <paramref name="dataID"/>
        /// which has to be found. The type <em>uint</em> corresponds to 
        /// a characteristic constant.
        /// </param>
        /// <returns>The index of the found target or an error code.</returns>
        public int FindTableIndex(int startIdx, int tableID, long dataID, uint data)
        {
            int status = reader.FindTableIndex(startIdx, tableID, dataID, data);
            if (status < 0 && status != NORTAVIO_Error_MC.NORTAVIO_ERROR_INVALID_TABLE)
            {
                ExecuteNortavioException(status, "FindTableIndex(int, int, long, uint)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Finds the index of the table entry, which contains the specified
        /// long value.
        /// </summary>
        /// <param name="startIdx">Index to start the search.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// The content of the excited data field <paramref name="dataID"/>
        /// which has to be found. The type <em>long</em> corresponds to 
        /// a number.
        /// </param>
        /// <returns>The index of the found target or an error code.</returns>
        public int FindTableIndex(int startIdx, int tableID, long dataID, long data)
        {
            int status = reader.FindTableIndex(startIdx, tableID, dataID, data);
            if (status < 0 && status != NORTAVIO_Error_MC.NORTAVIO_ERROR_INVALID_TABLE)
            {
                ExecuteNortavioException(status, "FindTableIndex(int, int, long, long)");
            }
            return status;
        }

        /// <summary>
        /// Overloaded. Finds the index of the table entry, which contains the specified
        /// string.
        /// </summary>
        /// <param name="startIdx">Index to start the search.</param>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="dataID">
        /// Data field identifier of the table item, the
        /// function works with (see <see cref="NORTAVIO_IscData_MC"/>).
        /// </param>
        /// <param name="data">
        /// The content of the excited data field <paramref name="dataID"/>
        /// which has to be found. The type <em>string</em> corresponds 
        /// to the C-string type.
        /// </param>
        /// <returns>The index of the found target or an error code.</returns>
        public int FindTableIndex(int startIdx, int tableID, long dataID, string data)
        {
            int status = reader.FindTableIndex(startIdx, tableID, dataID, data);
            if (status < 0 && status != NORTAVIO_Error_MC.NORTAVIO_ERROR_INVALID_TABLE)
            {
                ExecuteNortavioException(status, "FindTableIndex(int, int, long, string)");
            }
            return status;
        }

        /// <summary>
        /// Returns the number of items, a table shall contain.
        /// This is the upper boundary for the index in all table operations and
        /// should be set to the maximum value of all connected readers.
        /// </summary>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <returns>The size, the table has to be set to.</returns>
        public int GetTableSize(int tableID)
        {
            // The size is the capacity of the table, not the number of used entries.
            // GetTableLength reports the number of used entries.
            int status = reader.GetTableSize(tableID);
            if (status < 0)
            {
                ExecuteNortavioException(status, "GetTableSize");
            }
            return status;
        }

        /// <summary>
        /// Sets the table size.<br /><br />
        /// Gets the number of items, a table shall contain.
        /// This is the upper boundary for the index in all table operations and
        /// should be set to the maximum value of all connected readers.
        /// </summary>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="size">
        /// The size the table has to be set to.
        /// </param>
        /// <returns>NORTAVIO_OK (= 0) or an error code.</returns>
        public int SetTableSize(int tableID, int size)
        {
            // The trace mask is given as a raw number here instead of the named flags used by the
            // data setters.
            logger.TraceWPara(0x00080010u, GetType() + "." + MethodBase.GetCurrentMethod().Name,
                NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "TableID=" + tableID + ", Size=" + size);

            int status = reader.SetTableSize(tableID, size);
            if (status < 0)
            {
                ExecuteNortavioException(status, "SetTableSize(tableID, size)");
            }
            return status;
        }

        /// <summary>
        /// Sets the table size.<br /><br />
        /// Gets the number of items, a table shall contain.
        /// This is the upper boundary for the index in all table operations and
        /// should be set to the maximum value of all connected readers.
        /// </summary>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="size">
        /// The size the table has to be set to.
        /// </param>
        /// <param name="rxDB_BlockCount">
        /// The amount of DB_BLOCK_SIZE blocks to be read for function <em>NORTAVIO_GetTableData()</em>
        /// source DATA_RxDB.
        /// </param>
        /// <param name="rxDB_BlockSize">
        /// The block size of the DB_BLOCK_SIZE block in Byte.
        /// On read-only transponders the block size is 1.
        /// </param>
        /// <param name="txDB_BlockCount">
        /// The amount of DB_BLOCK_SIZE blocks to be written for function <em>NORTAVIO_SetTableData()</em>
        /// source DATA_TxDB.
        /// </param>
        /// <param name="txDB_BlockSize">
        /// The block size of the DB_BLOCK_SIZE block in Byte.
        /// On read-only transponders the block size is 1.
        /// </param>
        /// <returns>NORTAVIO_OK (= 0) or an error code.</returns>
        public int SetTableSize(int tableID, int size, int rxDB_BlockCount, int rxDB_BlockSize, int txDB_BlockCount, int txDB_BlockSize)
        {
            logger.TraceWPara(0x00080010u, GetType() + "." + MethodBase.GetCurrentMethod().Name
                , NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "TableID=" + tableID + ", Size=" + size + ", rxDB_BlockCount=" + rxDB_BlockCount + ", rxDB_BlockSize=" + rxDB_BlockSize + ", txDB_BlockCount=" + txDB_BlockCount + ", txDB_BlockSize=" + txDB_BlockSize);

            // The block counts and sizes are copied into this object only after the native call
            // succeeds. A failed call throws and leaves the previous values in place.
            int status = reader.SetTableSize(tableID, size, rxDB_BlockCount, rxDB_BlockSize, txDB_BlockCount, txDB_BlockSize);
            if (status < 0)
            {
                ExecuteNortavioException(status, "SetTableSize(tableID, size, rxDB_BlockCount, rxDB_BlockSize, txDB_BlockCount, txDB_BlockSize)");
            }
            this.rxDB_BlockCount = rxDB_BlockCount;
            this.rxDB_BlockSize = rxDB_BlockSize;
            this.txDB_BlockCount = txDB_BlockCount;
            this.txDB_BlockSize = txDB_BlockSize;
            return status;
        }

        /// <summary>
        /// Returns the number of used items of a table.<br /><br />
        /// This is the upper boundary for the index in all table operations.<br />
        /// To generate a table, which can be used in all table operations, there
        /// is the function <see cref="GetTable"/>.
        /// </summary>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <returns>
        /// The actual size of the specified table or NORTAVIO_OK (= 0), if the procedure
        /// is successful,<br />
        /// or an error code on failure. 
        /// </returns>
        public int GetTableLength(int tableID)
        {
            // A result of 0 means the table has no used entries. It is not an error here, although
            // GetTable throws for an empty table.
            int status = reader.GetTableLength(tableID);
            if (status < 0)
            {
                ExecuteNortavioException(status, "GetTableLength");
            }
            return status;
        }

        /// <summary>
        /// Sets the number of used items of a reader table.<br /><br />
        /// This is the upper boundary for the index in all table operations.<br />
        /// </summary>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <param name="length">
        /// Actual length of used table items.
        /// </param>
        /// <returns>On success NORTAVIO_OK (= 0).</returns>
        public int SetTableLength(int tableID, int length)
        {
            logger.TraceWPara(0x00080010u, GetType() + "." + MethodBase.GetCurrentMethod().Name
                , NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "TableID=" + tableID + ", Length=" + length);

            // The length bounds the indexes that the table operations use. SetTable sets it to the
            // number of entries written.
            int status = reader.SetTableLength(tableID, length);
            if (status < 0)
            {
                ExecuteNortavioException(status, "SetTableLength");
            }
            return status;
        }

        /// <summary>
        /// Resets the table data fields.<br /><br />
        /// Do not overwrite ISO-ResultEntries with no data,
        /// e.g. ISO-ResultEntry after a LogIn, because ANTICOLL and SELECT
        /// are not executed. This can be done by setting DATA_IS_SNR and
        /// DATA_IS_BLOCK_SIZE_SET to false.
        /// </summary>
        /// <param name="tableID">
        /// Table identifier of the reader table, the
        /// function works with. (see <see cref="NORTAVIO_TableID_MC"/>).
        /// </param>
        /// <returns>NORTAVIO_OK (= 0) or an error code.</returns>       
        public int ResetTable(int tableID)
        {
            logger.TraceWPara(0x00040010u, GetType() + "." + MethodBase.GetCurrentMethod().Name
                , NORTAVIO_Logger_MC.NORTAVIO_TRACE_PARAM0, "TableID=" + tableID);

            // Resets the data fields of the table entries. The remarks above say how to mark an
            // entry as holding no tag data when that is needed.
            int status = reader.ResetTable(tableID);
            if (status < 0)
            {
                ExecuteNortavioException(status, "ResetTable");
            }
            return status;
        }
        #endregion reader table functions
        
        #region common functions

        /// <summary>
        /// Returns the current time as a string.
        /// </summary>
        /// <returns>Current time as a string.</returns>
        private string GetProtocolTime()
        {
            // The result has the form MM/DD/YYYY HH:MM:SS.mmm, built from the local time. For
            // example, 7 March 2015 at 9:05:02 and 41 ms gives "03/07/2015 09:05:02.041".
            GregorianCalendar cal = new GregorianCalendar();
            DateTime currentDateTime = DateTime.Now;

            string strTime = cal.GetMonth(currentDateTime).ToString();
            // Pads a one-digit month to two digits so every field has a fixed width.
            if (strTime.Length == 1) strTime = "0" + strTime;
            strTime = strTime + "/";

            string strTmp = cal.GetDayOfMonth(currentDateTime).ToString();
            if (strTmp.Length == 1) strTmp = "0" + strTmp;
            strTime = strTime + strTmp + "/";
            // The year is written as produced by the calendar and is not padded.
            strTime = strTime + cal.GetYear(currentDateTime).ToString() + " ";
            strTmp = cal.GetHour(currentDateTime).ToString();

            if (strTmp.Length == 1) strTmp = "0" + strTmp;
            strTime = strTime + strTmp + ":";
            strTmp = cal.GetMinute(currentDateTime).ToString();

            if (strTmp.Length == 1) strTmp = "0" + strTmp;
            strTime = strTime + strTmp + ":";
            strTmp = cal.GetSecond(currentDateTime).ToString();

            if (strTmp.Length == 1) strTmp = "0" + strTmp;
            strTime = strTime + strTmp + ".";
            // Milliseconds are padded to three digits by the two checks below: 7 becomes "007" and
            // 41 becomes "041".
            strTmp = cal.GetMilliseconds(currentDateTime).ToString();

            if (strTmp.Length == 1) strTmp = "0" + strTmp;
            if (strTmp.Length == 2) strTmp = "0" + strTmp;
            strTime = strTime + strTmp;

            return strTime;
        }

        /// <summary>
        /// Executes the NORTAVIO library exception.
        /// </summary>
        /// <param name="error">Error or status code.</param>
        /// <param name="funcName">Function name.</param>
        internal void ExecuteNortavioException(int error, string funcName)
        {
            // Always ends in a throw, so every "if (status < 0) ExecuteNortavioException(...)" line in
            // this class stops the calling method at that point. A negative code is an error code
            // from the native library. Zero or a positive value is treated as a reader status.
            string tmpError;

            if (error < 0) tmpError = "Error " + error.ToString() + " - ";
            else tmpError = "Status 0x" + FeHexConvert.IntegerToHexString(error) + " - ";

            // Negative codes get the library's error text. Other values are cut to their low byte
            // before the status text is looked up, so a status of 0x184 reads the text for 0x84.
            if (error < 0) tmpError = tmpError + reader.GetErrorText(error);
            else tmpError = tmpError + reader.GetStatusText((byte)error);

            tmpError = tmpError + " (in Function: " + funcName + ") - native NORTAVIO-Library Version: ";
            tmpError += reader.GetLibVersion();
            // The reader name is added only while a reader is connected. When no reader is
            // connected, the message ends with the library version.
            if (reader.IsConnected())
            {
                tmpError += "\n";
                tmpError += "Connected Reader is a " + reader.GetReaderName();
            }
            // The original code travels with the exception, so callers can branch on it without
            // parsing the message.
            throw new NortavioException(tmpError, error);
        }

        /// <summary>
        /// Executes the FePortDriver library exception.
        /// </summary>
        /// <param name="error">Error code.</param>
        /// <param name="funcName">Function name.</param>
        internal void ExecutePortDriverException(int error, string funcName)
        {
            // Builds the same message layout as ExecuteNortavioException but always treats the code as
            // an error. The result is a FePortDriverException.
            string tmpError;

            tmpError = "Error " + error.ToString() + " - ";

            tmpError = tmpError + reader.GetErrorText(error);

            tmpError = tmpError + " (in Function: " + funcName + ") - native NORTAVIO-Library Version: ";
            tmpError += reader.GetLibVersion();
            if (reader.IsConnected())
            {
                tmpError += "\n";
                tmpError += "Connected Reader is a " + reader.GetReaderName();
            }
            throw new FePortDriverException(tmpError, error);
        }

        /// <summary>
        /// Executes the FeReader library exception.
        /// </summary>
        /// <param name="error">Error code.</param>
        /// <param name="funcName">Function name.</param>
        internal void ExecuteReaderDriverException(int error, string funcName)
        {
            // Builds the same message layout as ExecuteNortavioException but always treats the code as
            // an error. The result is a FeReaderDriverException.
            string tmpError;

            tmpError = "Error " + error.ToString() + " - ";

            tmpError = tmpError + reader.GetErrorText(error);

            tmpError = tmpError + " (in Function: " + funcName + ") - native NORTAVIO-Library Version: ";
            tmpError += reader.GetLibVersion();
            if (reader.IsConnected())
            {
                tmpError += "\n";
                tmpError += "Connected Reader is a " + reader.GetReaderName();
            }
            throw new FeReaderDriverException(tmpError, error);
        }
        #endregion common functions
    }
}

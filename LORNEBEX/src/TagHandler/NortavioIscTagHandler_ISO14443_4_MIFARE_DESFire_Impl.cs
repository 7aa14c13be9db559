/*
 * Drives contactless card operations through a reader in two ways, both using the parent handler.
 * Reader-run commands stage their fields with parent.iscReader.SetData and start with
 * SendProtocol(0xC1). When that returns 0x97, they read an error source and code back into
 * m_ucErrorSource and m_uiErrorCode. File and value data for these commands pass through the
 * parent's table item with SetTableDataAddressed, GetTableDataAddressed and GetTableData. Plain
 * card commands are built as byte arrays that begin with a command code, store multi-byte values
 * least significant byte first, and go out through parent.Apdu, which hands back the card's reply.
 * Listing commands go through ExeApduResponseLoop, which keeps asking for continuation frames and
 * joins them into one response.
 */
using System;
using System.Runtime.InteropServices;

namespace LORNEBEX.TagHandler
{
    /*! @page USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire TagHandler: ISO 14443-4 MIFARE DESFire

    @section OVERVIEW_ISO14443_4_MIFARE_DESFire TagHandler Description

    In the following the TagHandler of MIFARE DESFire ICs is decribed.

    @section USER_ISO14443_4_MIFARE_DESFire_Docu Functions
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.Authenticate(uint, byte, byte) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.Authenticate()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.ChangeKeySettings(uint, byte, byte, byte) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.ChangeKeySettings()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetKeySettings(out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetKeySettings()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.ChangeKey(uint, byte, byte, byte, byte, string, string) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.ChangeKey()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetKeyVersion(byte, out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetKeyVersion()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CreateApplication(uint, byte, byte, uint, string, out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CreateApplication()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.DeleteApplication(uint, out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.DeleteApplication()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetApplicationIDs(out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetApplicationIDs()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.FreeMemory(out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.FreeMemory()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetDFNames(out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetDFNames()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.SelectApplication(uint, out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.SelectApplication()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.FormatPICC(out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.FormatPICC()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetVersion(out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetVersion()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetCardUID(out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetCardUID()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.SetConfiguration(byte[], out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.SetConfiguration()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.ChangeFileSettings(uint, byte, byte, byte, byte, byte, byte, byte, byte) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.ChangeFileSettings()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetFileIDs(out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetFileIDs()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetFileSettings(byte, out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetFileSettings()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CreateStdDataFile(byte, bool, uint, byte, byte, byte, byte, byte, uint, out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CreateStdDataFile()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CreateBackupDataFile(byte, bool, uint, byte, byte, byte, byte, byte, uint, out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CreateBackupDataFile()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CreateValueFile(byte, byte, byte, byte, byte, byte, uint, uint, uint, byte, out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CreateValueFile()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CreateLinearRecordFile(byte, bool, uint, byte, byte, byte, byte, byte, uint, uint, out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CreateLinearRecordFile()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CreateCyclicRecordFile(byte, bool, uint, byte, byte, byte, byte, byte, uint, uint, out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CreateCyclicRecordFile()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.DeleteFile(byte, out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.DeleteFile()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetISOFileIDs(out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetISOFileIDs()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.ReadStandardData(uint, byte, byte, byte, byte, uint, uint, out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.ReadStandardData()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.WriteStandardData(uint, byte, byte, byte, byte, uint, uint, byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.WriteStandardData()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetValue(uint, byte, byte, byte, byte, out uint) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.GetValue()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.Credit(uint, byte, byte, byte, byte, uint) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.Credit()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.Debit(uint, byte, byte, byte, byte, uint) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.Debit()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.LimitedCredit(uint, byte, byte, byte, byte, uint) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.LimitedCredit()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.WriteRecord(uint, byte, byte, byte, byte, uint, uint, byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.WriteRecord()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.ReadRecords(uint, byte, byte, byte, byte, uint, uint, uint, out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.ReadRecords()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.ClearRecordFile(uint, byte, byte, byte, byte) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.ClearRecordFile()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CommitTransaction(out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.CommitTransaction()"
        - @ref USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.AbortTransaction(out byte[]) "NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.AbortTransaction()"

    @see NORTAVIO_NORTAVIO_INTRO, USER_NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire
    */
    /// @cond SHOW_INTERNALS
    /**
    * \brief The class NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_Impl implements all MIFARE DESFire functions
    * of the TagHandler NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire.
    */
    class NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_Impl
    {
        /// <summary>
        /// Supplies the reader object (iscReader), the raw command path (Apdu) and the table item
        /// whose index, transmit and receive buffers and DESFire_Value field the file and value
        /// commands use.
        /// </summary>
        private NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire parent;
        /// <summary>
        /// Error source read back after a reader-run command returns 0x97. It is zeroed after a
        /// return of 0 and left as it was after any other nonzero code. Commands sent through
        /// parent.Apdu never change it.
        /// </summary>
        internal byte m_ucErrorSource;
        /// <summary>
        /// Error code read from the same reply as the error source. It follows the same rules: zero
        /// after success, read back on 0x97, unchanged otherwise.
        /// </summary>
        internal UInt32 m_uiErrorCode;

        /// <summary>
        /// Keeps the owning handler for every later call and starts with both error fields at zero.
        /// </summary>
        internal NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_Impl(NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire parent)
        {
            this.parent = parent;
            Init();
        }

        //------- internal access -------------------------------------
        //-------------------------------------------------------------
        internal void Init()
        {
            // Sets both error fields to zero. The constructor calls this, and it can also reset
            // the state between commands.
            m_ucErrorSource = 0;
            m_uiErrorCode = 0;
        }

        /// <summary>
        /// Stages an authentication on the reader and sends it with SendProtocol(0xC1). The staged
        /// fields are the command ID, a zero byte, the byte-reordered application ID, the reader
        /// key index and the card key number. The return code of SendProtocol is passed to the
        /// caller as is. A return of 0 clears the error fields and a return of 0x97 loads them from
        /// the reader.
        /// </summary>
        internal int Authenticate(UInt32 uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo)
        {
            // Reverses the three low bytes of the application ID before it is staged and drops
            // bits 24 to 31. Example: for 0x123456 the three steps give 0x560000, then 0x003400,
            // then 0x000012, so i is 0x563412. Every reader-run method below repeats these three
            // steps.
            UInt32 i = 0;
            i |= (uiApplicationID << 16) & 0x00FF0000;
            i |= (uiApplicationID << 0) & 0x0000FF00;
            i |= (uiApplicationID >> 16) & 0x000000FF;
            parent.iscReader.SetData("03 10 41 00 01 00 00", (byte)NortavioIscCoreIDs.CMD_T_ISO14443_4_MIFARE_DESFIRE_AUTHENTICATE);
            parent.iscReader.SetData("03 10 41 01 01 00 00", (byte)0);
            parent.iscReader.SetData("03 10 41 02 03 00 00", i);
            parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);
            parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);
            int iRetVal = parent.iscReader.SendProtocol((byte)0xC1);
            if (iRetVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRetVal == 0x97)
            {
                // Only return code 0x97 fetches the reader's error source and code. Any other
                // nonzero code leaves the previous error values in place, so a caller has to check
                // the return code before trusting the fields.
                parent.iscReader.GetData("03 10 44 00 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 01 02 00 00", out m_uiErrorCode);
            }
            return iRetVal;
        }

        /// <summary>
        /// Stages a key-settings change for the application and sends it the same way as
        /// Authenticate. The staged fields are the command ID, a zero byte, the reordered
        /// application ID, the reader key index and the new settings byte. The new settings byte is
        /// passed on as given, with no check of its bits.
        /// </summary>
        internal int ChangeKeySettings(UInt32 uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo, byte ucNewKeySettings)
        {
            // Same three-byte reordering as in Authenticate. Example: 0x00A1B2 becomes 0xB2A100.
            UInt32 i = 0;
            i |= (uiApplicationID << 16) & 0x00FF0000;
            i |= (uiApplicationID << 0) & 0x0000FF00;
            i |= (uiApplicationID >> 16) & 0x000000FF;
            parent.iscReader.SetData("03 10 41 00 01 00 00", (byte)NortavioIscCoreIDs.CMD_T_ISO14443_4_MIFARE_DESFIRE_CHANGE_KEY_SETTINGS);
            parent.iscReader.SetData("03 10 41 01 01 00 00", (byte)0);
            parent.iscReader.SetData("03 10 41 02 03 00 00", i);
            parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);
            parent.iscReader.SetData("03 10 42 02 01 00 00", ucNewKeySettings);

            int iRetVal = parent.iscReader.SendProtocol((byte)0xC1);
            if (iRetVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRetVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 00 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 01 02 00 00", out m_uiErrorCode);
            }
            return iRetVal;
        }

        /// <summary>
        /// Sends the one-byte GetKeySettings card command through parent.Apdu. The response array
        /// and the return code come straight from Apdu, and the error fields are not touched.
        /// </summary>
        internal int GetKeySettings(out byte[] pucResponseData)
        {
            UInt32 uiTemp = 0;
            byte[] pucRequestData = new Byte[1];
            pucRequestData[uiTemp++] = (byte)NortavioIscMifareDESFireCommands.CMD_GetKeySettings;
            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Checks the two key strings, then stages a key change on the reader and sends it with
        /// SendProtocol(0xC1). The staged fields include the old and new keys, the number of the
        /// key to change and a new key version. If the lengths differ, or either length is not 16,
        /// 32 or 48 characters, it throws NortavioException with code -107 before anything is
        /// staged.
        /// </summary>
        internal int ChangeKey(UInt32 uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo,
            byte ucKeyNoToBeChanged, byte ucAESNewKeyVersion, string sOldKey, string sNewKey)
        {
            // A null key string throws NullReferenceException here, because Length is read without
            // a null check.
            if (sOldKey.Length != sNewKey.Length)
                throw new NortavioException("Reader object is null!", -107);
            if (sOldKey.Length != 16 && sOldKey.Length != 32 && sOldKey.Length != 48)
                throw new NortavioException("Reader object is null!", -107);
            if (sNewKey.Length != 16 && sNewKey.Length != 32 && sNewKey.Length != 48)
                throw new NortavioException("Reader object is null!", -107);

            UInt32 i = 0;
            i |= (uiApplicationID << 16) & 0x00FF0000;
            i |= (uiApplicationID << 0) & 0x0000FF00;
            i |= (uiApplicationID >> 16) & 0x000000FF;
            parent.iscReader.SetData("03 10 41 00 01 00 00", (byte)NortavioIscCoreIDs.CMD_T_ISO14443_4_MIFARE_DESFIRE_CHANGE_KEY);
            parent.iscReader.SetData("03 10 41 01 01 00 00", (byte)0);
            parent.iscReader.SetData("03 10 41 02 03 00 00", i);
            parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);
            parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);
            parent.iscReader.SetData("03 10 42 03 01 00 00", ucKeyNoToBeChanged);
            // The key length sent is half the string length, two characters per byte, so 16, 32
            // and 48 characters give 8, 16 and 24. Example: a 32-character new key stages 0x10.
            parent.iscReader.SetData("03 10 42 05 01 00 00", (byte)(sNewKey.Length >> 1));
            parent.iscReader.SetData("03 10 42 06 24 00 00", sOldKey);
            parent.iscReader.SetData("03 10 43 00 24 00 00", sNewKey);
            // The key version is staged after both keys and is written for every key length. The
            // code does not look at the key type.
            parent.iscReader.SetData("03 10 42 04 01 00 00", ucAESNewKeyVersion);

            int iRetVal = parent.iscReader.SendProtocol((byte)0xC1);
            if (iRetVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRetVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 00 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 01 02 00 00", out m_uiErrorCode);
            }
            return iRetVal;
        }

        /// <summary>
        /// Sends a two-byte card command, the GetKeyVersion code followed by the card key number,
        /// through parent.Apdu. The response is returned unchanged.
        /// </summary>
        internal int GetKeyVersion(byte ucDESFireKeyNo, out byte[] pucResponseData)
        {
            UInt32 uiTemp = 0;
            byte[] pucRequestData = new Byte[2];
            pucRequestData[uiTemp++] = (byte)NortavioIscMifareDESFireCommands.CMD_GetKeyVersion;
            pucRequestData[uiTemp++] = ucDESFireKeyNo;
            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Builds a CreateApplication card command and sends it through parent.Apdu. It holds the
        /// command code, the application ID least significant byte first, both key-setting bytes,
        /// an optional two-byte ISO file ID and optional name bytes.
        /// </summary>
        internal int CreateApplication(UInt32 uiApplicationID, byte ucKeySetting1, byte ucKeySetting2, UInt32 uiISOFileID, string sDFName, out byte[] pucResponseData)
        {
            int iRetVal = 0;
            // Two string characters make one name byte. A null name adds nothing, and a
            // 6-character name adds 3 bytes.
            int iDFNameLen = 0;
            pucResponseData = null;
            if (sDFName != null)
                iDFNameLen = sDFName.Length / 2;

            byte[] pucRequestData = null;
            // Bit 0x20 of the second key-setting byte decides whether the two ISO file ID bytes
            // are included. The array size here and the write below test the same bit, so they
            // stay in step. Example: ucKeySetting2 = 0x21 with a 4-character name gives 8 + 2 = 10
            // bytes.
            if ((ucKeySetting2 & 0x20) == 0)
                pucRequestData = new Byte[6 + iDFNameLen];
            else
                pucRequestData = new Byte[8 + iDFNameLen];

            // iRetVal serves as the running write index while the request is built, not as a
            // status. It ends at 6 or 8, the offset where the name bytes start.
            pucRequestData[iRetVal++] = (byte)NortavioIscMifareDESFireCommands.CMD_CreateApplication;
            // Application ID bytes go least significant first: 0x123456 is written as 0x56, 0x34,
            // 0x12. Bits above 23 are dropped.
            pucRequestData[iRetVal++] = (byte)((uiApplicationID & 0x000000ff) >> 0);
            pucRequestData[iRetVal++] = (byte)((uiApplicationID & 0x0000ff00) >> 8);
            pucRequestData[iRetVal++] = (byte)((uiApplicationID & 0x00ff0000) >> 16);
            pucRequestData[iRetVal++] = ucKeySetting1;
            pucRequestData[iRetVal++] = ucKeySetting2;
            if ((ucKeySetting2 & 0x20) == 0x20)
            {
                pucRequestData[iRetVal++] = (byte)((uiISOFileID & 0x000000ff) >> 0);
                pucRequestData[iRetVal++] = (byte)((uiISOFileID & 0x0000ff00) >> 8);
            }
            // An empty name string skips the copy, and the request then has no name bytes because
            // the name added 0 to its length.
            if (sDFName != null && sDFName.Length > 0)
            {
                byte[] bArrayTemp = new byte[iDFNameLen];
                // GetByteArray fills the temporary array from the string, which has to hold
                // base-16 digit pairs. Convert.ToByte throws FormatException on any other
                // characters.
                GetByteArray(sDFName, ref bArrayTemp);
                Array.Copy(bArrayTemp, 0, pucRequestData, iRetVal, iDFNameLen);
            }
            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Sends a four-byte card command through parent.Apdu: the DeleteApplication code and the
        /// application ID, low byte first. The top byte of uiApplicationID is ignored.
        /// </summary>
        internal int DeleteApplication(UInt32 uiApplicationID, out byte[] pucResponseData)
        {
            UInt32 uiTemp = 0;
            pucResponseData = null;
            byte[] pucRequestData = new byte[4];
            pucRequestData[uiTemp++] = (byte)NortavioIscMifareDESFireCommands.CMD_DeleteApplication;
            pucRequestData[uiTemp++] = (byte)((uiApplicationID & 0x000000ff) >> 0);
            pucRequestData[uiTemp++] = (byte)((uiApplicationID & 0x0000ff00) >> 8);
            pucRequestData[uiTemp++] = (byte)((uiApplicationID & 0x00ff0000) >> 16);
            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Runs through ExeApduResponseLoop, so a list spread over several card frames comes back
        /// as one array. Its first byte is the last frame's status byte and the rest is the joined
        /// payload.
        /// </summary>
        internal int GetApplicationIDs(out byte[] pucResponseData)
        {
            pucResponseData = null;
            return ExeApduResponseLoop((byte)NortavioIscMifareDESFireCommands.CMD_GetApplicationIDs, out pucResponseData);
        }

        /// <summary>
        /// Sends the single-byte GetFreeMemory card command. The response is whatever Apdu returns;
        /// the size is not parsed here.
        /// </summary>
        internal int FreeMemory(out byte[] pucResponseData)
        {
            pucResponseData = null;
            byte[] pucRequestData = new Byte[1];
            pucRequestData[0] = (byte)NortavioIscMifareDESFireCommands.CMD_GetFreeMemory;
            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Like GetApplicationIDs, collects every continuation frame through ExeApduResponseLoop
        /// before returning.
        /// </summary>
        internal int GetDFNames(out byte[] pucResponseData)
        {
            pucResponseData = null;
            return ExeApduResponseLoop((byte)NortavioIscMifareDESFireCommands.CMD_GetDFNames, out pucResponseData);
        }

        /// <summary>
        /// Selects an application by sending its code and the ID low byte first, for example
        /// 0x000001 as 0x01, 0x00, 0x00. The ID is written byte by byte here rather than through
        /// the three-byte reordering the reader-run methods use, and no reader key is involved.
        /// </summary>
        internal int SelectApplication(UInt32 uiApplicationID, out byte[] pucResponseData)
        {
            pucResponseData = null;
            byte[] pucRequestData = new Byte[4];
            pucRequestData[0] = (byte)NortavioIscMifareDESFireCommands.CMD_SelectApplication;
            pucRequestData[1] = (byte)((uiApplicationID & 0x000000ff) >> 0);
            pucRequestData[2] = (byte)((uiApplicationID & 0x0000ff00) >> 8);
            pucRequestData[3] = (byte)((uiApplicationID & 0x00ff0000) >> 16);
            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Sends the single-byte FormatPICC card command through parent.Apdu. No confirmation or
        /// check happens here, so the call goes straight to the card.
        /// </summary>
        internal int FormatPICC(out byte[] pucResponseData)
        {
            pucResponseData = null;
            byte[] pucRequestData = new Byte[1];
            pucRequestData[0] = (byte)NortavioIscMifareDESFireCommands.CMD_FormatPICC;
            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Runs through ExeApduResponseLoop because the reply may span more than one frame. Each
        /// frame's leading status byte is dropped from the joined data, and only the last one is
        /// kept at index 0.
        /// </summary>
        internal int GetVersion(out byte[] pucResponseData)
        {
            pucResponseData = null;
            return ExeApduResponseLoop((byte)NortavioIscMifareDESFireCommands.CMD_GetVersion, out pucResponseData);
        }

        /// <summary>
        /// Sends the one-byte GetCardUID command. The returned bytes are not decoded here.
        /// </summary>
        internal int GetCardUID(out byte[] pucResponseData)
        {
            pucResponseData = null;
            byte[] pucRequestData = new Byte[1];
            pucRequestData[0] = (byte)NortavioIscMifareDESFireCommands.CMD_GetCardUID;
            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// A null request throws. A request longer than 0x7FF bytes returns -105 without sending
        /// anything.
        /// </summary>
        internal int SetConfiguration(byte[] pucRequestData, out byte[] pucResponseData)
        {
            if (pucRequestData == null)
                throw new NortavioException("RequestData object is null!", -121);

            pucResponseData = null;

            if (pucRequestData.Length > 0x7ff)
                return -105;

            // The request grows by one byte: 0x5C goes first and the caller's bytes follow.
            // Example: a 3-byte input becomes 4 bytes, with the input at indices 1 to 3.
            byte[] pucRequestDataT = new byte[pucRequestData.Length + 1];
            byte[] pucResponseDataT = new byte[2048];
            pucRequestDataT[0] = 0x5C;
            if (pucRequestData != null)
                Array.Copy(pucRequestData, 0, pucRequestDataT, 1, pucRequestData.Length);
            return parent.Apdu(pucRequestDataT, out pucResponseData);
        }

        /// <summary>
        /// Stages a file-settings change on the reader and sends it with SendProtocol(0xC1). The
        /// staged fields are the usual header fields plus the file number, the new communication
        /// setting and two packed access-right bytes. The error fields are updated as in
        /// Authenticate.
        /// </summary>
        internal int ChangeFileSettings(UInt32 uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo,
            byte ucFileNo, byte ucNewFileCommSettings,
            byte ucNewFileReadWriteAccessRights, byte ucNewFileChangeAccessRights, byte ucNewFileReadAccessRights, byte ucNewFileWriteAccessRights)
        {
            UInt32 i = 0;
            i |= (uiApplicationID << 16) & 0x00FF0000;
            i |= (uiApplicationID << 0) & 0x0000FF00;
            i |= (uiApplicationID >> 16) & 0x000000FF;
            byte[] uc = new byte[2];
            // Each access right keeps only its low four bits and shares a byte with another:
            // read-write and change go in the first byte, read and write in the second. Example:
            // read-write 0x3, change 0x0, read 0xE and write 0x1 give 0x30 and 0xE1. A value of
            // 0x13 would be cut to 0x3.
            uc[0] = (byte)(((ucNewFileReadWriteAccessRights & 0x0F) << 4) + (ucNewFileChangeAccessRights & 0x0F));
            uc[1] = (byte)(((ucNewFileReadAccessRights & 0x0F) << 4) + (ucNewFileWriteAccessRights & 0x0F));
            parent.iscReader.SetData("03 10 41 00 01 00 00", (byte)NortavioIscCoreIDs.CMD_T_ISO14443_4_MIFARE_DESFIRE_CHANGE_FILE_SETTINGS);
            parent.iscReader.SetData("03 10 41 01 01 00 00", (byte)0);
            parent.iscReader.SetData("03 10 41 02 03 00 00", i);
            parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);
            parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucNewFileCommSettings);
            // The two packed access bytes are staged together as one two-byte array.
            parent.iscReader.SetData("03 10 42 00 02 00 00", uc);

            int iRetVal = parent.iscReader.SendProtocol((byte)0xC1);
            if (iRetVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRetVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 00 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 01 02 00 00", out m_uiErrorCode);
            }
            return iRetVal;
        }

        /// <summary>
        /// Sends the single-byte GetFileIDs command through parent.Apdu. Unlike the listing
        /// methods, it sends once and does not ask for continuation frames itself.
        /// </summary>
        internal int GetFileIDs(out byte[] pucResponseData)
        {
            pucResponseData = null;
            byte[] pucRequestData = new Byte[1];
            pucRequestData[0] = (byte)NortavioIscMifareDESFireCommands.CMD_GetFileIDs;
            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Sends a two-byte command through parent.Apdu: the GetFileSettings code and the file
        /// number.
        /// </summary>
        internal int GetFileSettings(byte ucFileNo, out byte[] pucResponseData)
        {
            pucResponseData = null;
            byte[] pucRequestData = new Byte[2];
            pucRequestData[0] = (byte)NortavioIscMifareDESFireCommands.CMD_GetFileSettings;
            pucRequestData[1] = ucFileNo;
            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Builds a standard data file creation command of 8 bytes, or 10 with an ISO file ID. It
        /// holds the code, the file number, the optional ISO file ID, the communication setting,
        /// two packed access bytes and a three-byte size.
        /// </summary>
        internal int CreateStdDataFile(byte ucFileNo, bool bWithISOFileID, UInt32 uiISOFileID, byte ucFileCommSettings,
            byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights, byte ucFileReadAccessRights, byte ucFileWriteAccessRights,
            UInt32 uiFileSize, out byte[] pucResponseData)
        {
            UInt32 uiTemp = 0;
            pucResponseData = null;
            byte[] pucRequestData = null;
            // bWithISOFileID sets both the array size here and whether the two ID bytes are
            // written below. When it is false, uiISOFileID is ignored.
            if (bWithISOFileID == true)
                pucRequestData = new byte[10];
            else
                pucRequestData = new byte[8];

            pucRequestData[uiTemp++] = (byte)NortavioIscMifareDESFireCommands.CMD_CreateStdDataFile;
            pucRequestData[uiTemp++] = ucFileNo;
            if (bWithISOFileID == true)
            {
                pucRequestData[uiTemp++] = (byte)((uiISOFileID & 0x000000ff) >> 0);
                pucRequestData[uiTemp++] = (byte)((uiISOFileID & 0x0000ff00) >> 8);
            }
            pucRequestData[uiTemp++] = ucFileCommSettings;
            // Access rights are packed as in ChangeFileSettings, with the first right of each pair
            // in the high nibble.
            pucRequestData[uiTemp++] = (byte)(((ucFileReadWriteAccessRights & 0x0F) << 4) + (ucFileChangeAccessRights & 0x0F));
            pucRequestData[uiTemp++] = (byte)(((ucFileReadAccessRights & 0x0F) << 4) + (ucFileWriteAccessRights & 0x0F));
            // The size is written in three bytes, low first: 256 (0x100) becomes 0x00, 0x01, 0x00.
            // Any size of 0x1000000 or more loses its top bits.
            pucRequestData[uiTemp++] = (byte)((uiFileSize & 0x000000ff) >> 0);
            pucRequestData[uiTemp++] = (byte)((uiFileSize & 0x0000ff00) >> 8);
            pucRequestData[uiTemp++] = (byte)((uiFileSize & 0x00ff0000) >> 16);

            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Uses the same byte layout as CreateStdDataFile; only the command code in the first byte
        /// differs.
        /// </summary>
        internal int CreateBackupDataFile(byte ucFileNo, bool bWithISOFileID, UInt32 uiISOFileID, byte ucFileCommSettings,
            byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights, byte ucFileReadAccessRights, byte ucFileWriteAccessRights,
            UInt32 uiFileSize, out byte[] pucResponseData)
        {
            UInt32 uiTemp = 0;
            pucResponseData = null;
            byte[] pucRequestData = null;
            if (bWithISOFileID == true)
                pucRequestData = new byte[10];
            else
                pucRequestData = new byte[8];

            pucRequestData[uiTemp++] = (byte)NortavioIscMifareDESFireCommands.CMD_CreateBackupDataFile;
            pucRequestData[uiTemp++] = ucFileNo;
            if (bWithISOFileID == true)
            {
                pucRequestData[uiTemp++] = (byte)((uiISOFileID & 0x000000ff) >> 0);
                pucRequestData[uiTemp++] = (byte)((uiISOFileID & 0x0000ff00) >> 8);
            }
            pucRequestData[uiTemp++] = ucFileCommSettings;
            pucRequestData[uiTemp++] = (byte)(((ucFileReadWriteAccessRights & 0x0F) << 4) + (ucFileChangeAccessRights & 0x0F));
            pucRequestData[uiTemp++] = (byte)(((ucFileReadAccessRights & 0x0F) << 4) + (ucFileWriteAccessRights & 0x0F));
            pucRequestData[uiTemp++] = (byte)((uiFileSize & 0x000000ff) >> 0);
            pucRequestData[uiTemp++] = (byte)((uiFileSize & 0x0000ff00) >> 8);
            pucRequestData[uiTemp++] = (byte)((uiFileSize & 0x00ff0000) >> 16);

            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Builds an 18-byte command. It holds the code, the file number, the communication setting
        /// and two packed access bytes. Next come the lower limit, upper limit and initial value,
        /// four bytes each, low byte first, with the limited-credit byte last.
        /// </summary>
        internal int CreateValueFile(byte ucFileNo, byte ucFileCommSettings,
            byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights, byte ucFileReadAccessRights, byte ucFileWriteAccessRights,
            UInt32 uiLowerLimit, UInt32 uiUpperLimit, UInt32 uiValue, byte ucLimitedCreditEnabled, out byte[] pucResponseData)
        {
            UInt32 uiTemp = 0;
            pucResponseData = null;
            byte[] pucRequestData = new byte[18];
            pucRequestData[uiTemp++] = (byte)NortavioIscMifareDESFireCommands.CMD_CreateValueFile;
            pucRequestData[uiTemp++] = ucFileNo;
            pucRequestData[uiTemp++] = ucFileCommSettings;
            pucRequestData[uiTemp++] = (byte)(((ucFileReadWriteAccessRights & 0x0F) << 4) + (ucFileChangeAccessRights & 0x0F));
            pucRequestData[uiTemp++] = (byte)(((ucFileReadAccessRights & 0x0F) << 4) + (ucFileWriteAccessRights & 0x0F));
            // Limits and value use all 32 bits, unlike the three-byte sizes of the data and record
            // files. Example: a lower limit of 1000 (0x3E8) is written 0xE8, 0x03, 0x00, 0x00.
            pucRequestData[uiTemp++] = (byte)((uiLowerLimit & 0x000000ff) >> 0);
            pucRequestData[uiTemp++] = (byte)((uiLowerLimit & 0x0000ff00) >> 8);
            pucRequestData[uiTemp++] = (byte)((uiLowerLimit & 0x00ff0000) >> 16);
            pucRequestData[uiTemp++] = (byte)((uiLowerLimit & 0xff000000) >> 24);
            pucRequestData[uiTemp++] = (byte)((uiUpperLimit & 0x000000ff) >> 0);
            pucRequestData[uiTemp++] = (byte)((uiUpperLimit & 0x0000ff00) >> 8);
            pucRequestData[uiTemp++] = (byte)((uiUpperLimit & 0x00ff0000) >> 16);
            pucRequestData[uiTemp++] = (byte)((uiUpperLimit & 0xff000000) >> 24);
            pucRequestData[uiTemp++] = (byte)((uiValue & 0x000000ff) >> 0);
            pucRequestData[uiTemp++] = (byte)((uiValue & 0x0000ff00) >> 8);
            pucRequestData[uiTemp++] = (byte)((uiValue & 0x00ff0000) >> 16);
            pucRequestData[uiTemp++] = (byte)((uiValue & 0xff000000) >> 24);
            // The limited-credit byte is passed through as given. It is not checked against the
            // limits or the value here.
            pucRequestData[uiTemp++] = ucLimitedCreditEnabled;

            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Builds a record file creation command of 11 bytes, or 13 with an ISO file ID. It holds
        /// the code, the file number, the optional ISO file ID, the communication setting, the
        /// packed access bytes, a three-byte record size and a three-byte maximum record count.
        /// </summary>
        internal int CreateLinearRecordFile(byte ucFileNo, bool bWithISOFileID, UInt32 uiISOFileID, byte ucFileCommSettings,
            byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights, byte ucFileReadAccessRights, byte ucFileWriteAccessRights,
            UInt32 uiRecordSize, UInt32 uiMaxNoOfRecords, out byte[] pucResponseData)
        {
            UInt32 uiTemp = 0;
            pucResponseData = null;
            byte[] pucRequestData = null;
            if (bWithISOFileID == true)
                pucRequestData = new byte[13];
            else
                pucRequestData = new byte[11];

            pucRequestData[uiTemp++] = (byte)NortavioIscMifareDESFireCommands.CMD_CreateLinearRecordFile;
            pucRequestData[uiTemp++] = ucFileNo;
            if (bWithISOFileID == true)
            {
                pucRequestData[uiTemp++] = (byte)((uiISOFileID & 0x000000ff) >> 0);
                pucRequestData[uiTemp++] = (byte)((uiISOFileID & 0x0000ff00) >> 8);
            }
            pucRequestData[uiTemp++] = ucFileCommSettings;
            pucRequestData[uiTemp++] = (byte)(((ucFileReadWriteAccessRights & 0x0F) << 4) + (ucFileChangeAccessRights & 0x0F));
            pucRequestData[uiTemp++] = (byte)(((ucFileReadAccessRights & 0x0F) << 4) + (ucFileWriteAccessRights & 0x0F));
            pucRequestData[uiTemp++] = (byte)((uiRecordSize & 0x000000ff) >> 0);
            pucRequestData[uiTemp++] = (byte)((uiRecordSize & 0x0000ff00) >> 8);
            pucRequestData[uiTemp++] = (byte)((uiRecordSize & 0x00ff0000) >> 16);
            // The maximum record count follows the record size, also as three bytes low first.
            // Example: 100 records are written 0x64, 0x00, 0x00.
            pucRequestData[uiTemp++] = (byte)((uiMaxNoOfRecords & 0x000000ff) >> 0);
            pucRequestData[uiTemp++] = (byte)((uiMaxNoOfRecords & 0x0000ff00) >> 8);
            pucRequestData[uiTemp++] = (byte)((uiMaxNoOfRecords & 0x00ff0000) >> 16);

            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Uses the same 11- or 13-byte layout as CreateLinearRecordFile; only the command code
        /// differs.
        /// </summary>
        internal int CreateCyclicRecordFile(byte ucFileNo, bool bWithISOFileID, UInt32 uiISOFileID, byte ucFileCommSettings,
            byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights, byte ucFileReadAccessRights, byte ucFileWriteAccessRights,
            UInt32 uiRecordSize, UInt32 uiMaxNoOfRecords, out byte[] pucResponseData)
        {
            UInt32 uiTemp = 0;
            pucResponseData = null;
            byte[] pucRequestData = null;
            if (bWithISOFileID == true)
                pucRequestData = new byte[13];
            else
                pucRequestData = new byte[11];

            pucRequestData[uiTemp++] = (byte)NortavioIscMifareDESFireCommands.CMD_CreateCyclicRecordFile;
            pucRequestData[uiTemp++] = ucFileNo;
            if (bWithISOFileID == true)
            {
                pucRequestData[uiTemp++] = (byte)((uiISOFileID & 0x000000ff) >> 0);
                pucRequestData[uiTemp++] = (byte)((uiISOFileID & 0x0000ff00) >> 8);
            }
            pucRequestData[uiTemp++] = ucFileCommSettings;
            pucRequestData[uiTemp++] = (byte)(((ucFileReadWriteAccessRights & 0x0F) << 4) + (ucFileChangeAccessRights & 0x0F));
            pucRequestData[uiTemp++] = (byte)(((ucFileReadAccessRights & 0x0F) << 4) + (ucFileWriteAccessRights & 0x0F));
            pucRequestData[uiTemp++] = (byte)((uiRecordSize & 0x000000ff) >> 0);
            pucRequestData[uiTemp++] = (byte)((uiRecordSize & 0x0000ff00) >> 8);
            pucRequestData[uiTemp++] = (byte)((uiRecordSize & 0x00ff0000) >> 16);
            pucRequestData[uiTemp++] = (byte)((uiMaxNoOfRecords & 0x000000ff) >> 0);
            pucRequestData[uiTemp++] = (byte)((uiMaxNoOfRecords & 0x0000ff00) >> 8);
            pucRequestData[uiTemp++] = (byte)((uiMaxNoOfRecords & 0x00ff0000) >> 16);

            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Sends a two-byte command through parent.Apdu: the DeleteFile code and the file number.
        /// </summary>
        internal int DeleteFile(byte ucFileNo, out byte[] pucResponseData)
        {
            pucResponseData = null;
            byte[] pucRequestData = new Byte[2];
            pucRequestData[0] = (byte)NortavioIscMifareDESFireCommands.CMD_DeleteFile;
            pucRequestData[1] = ucFileNo;
            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Runs through ExeApduResponseLoop like GetApplicationIDs, joining every continuation
        /// frame into one response.
        /// </summary>
        internal int GetISOFileIDs(out byte[] pucResponseData)
        {
            pucResponseData = null;
            return ExeApduResponseLoop((byte)NortavioIscMifareDESFireCommands.CMD_GetISOFileIDs, out pucResponseData);
        }

        /// <summary>
        /// Stages a standard-file read on the reader and sends it. The staged fields are the header
        /// fields, the file number, the communication setting, the offset and the length. On
        /// success the data is taken from the table item. On failure pucFileData stays null and
        /// only the error fields may change.
        /// </summary>
        internal int ReadStandardData(UInt32 uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo,
            byte ucFileNo, byte ucFileCommSettings, UInt32 uiFileOffset, UInt32 uiFileLen, out byte[] pucFileData)
        {
            pucFileData = null;
            UInt32 i = 0;
            i |= (uiApplicationID << 16) & 0x00FF0000;
            i |= (uiApplicationID << 0) & 0x0000FF00;
            i |= (uiApplicationID >> 16) & 0x000000FF;
            parent.iscReader.SetData("03 10 41 00 01 00 00", (byte)NortavioIscCoreIDs.CMD_T_ISO14443_4_MIFARE_DESFIRE_READ_STANDARD_DATA);
            parent.iscReader.SetData("03 10 41 01 01 00 00", (byte)0);
            parent.iscReader.SetData("03 10 41 02 03 00 00", i);
            parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);
            parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);
            parent.iscReader.SetData("03 10 41 09 03 00 00", uiFileOffset);
            parent.iscReader.SetData("03 10 41 12 03 00 00", uiFileLen);
            int iRetVal = parent.iscReader.SendProtocol((byte)0xC1);
            if (iRetVal == 0)
            {
                pucFileData = new Byte[uiFileLen];
                // Reads uiFileLen bytes from the table item's data at offset uiFileOffset, the
                // same offset that was staged for the file. ReadRecords, by contrast, always reads
                // from offset 0.
                parent.iscReader.GetTableDataAddressed
                    ((int)parent.tabItem.tabIndex, 2, 0x04000001L,
                    (int)uiFileOffset, (int)uiFileLen, out pucFileData);
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRetVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 00 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 01 02 00 00", out m_uiErrorCode);
            }
            return iRetVal;
        }

        /// <summary>
        /// Checks that the write fits the table item's transmit buffer, stages the same fields as
        /// ReadStandardData, places the caller's data in the table at uiFileOffset, then sends. If
        /// offset plus length exceeds txPubData.Length, it returns -104 without staging anything.
        /// </summary>
        internal int WriteStandardData(UInt32 uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo,
            byte ucFileNo, byte ucFileCommSettings, UInt32 uiFileOffset, UInt32 uiFileLen, byte[] pucFileData)
        {
            // Example: with a 1024-byte txPubData, offset 1000 and length 30 give 1030, so -104 is
            // returned. Offset 1000 and length 24 end exactly at 1024 and pass.
            if ((uiFileOffset + uiFileLen) > parent.tabItem.txPubData.Length)
                return -104;

            UInt32 i = 0;
            i |= (uiApplicationID << 16) & 0x00FF0000;
            i |= (uiApplicationID << 0) & 0x0000FF00;
            i |= (uiApplicationID >> 16) & 0x000000FF;
            parent.iscReader.SetData("03 10 41 00 01 00 00", (byte)NortavioIscCoreIDs.CMD_T_ISO14443_4_MIFARE_DESFIRE_WRITE_STANDARD_DATA);
            parent.iscReader.SetData("03 10 41 01 01 00 00", (byte)0);
            parent.iscReader.SetData("03 10 41 02 03 00 00", i);
            parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);
            parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);
            parent.iscReader.SetData("03 10 41 09 03 00 00", uiFileOffset);
            parent.iscReader.SetData("03 10 41 12 03 00 00", uiFileLen);
            // The data is placed in the table before SendProtocol, which follows right after. The
            // write uses table address 0x04000002L, while the read paths use 0x04000001L.
            parent.iscReader.SetTableDataAddressed((int)parent.tabItem.tabIndex, 2, 0x04000002L,
                (int)uiFileOffset, (int)uiFileLen, pucFileData);
            int iRetVal = parent.iscReader.SendProtocol((byte)0xC1);
            if (iRetVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRetVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 00 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 01 02 00 00", out m_uiErrorCode);
            }
            return iRetVal;
        }

        /// <summary>
        /// Stages a value-file read and sends it. On success it reads the value from table data at
        /// 0x04000005L, returns it through uiValue and also stores it in tabItem.DESFire_Value. On
        /// any failure uiValue stays 0 and DESFire_Value keeps its old value.
        /// </summary>
        internal int GetValue(UInt32 uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo,
            byte ucFileNo, byte ucFileCommSettings, out UInt32 uiValue)
        {
            uiValue = 0;
            UInt32 i = 0;
            i |= (uiApplicationID << 16) & 0x00FF0000;
            i |= (uiApplicationID << 0) & 0x0000FF00;
            i |= (uiApplicationID >> 16) & 0x000000FF;
            parent.iscReader.SetData("03 10 41 00 01 00 00", (byte)NortavioIscCoreIDs.CMD_T_ISO14443_4_MIFARE_DESFIRE_GET_VALUE);
            parent.iscReader.SetData("03 10 41 01 01 00 00", (byte)0);
            parent.iscReader.SetData("03 10 41 02 03 00 00", i);
            parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);
            parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);
            int iRetVal = parent.iscReader.SendProtocol((byte)0xC1);
            if (iRetVal == 0)
            {
                parent.iscReader.GetTableData((int)parent.tabItem.tabIndex, 2,
                    0x04000005L, out uiValue);
                parent.tabItem.DESFire_Value = uiValue;
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRetVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 00 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 01 02 00 00", out m_uiErrorCode);
            }
            return iRetVal;
        }

        /// <summary>
        /// Stages a credit on a value file and sends it, then updates the error fields like the
        /// other reader-run methods. The staged fields are the header fields, the file number, the
        /// communication setting and the 32-bit amount. The amount is not checked here.
        /// </summary>
        internal int Credit(UInt32 uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo,
            byte ucFileNo, byte ucFileCommSettings, UInt32 uiCreditValue)
        {
            UInt32 i = 0;
            i |= (uiApplicationID << 16) & 0x00FF0000;
            i |= (uiApplicationID << 0) & 0x0000FF00;
            i |= (uiApplicationID >> 16) & 0x000000FF;
            parent.iscReader.SetData("03 10 41 00 01 00 00", (byte)NortavioIscCoreIDs.CMD_T_ISO14443_4_MIFARE_DESFIRE_CREDIT);
            parent.iscReader.SetData("03 10 41 01 01 00 00", (byte)0);
            parent.iscReader.SetData("03 10 41 02 03 00 00", i);
            parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);
            parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);
            parent.iscReader.SetData("03 10 41 24 04 00 00", uiCreditValue);

            int iRetVal = parent.iscReader.SendProtocol((byte)0xC1);
            if (iRetVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRetVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 00 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 01 02 00 00", out m_uiErrorCode);
            }
            return iRetVal;
        }

        /// <summary>
        /// Stages the same fields as Credit with the debit command ID. The amount goes to the same
        /// field, so the two methods differ only in the command byte.
        /// </summary>
        internal int Debit(UInt32 uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo,
            byte ucFileNo, byte ucFileCommSettings, UInt32 uiDebitValue)
        {
            UInt32 i = 0;
            i |= (uiApplicationID << 16) & 0x00FF0000;
            i |= (uiApplicationID << 0) & 0x0000FF00;
            i |= (uiApplicationID >> 16) & 0x000000FF;
            parent.iscReader.SetData("03 10 41 00 01 00 00", (byte)NortavioIscCoreIDs.CMD_T_ISO14443_4_MIFARE_DESFIRE_DEBIT);
            parent.iscReader.SetData("03 10 41 01 01 00 00", (byte)0);
            parent.iscReader.SetData("03 10 41 02 03 00 00", i);
            parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);
            parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);
            parent.iscReader.SetData("03 10 41 24 04 00 00", uiDebitValue);

            int iRetVal = parent.iscReader.SendProtocol((byte)0xC1);
            if (iRetVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRetVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 00 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 01 02 00 00", out m_uiErrorCode);
            }
            return iRetVal;
        }

        /// <summary>
        /// Uses the same field layout as Credit and Debit, sent with the limited-credit command ID.
        /// </summary>
        internal int LimitedCredit(UInt32 uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo,
            byte ucFileNo, byte ucFileCommSettings, UInt32 uiCreditValue)
        {
            UInt32 i = 0;
            i |= (uiApplicationID << 16) & 0x00FF0000;
            i |= (uiApplicationID << 0) & 0x0000FF00;
            i |= (uiApplicationID >> 16) & 0x000000FF;
            parent.iscReader.SetData("03 10 41 00 01 00 00", (byte)NortavioIscCoreIDs.CMD_T_ISO14443_4_MIFARE_DESFIRE_LIMITED_CREDIT);
            parent.iscReader.SetData("03 10 41 01 01 00 00", (byte)0);
            parent.iscReader.SetData("03 10 41 02 03 00 00", i);
            parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);
            parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);
            parent.iscReader.SetData("03 10 41 24 04 00 00", uiCreditValue);

            int iRetVal = parent.iscReader.SendProtocol((byte)0xC1);
            if (iRetVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRetVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 00 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 01 02 00 00", out m_uiErrorCode);
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes one record through the reader. It runs the same bounds check against txPubData as
        /// WriteStandardData, returning -104 when offset plus length is too large. It stages the
        /// same fields with the record length in place of the file length, places the data in the
        /// table at uiFileOffset, then calls SendProtocol.
        /// </summary>
        internal int WriteRecord(UInt32 uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo,
            byte ucFileNo, byte ucFileCommSettings, UInt32 uiFileOffset, UInt32 uiRecordLen, byte[] pucRecordData)
        {
            if ((uiFileOffset + uiRecordLen) > parent.tabItem.txPubData.Length)
                return -104;

            UInt32 i = 0;
            i |= (uiApplicationID << 16) & 0x00FF0000;
            i |= (uiApplicationID << 0) & 0x0000FF00;
            i |= (uiApplicationID >> 16) & 0x000000FF;
            parent.iscReader.SetData("03 10 41 00 01 00 00", (byte)NortavioIscCoreIDs.CMD_T_ISO14443_4_MIFARE_DESFIRE_WRITE_RECORD);
            parent.iscReader.SetData("03 10 41 01 01 00 00", (byte)0);
            parent.iscReader.SetData("03 10 41 02 03 00 00", i);
            parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);
            parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);
            parent.iscReader.SetData("03 10 41 09 03 00 00", uiFileOffset);
            parent.iscReader.SetData("03 10 41 12 03 00 00", uiRecordLen);
            parent.iscReader.SetTableDataAddressed((int)parent.tabItem.tabIndex, 2, 0x04000002L,
                (int)uiFileOffset, (int)uiRecordLen, pucRecordData);
            int iRetVal = parent.iscReader.SendProtocol((byte)0xC1);
            if (iRetVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRetVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 00 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 01 02 00 00", out m_uiErrorCode);
            }
            return iRetVal;
        }

        /// <summary>
        /// Stages a record read with record offset, count and size. The total uiNoOfRecords ×
        /// uiRecordSize has to fit the table item's receive buffer. Otherwise it returns -104 with
        /// pucRecordData null and nothing staged.
        /// </summary>
        internal int ReadRecords(UInt32 uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo,
            byte ucFileNo, byte ucFileCommSettings, UInt32 uiRecordOffset, UInt32 uiNoOfRecords, UInt32 uiRecordSize, out byte[] pucRecordData)
        {
            pucRecordData = null;

            // Example: 10 records of 32 bytes need 320 bytes, which passes with a 512-byte
            // rxPubData. 20 records of 32 bytes need 640 bytes and fail.
            if ((uiNoOfRecords * uiRecordSize) > parent.tabItem.rxPubData.Length)
                return -104;

            UInt32 i = 0;
            i |= (uiApplicationID << 16) & 0x00FF0000;
            i |= (uiApplicationID << 0) & 0x0000FF00;
            i |= (uiApplicationID >> 16) & 0x000000FF;
            parent.iscReader.SetData("03 10 41 00 01 00 00", (byte)NortavioIscCoreIDs.CMD_T_ISO14443_4_MIFARE_DESFIRE_READ_RECORDS);
            parent.iscReader.SetData("03 10 41 01 01 00 00", (byte)0);
            parent.iscReader.SetData("03 10 41 02 03 00 00", i);
            parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);
            parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);
            parent.iscReader.SetData("03 10 41 15 03 00 00", uiRecordOffset);
            parent.iscReader.SetData("03 10 41 18 03 00 00", uiNoOfRecords);
            parent.iscReader.SetData("03 10 41 21 03 00 00", uiRecordSize);

            int iRetVal = parent.iscReader.SendProtocol((byte)0xC1);
            if (iRetVal == 0)
            {
                // The product is computed again here. The record data is read as one block of
                // count × size bytes starting at table offset 0, not at uiRecordOffset.
                pucRecordData = new Byte[uiNoOfRecords * uiRecordSize];
                parent.iscReader.GetTableDataAddressed
                    ((int)parent.tabItem.tabIndex, 2, 0x04000001L,
                    0, (int)(uiNoOfRecords * uiRecordSize), out pucRecordData);

                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRetVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 00 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 01 02 00 00", out m_uiErrorCode);
            }
            return iRetVal;
        }

        /// <summary>
        /// Stages a clear on a record file and sends it. The staged fields are the header fields,
        /// the file number and the communication setting. Locally, only the error fields change.
        /// </summary>
        internal int ClearRecordFile(UInt32 uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo,
            byte ucFileNo, byte ucFileCommSettings)
        {
            UInt32 i = 0;
            i |= (uiApplicationID << 16) & 0x00FF0000;
            i |= (uiApplicationID << 0) & 0x0000FF00;
            i |= (uiApplicationID >> 16) & 0x000000FF;
            parent.iscReader.SetData("03 10 41 00 01 00 00", (byte)NortavioIscCoreIDs.CMD_T_ISO14443_4_MIFARE_DESFIRE_CLEAR_RECORD_FILE);
            parent.iscReader.SetData("03 10 41 01 01 00 00", (byte)0);
            parent.iscReader.SetData("03 10 41 02 03 00 00", i);
            parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);
            parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);

            int iRetVal = parent.iscReader.SendProtocol((byte)0xC1);
            if (iRetVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRetVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 00 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 01 02 00 00", out m_uiErrorCode);
            }
            return iRetVal;
        }

        /// <summary>
        /// Sends the single-byte CommitTransaction card command through parent.Apdu. Credit, Debit
        /// and the write methods here do not call it themselves.
        /// </summary>
        internal int CommitTransaction(out byte[] pucResponseData)
        {
            pucResponseData = null;
            byte[] pucRequestData = new Byte[1];
            pucRequestData[0] = (byte)NortavioIscMifareDESFireCommands.CMD_CommitTransaction;
            return parent.Apdu(pucRequestData, out pucResponseData);
        }

        /// <summary>
        /// Sends the single-byte AbortTransaction card command the same way as CommitTransaction.
        /// </summary>
        internal int AbortTransaction(out byte[] pucResponseData)
        {
            pucResponseData = null;
            byte[] pucRequestData = new Byte[1];
            pucRequestData[0] = (byte)NortavioIscMifareDESFireCommands.CMD_AbortTransaction;
            return parent.Apdu(pucRequestData, out pucResponseData);
        }


        //------- private access -------------------------------------
        //------------------------------------------------------------
        private int ExeApduResponseLoop(byte CommandByte, out byte[] pucResponseData)
        {
            // Sends the one-byte command, then keeps fetching frames while a reply starts with
            // 0xAF, by sending 0xAF alone. Each reply is appended without its first byte. The
            // result holds the final reply's first byte at index 0 followed by all joined payload
            // bytes. Any nonzero Apdu result is returned at once, and pucResponseData stays null.
            int iRetVal = 0;
            // Starts at 1 because index 0 is kept for the status byte copied in at the end.
            int iLen = 1;
            byte[] ResponseDataTemp = new byte[2048];
            byte[] ResponseDataFinal = new byte[2048];
            pucResponseData = null;

            byte[] pucRequestData = new Byte[1];
            pucRequestData[0] = CommandByte;
            iRetVal = parent.Apdu(pucRequestData, out ResponseDataTemp);
            if (iRetVal != 0)
                return iRetVal;

            int iStatWordLen = ResponseDataTemp.Length;

            // Example: replies AF 01 02 and then 00 03 give ResponseDataFinal bytes 01 02 03 after
            // index 0, iLen 4, and a result of 00 01 02 03. An empty reply ends the loop.
            while (iStatWordLen > 0 && ResponseDataTemp[0] == 0xAF)
            {
                Array.Copy(ResponseDataTemp, 1, ResponseDataFinal, iLen, (iStatWordLen - 1));
                iLen += (iStatWordLen - 1);

                // The same one-byte request array is reused. After the first send its only byte
                // becomes 0xAF, which asks for the next frame.
                pucRequestData[0] = 0xAF;

                iRetVal = parent.Apdu(pucRequestData, out ResponseDataTemp);
                if (iRetVal != 0)
                    return iRetVal;
                iStatWordLen = ResponseDataTemp.Length;
            }

            // The last frame's payload is appended only if that reply is not empty.
            if (iStatWordLen > 0)
            {
                Array.Copy(ResponseDataTemp, 1, ResponseDataFinal, iLen, (iStatWordLen - 1));
                iLen += (iStatWordLen - 1);
            }

            // Example: with a single reply 00 05 06, iLen becomes 3 and the result is 00 05 06.
            pucResponseData = new byte[iLen];
            pucResponseData[0] = ResponseDataTemp[0];
            Array.Copy(ResponseDataFinal, 1, pucResponseData, 1, iLen - 1);
            return iRetVal;
        }

        private void GetByteArray(string strHexValue, ref byte[] ByteArray)
        {
            // Parses the string two characters at a time as base-16 bytes into ByteArray, starting
            // at index 0. Example: "0A1B" gives 0x0A and 0x1B. The caller sizes ByteArray to half
            // the string length.
            int n = 0;
            for (int i = 0; i < strHexValue.Length; )
            {
                string strTemp = strHexValue.Substring(i, 2);
                ByteArray[n] = Convert.ToByte(strTemp, 16);
                i += 2;
                n++;
            }

            return;
        }
    }
    /// @endcond
}

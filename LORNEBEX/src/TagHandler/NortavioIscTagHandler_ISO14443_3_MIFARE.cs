using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents the ISO 14443-3 MIFARE Classic
    /// handler for 
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_3_MIFARE_Classic:
        NortavioIscTagHandler_ISO14443_3
    {
        /// <summary>
        /// Handler type 43 identifies this tag family.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_3_MIFARE_Classic(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 43, tabItem)
        {
            tagName = "ISO 14443-3 Type A : MIFARE Classic";
        }//public NortavioIscTagHandler_ISO14443_3_MIFARE_Classic(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_3_MIFARE_Classic(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 14443-3 Type A : MIFARE Classic";
        }//internal NortavioIscTagHandler_ISO14443_3_MIFARE_Classic(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

        //-------------------------------------------------------------------------------------
        /// <summary>
        /// Do value command
        /// </summary>
        /// <param name="Command">Command</param>
        /// <param name="SourceAddress">Source block address</param>
        /// <param name="Value">Value</param>
        /// <param name="DestinationAddress">Destination block address</param>
        /// <returns></returns>
        public int ValueCommand(byte Command, byte SourceAddress, uint Value, byte DestinationAddress)
        {
            // All parameters must be set before SendProtocol(0xB2) sends the reader's data buffer.
            iscReader.SetData("03 10 14 00 01 00 00",(byte)0x30);
            iscReader.SetData("03 10 14 01 01 00 00",(byte)2/* UID exchange*/);
            iscReader.SetData("03 10 15 14 01 00 00", Command);
            iscReader.SetData("03 10 15 10 01 00 00", SourceAddress);
            // A 4-byte field receives the whole uint value.
            iscReader.SetData("03 10 15 15 04 00 00", Value);
            iscReader.SetData("03 10 15 13 01 00 00", DestinationAddress);

            return (iscReader.SendProtocol((byte)0xB2));
        }//public int ValueCommand(byte Command, byte SourceAddress, uint Value, byte DestinationAddress)

        //-------------------------------------------------------------------------------------
        /// <summary>
        /// Do authentication, using a Key that is stored on the current secure access module (SAM)
        /// </summary>
        /// <param name="FirstDataBlock">First data block</param>
        /// <param name="KeyType">Key type</param>
        /// <param name="KeyAddress">Key address in SAM</param>
        /// <returns></returns>
        public int Authent(byte FirstDataBlock, byte KeyType, byte KeyAddress)
        {
            // The mode byte is cleared first, so the UID-exchange bits and the key-source flag
            // written next start from zero.
            iscReader.SetData("03 10 14 01 01 00 00",(byte)0);
            iscReader.SetData("03 10 14 00 01 00 00",(byte)0xB0);
            // The trailing address fields appear to write only part of the mode byte; this flag
            // chooses a key stored in the SAM.
            iscReader.SetData("03 10 14 01 01 00 03",(byte)2/* UID exchange*/);
            // false selects a key stored in the SAM, located by KeyAddress.
            iscReader.SetData("03 10 14 01 01 03 01", false);
            iscReader.SetData("03 10 15 10 01 00 00", FirstDataBlock);
            iscReader.SetData("03 10 15 12 01 00 00", KeyType);
            iscReader.SetData("03 10 15 11 01 00 00", KeyAddress);

            return (iscReader.SendProtocol((byte)0xB2));
        }//public int Authent(byte FirstDataBlock, byte KeyType, byte KeyAddress)

        //-------------------------------------------------------------------------------------
        /// <summary>
        /// Do authenication, using a Key that is directly given
        /// </summary>
        /// <param name="FirstDataBlock">First data block</param>
        /// <param name="KeyType">Key type</param>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public int Authent(byte FirstDataBlock, byte KeyType, string Key)
        {
            iscReader.SetData("03 10 14 01 01 00 00",(byte)0);
            iscReader.SetData("03 10 14 00 01 00 00",(byte)0xB0);
            iscReader.SetData("03 10 14 01 01 00 03",(byte)2/* UID exchange*/);
            // true selects the key passed in the Key string instead of a key stored in the SAM.
            iscReader.SetData("03 10 14 01 01 03 01", true);
            iscReader.SetData("03 10 15 10 01 00 00", FirstDataBlock);
            iscReader.SetData("03 10 15 12 01 00 00", KeyType);
            // The key is written as a string into a 6-byte field.
            iscReader.SetData("03 10 06 02 06 00 00", Key);

            return (iscReader.SendProtocol((byte)0xB2));
        }//public int Authent(byte FirstDataBlock, byte KeyType, string Key)

    }//public class NortavioIscTagHandler_ISO14443_3_MIFARE_Classic: NortavioIscTagHandler_ISO14443_3

    /// <summary>
    /// Represents the ISO 14443-3 MIFARE Plus
    /// handler for
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_3_MIFARE_Plus:
        NortavioIscTagHandler_ISO14443_3
    {
        /// <summary>
        /// Passes handler type 40, the same value as the plain ISO 14443-3 handler, and runs Init
        /// to clear the error state.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_3_MIFARE_Plus(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 40, tabItem)
        {
            tagName = "ISO 14443-3 Type A : MIFARE Plus";

            // Only this constructor calls Init; the internal constructor leaves the error fields
            // at their default of zero.
            Init();
        }//public NortavioIscTagHandler_ISO14443_3_MIFARE_Plus(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_3_MIFARE_Plus(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 14443-3 Type A : MIFARE Plus";
        }//internal NortavioIscTagHandler_ISO14443_3_MIFARE_Plus(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

        /// <summary>
        /// Filled only when a command returns 0x97 and cleared on success; other failures leave the
        /// previous values in place.
        /// </summary>
        internal byte m_ucErrorSource;		// source of error
        internal uint m_uiErrorCode;       // error code

        /// <summary>
        /// Inits the current instance
        /// </summary>
        public override void Init()
        {
            // The base reset runs first, and then this class's error fields are cleared.
            base.Init();

            m_ucErrorSource = 0;
            m_uiErrorCode = 0;
        }//public override void Init()

        /// <summary>
        /// Returns source of error
        /// </summary>
        /// <returns></returns>
        public byte GetErrorSource()
        {
            return m_ucErrorSource;
        }//public byte GetErrorSource()

        /// <summary>
        /// Returns code of error
        /// </summary>
        /// <returns></returns>
        public uint GetErrorCode()
        {
            return m_uiErrorCode;
        }//public uint GetErrorCode()

    }//public class NortavioIscTagHandler_ISO14443_3_MIFARE_Plus: NortavioIscTagHandler_ISO14443_3

    /// <summary>
    /// Represents the ISO 14443-3 MIFARE Plus Security Level 1
    /// handler for
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL1:
        NortavioIscTagHandler_ISO14443_3_MIFARE_Plus
    {
        /// <summary>
        /// Handler type 45 identifies Security Level 1.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL1(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 45, tabItem)
        {
            tagName = "ISO 14443-3 Type A : MIFARE Plus in Security Level 1";
        }//public NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL1(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL1(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 14443-3 Type A : MIFARE Plus in Security Level 1";
        }//internal NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL1(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

        /// <summary>
        /// AES authentication
        /// </summary>
        /// <param name="ReaderKeyIndex">reader key index</param>
        /// <returns><c>0</c> on success; otherwise failure</returns>
        public int AESAuthent(byte ReaderKeyIndex)
        {
            // set tag protocol = ISO MIFARE plus SL1
            iscReader.SetData("03 10 45 00 01 00 00", (byte)0x77);
            // reset tag protocol cmd
            iscReader.SetData("03 10 45 01 01 00 00", (byte)0x00);
            // used reader key index
            iscReader.SetData("03 10 45 02 01 00 00", ReaderKeyIndex);

            // send protocol
            int iRet = iscReader.SendProtocol((byte)0xC2);
            // 0x97 is the status for which the reader holds a detailed error source and code,
            // which are fetched below.
            if (iRet == NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR)
            {
                // reset error indication
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRet == 0x97)
            {
                // request error indication
                iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
                // A 2-byte field is read into the uint error code.
                iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
            }
            return iRet;
        }//public int AESAuthent(byte ReaderKeyIndex)
    }//public class NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL1: NortavioIscTagHandler_ISO14443_3_MIFARE_Plus

    /// <summary>
    /// Represents the ISO 14443-3 MIFARE Plus Security Level 2
    /// handler for
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2:
        NortavioIscTagHandler_ISO14443_3_MIFARE_Plus
    {
        /// <summary>
        /// Handler type 46 identifies Security Level 2.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 46, tabItem)
        {
            tagName = "ISO 14443-3 Type A : MIFARE Plus in Security Level 2";
        }//public NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 14443-3 Type A : MIFARE Plus in Security Level 2";
        }//internal NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

        /// <summary>
        /// AES and CRYPTO1 authentication
        /// </summary>
        /// <param name="DBAddr">data block address</param>
        /// <param name="KeyType">key type</param>
        /// <param name="KeyNo">key No</param>
        /// <param name="ReaderKeyIndex">reader key index</param>
        /// <returns><c>0</c> on success; otherwise failure</returns>
        public int AESandCrypto1Authent(uint DBAddr, byte KeyType, byte KeyNo, byte ReaderKeyIndex)
        {
            // set tag protocol = ISO MIFARE plus SL2
            iscReader.SetData("03 10 45 00 01 00 00", (byte)0x75);
            // reset tag protocol cmd
            iscReader.SetData("03 10 45 01 01 00 00", (byte)0x00);
            // used reader key index
            iscReader.SetData("03 10 45 02 01 00 00", ReaderKeyIndex);
            // key type
            iscReader.SetData("03 10 45 20 01 00 00", KeyType);
            // key No
            iscReader.SetData("03 10 45 21 01 00 00", KeyNo);
            // data block address
            iscReader.SetData("03 10 45 19 01 00 00", DBAddr);

            // send protocol
            int iRet = iscReader.SendProtocol((byte)0xC2);
            // Error details are refreshed only on success or 0x97, as in AESAuthent.
            if (iRet == NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR)
            {
                // reset error indication
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRet == 0x97)
            {
                // request error indication
                iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
                iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
            }
            return iRet;
        }//public int AESandCrypto1Authent(uint DBAddr, byte KeyType, byte KeyNo, byte ReaderKeyIndex)

        /// <summary>
        /// Read multi block
        /// </summary>
        /// <param name="BlockNo">block No</param>
        /// <param name="Length">length</param>
        /// <param name="ResponseData">response data</param>
        /// <returns><c>0</c> on success; otherwise failure</returns>
        public int MultiBlockRead(uint BlockNo, byte Length, out byte[] ResponseData)
        {
            ResponseData = null;

            // set tag protocol = ISO MIFARE plus SL2 multi block read
            iscReader.SetData("03 10 45 00 01 00 00", (byte)0x38);
            // reset tag protocol cmd
            iscReader.SetData("03 10 45 01 01 00 00", (byte)0x00);
            // block No
            iscReader.SetData("03 10 45 15 02 00 00", BlockNo);
            // length
            iscReader.SetData("03 10 45 14 01 00 00", Length);

            // send protocol
            int iRet = iscReader.SendProtocol((byte)0xC2);
            // Response data is copied from the table only on success; otherwise ResponseData stays
            // null.
            if (iRet == NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR)
            {
                // Length blocks are read starting at BlockNo from this tag's table entry.
                iscReader.GetTableData((int)tabItem.tabIndex, 
                    2, 
                    0x04000001L,
                    (int)BlockNo,
                    (int)Length,
                    out ResponseData);

                // reset error indication
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRet == 0x97)
            {
                // request error indication
                iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
                iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
            }

            return iRet;
        }//public int MultiBlockRead(uint BlockNo, byte Length, out byte[] ResponseData)

        /// <summary>
        /// Write multi block
        /// </summary>
        /// <param name="BlockNo">block No</param>
        /// <param name="Length">length</param>
        /// <param name="RequestData">request data</param>
        /// <returns><c>0</c> on success; otherwise failure</returns>
        public int MultiBlockWrite(uint BlockNo, byte Length, byte[] RequestData)
        {
            if (RequestData == null)
            {
                throw new NortavioException("Data object is null!", -121);
            }

            // Each block holds 16 bytes, so 3 blocks need 48 bytes of table space; RequestData's
            // own length is not checked.
            if (Length * 16 > tabItem.txPubData.Length)
                return -104;

            // set tag protocol = ISO MIFARE plus SL2 multi block write
            iscReader.SetData("03 10 45 00 01 00 00", (byte)0xA8);
            // reset tag protocol cmd
            iscReader.SetData("03 10 45 01 01 00 00", (byte)0x00);
            // block No
            iscReader.SetData("03 10 45 12 02 00 00", BlockNo);
            // length
            iscReader.SetData("03 10 45 14 01 00 00", Length);
            // Sets the block size to 16 before the request data is written, so the table lays the
            // data out in 16-byte blocks.
            iscReader.SetTableData((int)tabItem.tabIndex,
                    2,
                    0x04000004L,
                    (byte)16);

            // write req_data
            iscReader.SetTableData((int)tabItem.tabIndex,
                    2,
                    0x04000002L,
                    (int)BlockNo,
                    (int)Length,
                    16,
                    RequestData);

            // send protocol
            int iRet = iscReader.SendProtocol((byte)0xC2);
            // Error details are refreshed only on success or 0x97.
            if (iRet == NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR)
            {
                // reset error indication
                m_ucErrorSource = 0;
                m_uiErrorCode = 0;
            }
            else if (iRet == 0x97)
            {
                // request error indication
                iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
                iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
            }
            return iRet;
        }//public int MultiBlockWrite(uint BlockNo, byte Length, byte[] RequestData)
    }//public class NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2: NortavioIscTagHandler_ISO14443_3_MIFARE_Plus

    /// <summary>
    /// Represents the ISO 14443-3 MIFARE Ultralight
    /// handler for
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_3_MIFARE_Ultralight:
        NortavioIscTagHandler_ISO14443_3
    {
        /// <summary>
        /// Handler type 44 identifies this tag family.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_3_MIFARE_Ultralight(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 44, tabItem)
        {
            tagName = "ISO 14443-3 Type A : MIFARE Ultralight";
        }//public NortavioIscTagHandler_ISO14443_3_MIFARE_Ultralight(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_3_MIFARE_Ultralight(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 14443-3 Type A : MIFARE Ultralight";
        }//internal NortavioIscTagHandler_ISO14443_3_MIFARE_Ultralight(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

        /// <summary>
        /// Authentication with a reader key
        /// </summary>
        /// <param name="ReaderKeyIndex">reader key index</param>
        /// <returns><c>0</c> on success; otherwise failure</returns>
        public int Authent(byte ReaderKeyIndex)
        {
            // set tag protocol cmd = authenticate
            iscReader.SetData("03 10 14 00 01 00 00", (byte)0xB2);
            // UID exchange mode, as in the other authentication commands.
            iscReader.SetData("03 10 14 01 01 00 00",(byte)2/* UID exchange*/);
            // used reader key index
            iscReader.SetData("03 10 15 19 01 00 00", ReaderKeyIndex);

            // send protocol
            return iscReader.SendProtocol((byte)0xB2);
        }//public int Authent(byte ReaderKeyIndex)
    }//public class NortavioIscTagHandler_ISO14443_3_MIFARE_Ultralight: NortavioIscTagHandler_ISO14443_3
}

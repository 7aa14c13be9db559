using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents the ISO 14443-3
    /// handler for
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_3:
        NortavioIscTagHandler_ISO14443_2
    {
        /// <summary>
        /// Handler type 40 marks the ISO 14443-3 level; subclasses reach the internal constructor
        /// with their own number.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_3(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 40, tabItem)
        {
            if (tabItem.transponderType == 4)
            {
                tagName = "ISO 14443-3 Type A";
            }
            else if (tabItem.transponderType == 5)
            {
                tagName = "ISO 14443-3 Type B";
            }
        }//public NortavioIscTagHandler_ISO14443_3(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_3(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            if (tabItem.transponderType == 4)
            {
                tagName = "ISO 14443-3 Type A";
            }
            else if (tabItem.transponderType == 5)
            {
                tagName = "ISO 14443-3 Type B";
            }
        }//internal NortavioIscTagHandler_ISO14443_3(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

        /// <summary>
        /// Returns the protocol info from a transponder.
        /// </summary>
        /// <returns>Protocol Info</returns>
        public byte GetProtocolInfo()
        {
            // Returns the cached table value; no reader command is sent.
            return tabItem.protoInfo;
        }//public byte GetProtocolInfo()

        /// <summary>
        /// Get card info
        /// </summary>
        /// <param name="CardInfoFormat">Format of the info data</param>
        /// <param name="CardInfo">Info data</param>
        /// <returns>errorcode</returns>
        public int GetCardInfo(out byte CardInfoFormat, out byte[] CardInfo)
        {
            int iReadLen = 0;
            byte[] idLen = new byte[1] { 0x00 };
            CardInfoFormat = 0;
            CardInfo = null;

            // Get the Card Info Format
            iscReader.GetData("03 10 10 06 01 00 00", out CardInfoFormat);
            // Get Card Info
            switch (CardInfoFormat)
            {
                // Format 0 and any unknown format return -109, leaving CardInfo null.
                case 0:
                    // CardInfoFormat = 0 -> no Info avaliable
                    return -109;

                case 1:
                    // Compact Information with ID written in
                    iscReader.GetData(2051, 1, 10, out idLen);
                    // A byte is never negative, so this test always passes; a length byte of 0
                    // gives iReadLen 3.
                    if (idLen[0] >= 0)
                    {
                        // Four compact bytes plus the ID length minus one, for example a length
                        // byte of 7 gives 4 + 7 - 1 = 10 bytes.
                        iReadLen = 4 + idLen[0] - 1;
                        CardInfo = new byte[iReadLen];
                        iscReader.GetData((int)MB_ISO.MB_eva_tags, iReadLen, Nortavio.TMPDATA_MEM, out CardInfo);
                    }
                    break;

                case 2:
                    // Compact Information
                    iReadLen = 4;
                    // This array is replaced by the out argument of GetData; it only holds a value
                    // if that call leaves it alone.
                    CardInfo = new byte[iReadLen];
                    iscReader.GetData((int)MB_ISO.MB_eva_tags, iReadLen, Nortavio.TMPDATA_MEM, out CardInfo);
                    break;

                case 3:
                    // Untypical Information
                    iReadLen = 3;
                    CardInfo = new byte[iReadLen];
                    iscReader.GetData((int)MB_ISO.MB_eva_tags, iReadLen, Nortavio.TMPDATA_MEM, out CardInfo);
                    break;

                default:
                    // Unknown Card Info Format
                    return -109;

            }
            // Success is reported even though the GetData results above are not checked.
            return NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR;
        }//public int GetCardInfo(out byte CardInfoFormat, out byte[] CardInfo)

        /// <summary>
        /// Halt a Card
        /// </summary>
        /// <returns><c>0</c> if no error occurred</returns>
        public int Halt()
        {
            // Both parameters must be written before SendProtocol, since command 0xB0 reads them
            // from the reader's data buffer.
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0xC0);
            iscReader.SetData("03 10 08 01 01 00 00", (byte)0x02);
            // The reader's status code is returned unchanged; 0 means no error.
            return (iscReader.SendProtocol((byte)0xB0));
        }//public int Halt()

    }//public class NortavioIscTagHandler_ISO14443_3: NortavioIscTagHandler_ISO14443_2
}

/*
 * Represents one card from the reader's table and talks to it in two ways. verlog, config and atr
 * are returned straight from the table item. GetCardInfo reads a length from the reader's settings
 * and, only when that length is 4, reads one byte of reader memory; otherwise it returns null.
 * Apdu places the caller's bytes behind a two-byte header in a 2048-byte request buffer that lives
 * for the handler's lifetime, then sends it through the native ISO command. It copies the reported
 * number of reply bytes into a new array. Discard sends only the header, with the second byte set
 * to 0x01, and drops the reply. Both return the native result, where 0 means success.
 */
using System;
using System.Runtime.InteropServices;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// This class performs tag operation for Innovatron (ISO 14443B').
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_Innovatron : NortavioIscTagHandler_ISO14443
    {
        /// <summary>
        /// This is the size of both buffers. The request part of an Apdu starts after the two
        /// header bytes, so 2046 bytes of it fit.
        /// </summary>
        private const uint NORTAVIO_ISO14443_INNOVATRON_APDU_BUFFER_SIZE = 2048;

        /// <summary>
        /// Passing element 0 of each array by ref hands the native call the start of that array.
        /// The native call writes the reply and its length back through the last two refs.
        /// </summary>
        [DllImport("feisc", CharSet = CharSet.Ansi, EntryPoint = "FEISC_0xB2_ISOCmd")]
        static extern Int32 FEISC_0xB2_ISOCmd(Int32 iReaderHnd,
                                              byte BusAddress,
                                              ref Byte ReqData,
                                              Int32 ReqLen,
                                              ref Byte RspData,
                                              ref Int32 RspDataLen,
                                              Int32 iDataFormat);


        /// <summary>
        /// Apdu and Discard both use this buffer, and each call rewrites bytes 0 and 1 before
        /// sending.
        /// </summary>
        private byte[] m_ucRequestData  = new byte[NORTAVIO_ISO14443_INNOVATRON_APDU_BUFFER_SIZE];
        /// <summary>
        /// Only Apdu reads replies from here; Discard uses its own local buffer.
        /// </summary>
        private byte[] m_ucResponseData = new byte[NORTAVIO_ISO14443_INNOVATRON_APDU_BUFFER_SIZE];

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iscReader">LORNEBEX isc.ReaderModul</param>
        /// <param name="tabItem">LORNEBEX isc.TableItem</param>
        public NortavioIscTagHandler_ISO14443_Innovatron(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, (uint)NortavioTagHandlerType.ISO14443_Innovatron, tabItem)
        {
            tagName = "Innovatron (ISO 14443B')";
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iscReader">LORNEBEX.isc ReaderModul</param>
        /// <param name="tagHandlerType">LORNEBEX.isc.NortavioIscTagHandlerType</param>
        /// <param name="tabItem">LORNEBEX.isc TableItem</param>
        internal NortavioIscTagHandler_ISO14443_Innovatron(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "Innovatron (ISO 14443B')";
        }


        public byte GetVerlog()
        {
            return tabItem.verlog;
        }

        
        public byte GetConfig()
        {
            return tabItem.config;
        }

        
        public byte[] GetAtr()
        {
            return tabItem.atr;
        }


        public byte[] GetCardInfo()
        {
            Byte len;
            Byte[] data = null;

            // The length read here decides the branch. Any value other than 4 leaves data null.
            iscReader.GetData("03 10 10 06 01 00 00", out len);
            if ( len > 3 && len == 4 ) {
                data = new byte[1];

                // The out argument replaces the one-byte array created just above.
                iscReader.GetData((int)MB_ISO.MB_eva_tags, 1, Nortavio.TMPDATA_MEM, out data);
            }

            return data;
        }

        /// <summary>
        /// Transceive command
        /// </summary>
        /// <param name="RequestData">Byte field with APDU Command</param>
        /// <param name="ResponseData">Byte field with card response </param>
        /// <returns>Error code: 0 corresponds with success</returns>
        public Int32 Apdu(Byte[] RequestData, out Byte[] ResponseData)
        {
            // Cleared first so that every error path leaves the caller with null.
            ResponseData = null;

            if (RequestData == null) 
            {
                // A null request throws with code -121, but an empty one returns -106. Neither
                // reaches the reader.
                throw new NortavioException("RequestData object is null!", -121);
            }
            if ( RequestData.Length == 0) 
            {
                return -106;
            }

            Int32 iFuncRet;
            Int32 iResponseLength = 0;
            Int32 iRequestLength = 2;

            m_ucRequestData[0] = 0xBB;
            m_ucRequestData[1] = 0x00; // Transmit (0x00), Discard (0x01)

            // For example, a 5-byte APDU lands at indices 2 to 6, which makes iRequestLength 7.
            for (int i = 0; i < RequestData.Length; i++) 
            {
                m_ucRequestData[2 + i] = RequestData[i];
            }
            iRequestLength += RequestData.Length;

            iFuncRet = FEISC_0xB2_ISOCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(),
                                         ref m_ucRequestData[0], iRequestLength, 
                                         ref m_ucResponseData[0], ref iResponseLength, 0);
            
            // Any nonzero native result is passed through unchanged, and ResponseData stays null.
            if(iFuncRet != 0)
            {
                return iFuncRet;
            }

            //
            // Get data from protocol
            //
            ResponseData = new byte[iResponseLength];

            // Exactly the reported length is copied, so a reply of zero length gives an empty
            // array rather than null.
            for (int i = 0; i < iResponseLength; i++) 
            {
                ResponseData[i] = m_ucResponseData[i];
            }

            return 0;
        }


        /// <summary>
        /// Discard command
        /// </summary>
        /// <returns>Error code: 0 corresponds with success</returns>
        public Int32 Discard()
        {
            Int32 iResponseLength = 0;
            // The reply is kept in this local array and thrown away; only the return code reaches
            // the caller.
            Byte[] aucResponseData = new Byte[128];

            Int32 iRequestLength = 2; // 2 Bytes = header, flags
            //
            //  Command parameter as Bytes
            //
            m_ucRequestData[0] = 0xBB;
            m_ucRequestData[1] = 0x01; // Transmit (0x00), Discard (0x01)

            return FEISC_0xB2_ISOCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(),
                                     ref m_ucRequestData[0], iRequestLength, 
                                     ref aucResponseData[0], ref iResponseLength, 0);
        }
    }
}

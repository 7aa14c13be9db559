using System;
using System.Threading;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents the ISO 14443-4
    /// handler for
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_4:
        NortavioIscTagHandler_ISO14443_3
    {
        /// <summary>
        /// Handler type 50 marks the ISO 14443-4 level; subclasses pass their own number through
        /// the internal constructor.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_4(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 50, tabItem)
        {
            if (tabItem.transponderType == 4)
            {
                tagName = "ISO 14443-4 Type A";
            }
            else if (tabItem.transponderType == 5)
            {
                tagName = "ISO 14443-4 Type B";
            }
        }//public NortavioIscTagHandler_ISO14443_4(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_4(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            if (tabItem.transponderType == 4)
            {
                tagName = "ISO 14443-4 Type A";
            }
            else if (tabItem.transponderType == 5)
            {
                tagName = "ISO 14443-4 Type B";
            }
        }//internal NortavioIscTagHandler_ISO14443_4(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

        /// <summary>
        /// Sends an APDU to the card with NortavioIscReader.SendTclApdu and waits for its
        /// response.
        /// </summary>
        /// <param name="RequestData">APDU</param>
        /// <param name="ResponseData">card response; null unless 0 is returned</param>
        /// <returns>0, the error of the response (150: ISO error, see GetLastISOErrorCode) or the
        /// result of SendTclApdu when that is not 0</returns>
        public int Apdu(byte[] RequestData, out byte[] ResponseData)
        {
            ResponseData = null;

            ApduListener listener = new ApduListener();
            NortavioCprApdu apdu = new NortavioCprApdu(listener);
            apdu.SetApdu(RequestData);

            // With 0 the response arrives through the listener, possibly before this returns.
            int ret = iscReader.SendTclApdu(apdu);
            if (ret != 0)
            {
                return ret;
            }
            listener.responded.Wait();

            ret = apdu.GetLastError();
            if (ret == NORTAVIO_ERRORCODE.NORTAVIO_OK)
            {
                // An empty response is not stored by NortavioCprApdu.
                ResponseData = apdu.GetLastResponseData();
                if (ResponseData == null)
                {
                    ResponseData = new byte[0];
                }
            }
            else if (ret == 150)
            {
                ISOErrorCode = (byte)apdu.GetIsoErrorCode();
            }
            return ret;
        }//public int Apdu(byte[] RequestData, out byte[] ResponseData)

        /// <summary>
        /// Signals the APDU response; the other events do not occur for an APDU.
        /// </summary>
        private class ApduListener : NortavioTaskListener
        {
            internal ManualResetEventSlim responded = new ManualResetEventSlim(false);

            public void OnNewApduResponse(int iError) { responded.Set(); }

            public void OnNewTag(int iError) { }
            public void OnNewNotification(int iError, string ip, uint portNr) { }
            public void OnNewInputEvent(int iError, byte input, string ip, uint portNr) { }
            public void OnNewReaderDiagnostic(int iError, string ip, uint portNr) { }
            public void onNewPeopleCounterEvent(int iError, uint counter1, uint counter2, uint counter3, uint counter4, string ip, uint portNr, uint busAddress) { }
            public void OnNewSAMResponse(int iError, byte[] responseData) { }
            public void OnNewQueueResponse(int iError) { }
            public byte[] OnNewScanEvent() { return null; }
        }

    }//public class NortavioIscTagHandler_ISO14443_4: NortavioIscTagHandler_ISO14443_3
}

/*
 * Declares the callback interface a listener implements to receive tag, notification, input,
 * diagnostic, counter, SAM, APDU, queue and scan events, plus two delegate types for USB connect
 * and disconnect.
 */
namespace LORNEBEX
{
    public interface NortavioTaskListener
    {
        void			OnNewTag				(int iError);
        void			OnNewNotification		(int iError, string ip, uint portNr);
        void			OnNewInputEvent			(int iError, byte input, string ip, uint portNr);
        void			OnNewReaderDiagnostic	(int iError, string ip, uint portNr);
        void			onNewPeopleCounterEvent	(int iError, uint counter1, uint counter2, uint counter3, uint counter4, string ip, uint portNr, uint busAddress);
        void			OnNewSAMResponse		(int iError, byte[] responseData);
        void			OnNewApduResponse		(int iError);
        void			OnNewQueueResponse		(int iError);
        /// <summary>
        /// This is the only member with no error code, and the only one that returns data to its
        /// caller instead of receiving it.
        /// </summary>
        byte[]			OnNewScanEvent			();
    }

    public delegate void USBConnectDelegate(int deviceHandle, long deviceID);
    public delegate void USBDisConnectDelegate(int deviceHandle, long deviceID);
}

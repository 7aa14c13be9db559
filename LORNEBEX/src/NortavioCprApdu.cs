using System;
using System.Runtime.CompilerServices;
using LORNEBEX;

namespace LORNEBEX
{
    /// <summary>
    /// Wraps one APDU for the native driver and receives its result through a callback; the results
    /// stay readable through the getters until the next response overwrites them.
    /// </summary>
    public class NortavioCprApdu
    {
        internal bool bUseCid = false;
        internal bool bUseNad = false;
        private byte cid = new byte();
        private byte nad = new byte();
        private NortavioTaskListener listener;
        internal NortavioTclApduResponseDelegate apduResponseDelegate;
        private int lastError = 0;
        internal uint isoErrorCode = 0;
        private byte[] lastResponseData = null;
        /// <summary>
        /// Holds a private copy, so later changes to the caller's array do not alter what is sent.
        /// </summary>
        internal byte[] apduData = null;

        ///
        /// <summary>
        /// This function creates a CPR APDU object.
        /// </summary>
        /// <param name="listener">Reference to a Listener object used to
        /// get the reader command notifications</param>
        ///
        /// <exception cref="NortavioException">
        /// Error during execution of the function with specific
        /// error code (listener object is null).</exception>
        ///
        public NortavioCprApdu(NortavioTaskListener listener)
        {
            if (listener == null)
            {
                throw new NortavioException("Listener object is null!", -121);
            }
            else
            {
                this.listener = listener;
                // Create new Callback delegate
                this.apduResponseDelegate = new NortavioTclApduResponseDelegate(OnNortavioApduResponse);
            }
        }

        ///
        /// <summary>
        /// This function copies the passed CPR APDU data into
        /// the internal APDU data container.
        /// </summary>
        /// <param name="apduData">contains the CPR APDU commands which should be sent</param>
        ///
        public void SetApdu(byte[] apduData)
        {
            // A null argument throws here, and the previous APDU data stays unchanged.
            this.apduData = new byte[apduData.Length];
            Array.ConstrainedCopy(apduData, 0, this.apduData, 0, apduData.Length);
        }

        ///
        /// <summary>
        /// This function returns an error value about a last operation.
        /// </summary>
        /// <returns>the last error</returns>
        ///
        public int GetLastError()
        {
            return this.lastError;
        }

        ///
        /// <summary>
        /// This function returns the response data of last command.
        /// </summary>
        /// <returns>the response data of last command</returns>
        ///
        public byte[] GetLastResponseData()
        {
            return this.lastResponseData;
        }

        ///
        /// <summary>
        /// This function sets the CID of TCL part.
        /// </summary>
        /// <param name="cid">CID</param>
        /// <remarks>Only CIDs witch are enabled with the EnableCID method will be used!</remarks>
        ///
        public void SetCID(byte cid)
        {
            this.cid = cid;
        }

        ///
        /// <summary>
        /// This function gets the CID of TCL part.
        /// </summary>
        /// <returns>current CID</returns>
        ///
        public byte GetCID()
        {
            return this.cid;
        }

        ///
        /// <summary>
        /// This function disables or enables the using of CIDs for handling
        /// with ISO/IEC 14443-4 compliant transponders.
        /// </summary>
        /// <param name="bEnable">false = disable, true = enable</param>
        ///
        public void EnableCID(bool bEnable)
        {
            this.bUseCid = bEnable;
        }

        ///
        /// <summary>
        /// This function gets information about using CIDs for handling
        /// with ISO/IEC 14443-4 compliant transponders.
        /// </summary>
        /// <returns>false = CIDs are disabled, true = CIDs are enabled</returns>
        ///
        public bool IsCIDEnabled()
        {
            return this.bUseCid;
        }

        ///
        /// <summary>
        /// This function sets the NAD of TCL part.
        /// </summary>
        /// <param name="nad">NAD</param>
        /// <remarks>Only NADs witch are enabled with the EnableNAD method will be used!</remarks>
        ///
        public void SetNAD(byte nad)
        {
            this.nad = nad;
        }

        ///
        /// <summary>
        /// This function gets the NAD of TCL part.
        /// </summary>
        /// <returns>current NAD</returns>
        ///
        public byte GetNAD()
        {
            return this.nad;
        }

        ///
        /// <summary>
        /// This function disables or enables the using of NADs for handling
        /// with ISO/IEC 14443-4 compliant transponders.
        /// </summary>
        /// <param name="bEnable">false = disable, true = enable</param>
        ///
        public void EnableNAD(bool bEnable)
        {
            this.bUseNad = bEnable;
        }

        ///
        /// <summary>
        /// This function gets information about using NADs for handling
        /// with ISO/IEC 14443-4 compliant transponders.
        /// </summary>
        /// <returns>false = NADs are disabled, true = NADs are enabled</returns>
        ///
        public bool IsNADEnabled()
        {
            return this.bUseNad;
        }

        /// <summary>
        /// Throws if SetApdu has not been called yet, because apduData is still null.
        /// </summary>
        internal int GetApduDataLenght()
        {
            return apduData.Length;
        }

        ///
        /// <summary>
        /// This function returns the ISO/IEC 7816-4 error code from last operation.
        /// </summary>
        /// <returns>ISO error code</returns>
        ///
        public uint GetIsoErrorCode()
        {
            return this.isoErrorCode;
        }

        ///
        /// <summary>
        /// Callback function which is called from the reader driver
        /// whenever TCL has received an APDU Command and protocol processing ends.
        /// </summary>
        /// <param name="error">error status</param>
        /// <param name="responseData">response data of APDU Command</param>
        ///
        private void OnNortavioApduResponse(int error, byte[] responseData)
        {
            // The constructor never allows a null listener, so this guard can only trigger if the
            // field is cleared later.
            if (listener == null)
            {
                return; // No Callback wanted -> leave function
            }

            // The error is recorded before the branches, so GetLastError reflects every callback,
            // even when no data is stored.
            this.lastError = error;

            // If no error happens, then don't forget the recieved data.
            if ((error == NORTAVIO_ERRORCODE.NORTAVIO_OK) && (responseData.Length != 0))
            {
                this.lastResponseData = new byte[responseData.Length];
                Array.ConstrainedCopy(responseData, 0, this.lastResponseData, 0, responseData.Length);
            }
            // If an ISO Error happens, then don't forget the ISO Error code.
            else if ((error == 150) && (responseData.Length != 0))
            {
                this.isoErrorCode = responseData[0];
            }

            // call Listener
            listener.OnNewApduResponse(error);
        }
    }
}

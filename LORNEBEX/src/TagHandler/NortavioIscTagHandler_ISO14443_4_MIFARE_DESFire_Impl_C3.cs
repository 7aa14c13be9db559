using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Runs the smart card commands for one parent tag handler. Each method loads its parameters
    /// into the reader's data fields with SetData, sends one protocol frame, and records the card
    /// error details that go with the outcome.
    /// </summary>
    class NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_Impl_C3
    {
        private NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire parent;
        /// <summary>
        /// Error source and code from the last command that returned 0x97. A result of 0 clears
        /// both. Any other result leaves the values from an earlier command in place.
        /// </summary>
        internal byte   m_ucErrorSource;
        internal UInt32 m_uiErrorCode;

        // ******************************************************************
        internal NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_Impl_C3(NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire parent)
        {
            // The parent supplies the reader (iscReader) and the table item (tabItem) that every
            // command below reads from and writes into.
            this.parent = parent;
            Init();
        }

        // ******************************************************************
        internal void Init()
        {
            // Start with no recorded card error.
            m_ucErrorSource = 0;
            m_uiErrorCode   = 0;
        }

        // ******************************************************************
        // * Implementation of functions
        // ******************************************************************
        //
        // Authenticate
        //
        /// <summary>
        /// Execute an authentication based on M-Mode mechanism ("manual" mode or "SAM" mode)
        /// </summary>
        /// <param name="ucMode">Operation mode. 0: Manual Mode; 1: SAM Mode</param>
        /// <param name="ucSlot">Slot Number; for SAM authentication only</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucReaderKeyIndex">Reader Key Index; for manual authentication mode only</param>
        /// <param name="ucDESFireAuthMode">DESFire Authentication mode; for SAM authentication only</param>
        /// <param name="ucDESFireKeyNo">DESFire Authentication Key</param>
        /// <param name="ucSamAuthMode">SAM A Authentication mode; for SAM authentication only</param>
        /// <param name="ucSamKeyNo">SAM Key Number; for SAM authentication only</param>
        /// <param name="ucSamKeyVersion">SAM Key Version; for SAM authentication only</param>
        /// <param name="pucDivInput">SAM Diversification Data (&lt; 17 bytes); for SAM authentication only</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int Authenticate(byte ucMode, byte ucSlot, byte ucTimeout, byte ucReaderKeyIndex, 
                                  byte ucDESFireAuthMode, byte ucDESFireKeyNo, byte ucSamAuthMode, byte ucSamKeyNo, byte ucSamKeyVersion,
                                  byte[] pucDivInput)
        {
            // Any mode value other than the manual-mode constant goes down the SAM branch.
            if (ucMode == NORTAVIO_ISC_MIFARE_DESFIRE_CONST.NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE)
            {   // manual mode
                // The command byte and mode go into the same fields in both branches. They are
                // written first so the reader can decode the rest of the parameters.
                parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_Authenticate);
                parent.iscReader.SetData(" 03 10 75 01 01 00 00", NORTAVIO_ISC_MIFARE_DESFIRE_CONST.NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE);
                // Only manual mode sends a reader key index. The SAM slot, timeout and SAM key
                // fields are not written in this branch.
                parent.iscReader.SetData("03 10 41 05 01 00 00", ucReaderKeyIndex);    // Reader Key Index
                // The DESFire key number goes into the same field in both branches, so either mode
                // addresses the card key the same way.
                parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);      // Authentication Key No
            }
            else
            {   // SAM mode
                parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_Authenticate);
                parent.iscReader.SetData(" 03 10 75 01 01 00 00", NORTAVIO_ISC_MIFARE_DESFIRE_CONST.NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE);
                parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
                parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
                parent.iscReader.SetData(" 03 10 75 04 01 00 00", ucDESFireAuthMode);    // DESFIRE Authentication mode
                parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);      // DESFIRE Authentication Key No        
                parent.iscReader.SetData(" 03 10 75 05 01 00 00", ucSamAuthMode);        // SAM Authentication mode
                parent.iscReader.SetData(" 03 10 75 06 01 00 00", ucSamKeyNo);           // SAM Key No
                parent.iscReader.SetData(" 03 10 75 07 01 00 00", ucSamKeyVersion);      // SAM Key Version
                // A null array and an empty array both end up as a length field of 0, and neither
                // writes the data field.
                if (pucDivInput == null)
                {
                    parent.iscReader.SetData(" 03 10 75 08 01 00 00", (byte)0);  // SAM Diversification Data Length
                }
                else
                {
                    // The length field comes from the real array length. The data field is 16
                    // bytes wide, so inputs longer than 16 bytes are not covered by it.
                    parent.iscReader.SetData(" 03 10 75 08 01 00 00", (long)pucDivInput.Length);   // SAM Diversification Data Length
                    if (pucDivInput.Length > 0)
                        parent.iscReader.SetData(" 03 10 75 09 16 00 00", pucDivInput);  // SAM Diversification Data      
                }
            }
        
           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Only success clears the stored error. This lets callers read the card error right
           	// after a 0x97 result.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                // 0x97 is the only result that carries card-side error details, so these fields
                // are read only in that case.
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
                    
            // The raw send result is returned unchanged, and 0x97 still counts as a failure for
            // the caller.
            return retVal;
        }

        // ******************************************************************
        //
        // ChangeKeySettings
        //
        /// <summary>
        /// Change Key Settings
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucNewKeySettings">New Key Setting</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int ChangeKeySettings(byte ucMode, byte ucSlot, byte ucTimeout, byte ucNewKeySettings)
        {           
            // The mode, slot and timeout are always sent. With the manual-mode constant, the slot
            // and timeout values are just written along with the rest.
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_ChangeKeySettings);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData("03 10 42 02 01 00 00", ucNewKeySettings);    // New Key Setting

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }

        // ******************************************************************
        //
        // GetKeySettings
        //
        /// <summary>
        /// Get Key Settings
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="pucResponseData">Processed DESFire response data; for NORTAVIO_ISC_LONG_SEND_RESULT_RESPONSE_OK only!</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int GetKeySettings(byte ucMode, byte ucSlot, byte ucTimeout, out byte[] pucResponseData)
        {
            // The out array stays null unless the send succeeds and the reader reports a response
            // length above zero.
            int retVal = 0;
            int adr    = 0;
            UInt32 uiRespLength     = 0;
            pucResponseData         = null;

            // Prepare command sending
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_GetKeySettings);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);

           	// Execute command
            retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// The response is read only after a successful send.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;

                // get address of tag data
                adr = FeHexConvert.GetAdrOfID(" 03 10 129 02 01 00 00", 32);
                // A negative address is returned as the method's result, in place of the send
                // result. Callers need to treat negative values as address failures.
                if (adr < 0)
                    return adr;
            
                // read size of tag data
                parent.iscReader.GetData(" 03 10 129 00 02 00 00", out uiRespLength);
                if (uiRespLength > 0)
                {
                    // Copies exactly uiRespLength bytes starting at the resolved address.
                    parent.iscReader.GetData(adr, (int)uiRespLength, 10, out pucResponseData);
                }
            }
            else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);                
            }

			// exit
            return retVal;
        }
        // ******************************************************************
        //
        // ChangeKey
        //
        /// <summary>
        /// Change Key Text
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucKeyNoToBeChanged">Target Key No</param>
        /// <param name="ucAESNewKeyVersion">AES New Key Version; manual mode only for AES keys!</param>
        /// <param name="sOldKey">Old Key (null: none); manual mode only!</param>
        /// <param name="sNewKey">New Key (null: none); manual mode only!</param>
        /// <param name="ucSamKeyCompMethod">SAM Key Compilation Method</param>
        /// <param name="ucSamCfg">SAM Configuration</param>
        /// <param name="ucSamKeyNoCurrentKey">SAM Key Number of current Key</param>
        /// <param name="ucSamKeyVersionCurrentKey">SAM Key Version of current Key</param>
        /// <param name="ucSamKeyNoNewKey">SAM Key Number of new Key</param>
        /// <param name="ucSamKeyVersionNewKey">SAM Key Version of new Key</param>
        /// <param name="pucDivInput">SAM Diversification Data (null: none)</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int ChangeKey(byte ucMode, byte ucSlot, byte ucTimeout,
                               byte ucKeyNoToBeChanged, byte ucAESNewKeyVersion, string sOldKey, string sNewKey,
                               byte ucSamKeyCompMethod, byte ucSamCfg, 
                               byte ucSamKeyNoCurrentKey, byte ucSamKeyVersionCurrentKey, 
                               byte ucSamKeyNoNewKey, byte ucSamKeyVersionNewKey,
                               byte[] pucDivInput)
        {  
            // Manual mode checks the key strings before touching the reader. If a check throws, no
            // field has been written for this call.
            if (ucMode == NORTAVIO_ISC_MIFARE_DESFIRE_CONST.NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE)
            {   // manual mode
                // Both keys are required in manual mode. In SAM mode they are ignored, so null is
                // allowed there.
                if ((sOldKey == null) || (sNewKey == null))
                    throw new NortavioException("Key object is null!", -121);

                // The old and new keys must be the same length, because one key type value
                // describes both of them.
                if (sOldKey.Length != sNewKey.Length)
                    throw new NortavioException("Key lengths are not equal!", -107);

                // The keys are hex text: 16, 32 or 48 characters mean 8, 16 or 24 bytes. Any other
                // length throws, even an even length such as 20.
                if ((sOldKey.Length != 16) && (sOldKey.Length != 32) && (sOldKey.Length != 48))
                    throw new NortavioException("Length of Old Key is insufficient!", -107);

                // Since the lengths are already known to be equal, this check always gives the
                // same answer as the one above. It is kept so that each key has its own message.
                if ((sNewKey.Length != 16) && (sNewKey.Length != 32) && (sNewKey.Length != 48))
                    throw new NortavioException("Length of New Key is insufficient!", -107);

			    parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_ChangeKey);
			    parent.iscReader.SetData(" 03 10 75 01 01 00 00", NORTAVIO_ISC_MIFARE_DESFIRE_CONST.NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE);
                parent.iscReader.SetData("03 10 42 03 01 00 00", ucKeyNoToBeChanged);          // Target Key No
                // Key type is the key's byte count. For example, a 32-character key sends 16.
                parent.iscReader.SetData("03 10 42 05 01 00 00", (byte)(sNewKey.Length / 2));  // Key Type

			    // fill keys with zeros to 24 byte in all cases (necessary for Change Key command only)
			    for (int i = sOldKey.Length; i < 48; i++)
			    {
				    sOldKey += "0";
			    }
			    // Same padding for the new key. The real size is still known from the key type
			    // sent above.
			    for (int i = sNewKey.Length; i < 48; i++)
			    {
				    sNewKey += "0";
			    }
                // Both key fields are 24 bytes wide, which is why both keys are padded to full
                // width first.
                parent.iscReader.SetData("03 10 42 06 24 00 00", sOldKey);             // Old Key Text
                parent.iscReader.SetData("03 10 43 00 24 00 00", sNewKey);             // New Key Text
                // Always written in manual mode. A value is sent even when the key is not AES.
                parent.iscReader.SetData("03 10 42 04 01 00 00", ucAESNewKeyVersion);  // AES New Key Version	
            }
            else
            {   // SAM mode
			    // SAM mode sends SAM key numbers and versions instead of key text. The key text
			    // fields are not written in this branch.
			    parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_ChangeKey);
			    parent.iscReader.SetData(" 03 10 75 01 01 00 00", NORTAVIO_ISC_MIFARE_DESFIRE_CONST.NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE);
    			parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
    			parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
			    parent.iscReader.SetData(" 03 10 75 25 01 00 00", ucSamKeyCompMethod);   // SAM Key Compilation Method
			    parent.iscReader.SetData(" 03 10 75 26 01 00 00", ucSamCfg);             // SAM Configuration

                // The SAM key number and version for the current key and the new key use four
                // separate fields. Passing them in a different order would point at different SAM
                // keys.
                parent.iscReader.SetData(" 03 10 75 27 01 00 00", ucSamKeyNoCurrentKey);         // SAM Key Number of current Key
                parent.iscReader.SetData(" 03 10 75 28 01 00 00", ucSamKeyVersionCurrentKey);    // SAM Key Version of current Key
                parent.iscReader.SetData(" 03 10 75 29 01 00 00", ucSamKeyNoNewKey);             // SAM Key Number of new Key
                parent.iscReader.SetData(" 03 10 75 30 01 00 00", ucSamKeyVersionNewKey);        // SAM Key Version of new Key
    
                // Same null or empty diversification rule as in Authenticate.
                if (pucDivInput == null)
                {
                    parent.iscReader.SetData(" 03 10 75 08 01 00 00", (byte)0);  // SAM Diversification Data Length
                }
                else
                {
                    parent.iscReader.SetData(" 03 10 75 08 01 00 00", (long)pucDivInput.Length);   // SAM Diversification Data Length
                    if (pucDivInput.Length > 0)
                        parent.iscReader.SetData(" 03 10 75 09 16 00 00", pucDivInput);  // SAM Diversification Data      
                }
            }
            
           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }
        // ******************************************************************
        //
        // GetKeyVersion
        //
        /// <summary>
        /// Get Key Version
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucDESFireKeyNo">DESFire Key No</param>
        /// <param name="pucResponseData">Processed DESFire response data; for NORTAVIO_ISC_LONG_SEND_RESULT_RESPONSE_OK only!</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int GetKeyVersion(byte ucMode, byte ucSlot, byte ucTimeout, byte ucDESFireKeyNo, out byte[] pucResponseData)
        {
            // Same response handling as GetKeySettings: the array stays null unless there is a
            // successful, non-empty response.
            int retVal = 0;
            int adr    = 0;
            UInt32 uiRespLength     = 0;
            pucResponseData         = null;

            // Prepare command sending
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_GetKeyVersion);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            // Chooses which card key's version is read back.
            parent.iscReader.SetData("03 10 41 06 01 00 00", ucDESFireKeyNo);
            
           	// Execute command
            retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;

                // get address of tag data
                adr = FeHexConvert.GetAdrOfID(" 03 10 129 02 01 00 00", 32);
                // A negative address replaces the send result as the return value.
                if (adr < 0)
                    return adr;
            
                // read size of tag data
                parent.iscReader.GetData(" 03 10 129 00 02 00 00", out uiRespLength);
                // A zero length leaves the out array null.
                if (uiRespLength > 0)
                {
                    parent.iscReader.GetData(adr, (int)uiRespLength, 10, out pucResponseData);
                }
            }
            else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);                
            }

			// exit
            return retVal;
        }


        // ******************************************************************
        //
        // CreateApplication
        //
        /// <summary>
        /// Create Application
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucPICCLevelFlags">Specifies e.g. the PICC Level flags</param>
        /// <param name="uiApplicationID">Application ID</param>
        /// <param name="ucKeySetting1">Key Setting 1</param>
        /// <param name="ucKeySetting2">Key Setting 2</param>
        /// <param name="uiISOFileID">ISO File ID (0: none)</param>
        /// <param name="sDFName">DF Name (null: none)</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int CreateApplication(byte ucMode, byte ucSlot, byte ucTimeout, 
                                       byte ucPICCLevelFlags, UInt32 uiApplicationID,
                                       byte ucKeySetting1, byte ucKeySetting2, UInt32 uiISOFileID, string sDFName)
        {
            // A null DF name throws before any field is written. An empty string is allowed and
            // means no DF name.
            if (sDFName == null)
            {
                throw new NortavioException("DFName object is null!", -121);
            }
            int DFNameLen    = sDFName.Length / 2;

            // always convert Application ID
            UInt32 tempID    = 0;
            // Reverses the 3 low bytes of the application ID before sending, and the top byte is
            // dropped. For example, 0x123456 goes out as 0x563412, and 0xAA123456 also goes out as
            // 0x563412.
            tempID |= (uiApplicationID & 0xFF)    << 16;
            // The middle byte keeps its position. Only the outer two bytes swap.
            tempID |=  uiApplicationID & 0xFF00;
            tempID |= (uiApplicationID & 0xFF0000)>> 16;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_CreateApplication);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 00 01 00 00", ucPICCLevelFlags);     // PICC Level flags
            // This 3-byte field takes the byte-reversed ID built above, not uiApplicationID.
            parent.iscReader.SetData("03 10 41 02 03 00 00", tempID);               // new Application ID	
            parent.iscReader.SetData(" 03 10 76 03 01 00 00", ucKeySetting1);        // Key Setting 1
            parent.iscReader.SetData(" 03 10 76 04 01 00 00", ucKeySetting2);        // Key Setting 2

            // The ISO file ID is sent only when key setting 2 has bit 0x20 set or the PICC level
            // flags have bit 0x01 set. Otherwise uiISOFileID is ignored, even if it is not zero.
            if (((ucKeySetting2 & 0x20) > 0) ||
                ((ucPICCLevelFlags & 0x01) > 0))
            {   
                // Two bytes are sent, so only the low 16 bits of uiISOFileID reach the reader.
                parent.iscReader.SetData(" 03 10 76 05 02 00 00", uiISOFileID);     // ISO File ID	
            }

            // The DF name block is sent if there is a name, or if PICC flag bit 0x02 is set. With
            // the flag set and an empty name, the length sent is 0.
            if ((DFNameLen > 0) || ((ucPICCLevelFlags & 0x02) > 0)) 
            {
                parent.iscReader.SetData(" 03 10 76 07 01 00 00", (byte)DFNameLen);      // DFName length

                // convert string data to byte array
                byte[] tempData = new byte[DFNameLen];
                GetByteArray(sDFName, ref tempData);      // convert string to byte array
                // The DF name field is 16 bytes wide.
                parent.iscReader.SetData(" 03 10 76 08 16 00 00", tempData);     // DFName
            }

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }

        // ******************************************************************
        //
        // DeleteApplication
        //
        /// <summary>
        /// Delete Application
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucPICCLevelFlags">Specifies e.g. the PICC Level flags</param>
        /// <param name="uiApplicationID">Application ID</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int DeleteApplication(byte ucMode, byte ucSlot, byte ucTimeout, 
                                       byte ucPICCLevelFlags, UInt32 uiApplicationID)
        {
            // always convert Application ID
            UInt32 tempID    = 0;
            // Same 3-byte reversal as in CreateApplication. For example, 0x010203 goes out as
            // 0x030201.
            tempID |= (uiApplicationID & 0xFF)    << 16;
            tempID |=  uiApplicationID & 0xFF00;
            tempID |= (uiApplicationID & 0xFF0000)>> 16;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_DeleteApplication);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 00 01 00 00", ucPICCLevelFlags);     // PICC Level flags
            // Sends the reversed ID, so callers pass the ID in its natural order.
            parent.iscReader.SetData("03 10 41 02 03 00 00", tempID);               // Application ID	

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }

        // ******************************************************************
        //
        // GetApplicationIDs
        //
        /// <summary>
        /// Get Application IDs
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucPICCLevelFlags">Specifies e.g. the PICC Level flags</param>
        /// <param name="pucResponseData">Processed DESFire response data; for NORTAVIO_ISC_LONG_SEND_RESULT_RESPONSE_OK only!</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int GetApplicationIDs(byte ucMode, byte ucSlot, byte ucTimeout,
                                       byte ucPICCLevelFlags, out byte[] pucResponseData)
        {
            // Same response handling as GetKeySettings.
            int retVal = 0;
            int adr    = 0;
            UInt32 uiRespLength     = 0;
            pucResponseData         = null;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_GetApplicationIDs);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 00 01 00 00", ucPICCLevelFlags);     // PICC Level flags

           	// Execute command
            retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;

                // get address of tag data
                adr = FeHexConvert.GetAdrOfID(" 03 10 129 02 01 00 00", 32);
                // A negative address replaces the send result as the return value.
                if (adr < 0)
                    return adr;
            
                // read size of tag data
                parent.iscReader.GetData(" 03 10 129 00 02 00 00", out uiRespLength);
                // A zero length leaves the out array null.
                if (uiRespLength > 0)
                {
                    parent.iscReader.GetData(adr, (int)uiRespLength, 10, out pucResponseData);
                }
            }
            else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);                
            }

			// exit
            return retVal;
        }


        // ******************************************************************
        //
        // FreeMemory
        //
        /// <summary>
        /// Free Memory
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucPICCLevelFlags">Specifies e.g. the PICC Level flags</param>
        /// <param name="pucResponseData">Processed DESFire response data; for NORTAVIO_ISC_LONG_SEND_RESULT_RESPONSE_OK only!</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int FreeMemory(byte ucMode, byte ucSlot, byte ucTimeout, byte ucPICCLevelFlags, 
                                out byte[] pucResponseData)
        {
            // Same response handling as GetKeySettings.
            int retVal = 0;
            int adr    = 0;
            UInt32 uiRespLength     = 0;
            pucResponseData         = null;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_FreeMemory);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 00 01 00 00", ucPICCLevelFlags);     // PICC Level flags

           	// Execute command
            retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;

                // get address of tag data
                adr = FeHexConvert.GetAdrOfID(" 03 10 129 02 01 00 00", 32);
                // A negative address replaces the send result as the return value.
                if (adr < 0)
                    return adr;
            
                // read size of tag data
                parent.iscReader.GetData(" 03 10 129 00 02 00 00", out uiRespLength);
                // A zero length leaves the out array null.
                if (uiRespLength > 0)
                {
                    parent.iscReader.GetData(adr, (int)uiRespLength, 10, out pucResponseData);
                }
            }
            else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);                
            }

			// exit
            return retVal;
        }


        // ******************************************************************
        //
        // GetDFNames
        //
        /// <summary>
        /// Get DF Names
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucPICCLevelFlags">Specifies e.g. the PICC Level flags</param>
        /// <param name="pucResponseData">Processed DESFire response data; for NORTAVIO_ISC_LONG_SEND_RESULT_RESPONSE_OK only!</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int GetDFNames(byte ucMode, byte ucSlot, byte ucTimeout,
                                byte ucPICCLevelFlags, out byte[] pucResponseData)
        {
            // Same response handling as GetKeySettings.
            int retVal = 0;
            int adr    = 0;
            UInt32 uiRespLength     = 0;
            pucResponseData         = null;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_GetDFNames);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 00 01 00 00", ucPICCLevelFlags);     // PICC Level flags

           	// Execute command
            retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;

                // get address of tag data
                adr = FeHexConvert.GetAdrOfID(" 03 10 129 02 01 00 00", 32);
                // A negative address replaces the send result as the return value.
                if (adr < 0)
                    return adr;
            
                // read size of tag data
                parent.iscReader.GetData(" 03 10 129 00 02 00 00", out uiRespLength);
                // A zero length leaves the out array null.
                if (uiRespLength > 0)
                {
                    parent.iscReader.GetData(adr, (int)uiRespLength, 10, out pucResponseData);
                }
            }
            else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);                
            }

			// exit
            return retVal;
        }

        // ******************************************************************
        //
        // SelectApplication
        //
        /// <summary>
        /// Select Application
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucPICCLevelFlags">Specifies e.g. the PICC Level flags</param>
        /// <param name="uiApplicationID">Application ID</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int SelectApplication(byte ucMode, byte ucSlot, byte ucTimeout,
                                       byte ucPICCLevelFlags, UInt32 uiApplicationID)
        {
            // always convert Application ID
            UInt32 tempID    = 0;
            // Same 3-byte reversal as in CreateApplication. Select, create and delete must all use
            // the same conversion to reach the same application.
            tempID |= (uiApplicationID & 0xFF)    << 16;
            tempID |=  uiApplicationID & 0xFF00;
            tempID |= (uiApplicationID & 0xFF0000)>> 16;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_SelectApplication);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 00 01 00 00", ucPICCLevelFlags);     // PICC Level flags
            // Sends the reversed ID.
            parent.iscReader.SetData("03 10 41 02 03 00 00", tempID);               // Application ID	

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }

        // ******************************************************************
        //
        // FormatPICC
        //
        /// <summary>
        /// Format PICC
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucPICCLevelFlags">Specifies e.g. the PICC Level flags</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int FormatPICC(byte ucMode, byte ucSlot, byte ucTimeout, byte ucPICCLevelFlags)
        {
            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_FormatPICC);
            // Only the header and PICC flags are sent, with no other parameters.
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 00 01 00 00", ucPICCLevelFlags);     // PICC Level flags

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }

        // ******************************************************************
        //
        // GetVersion
        //
        /// <summary>
        /// Get Version
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucPICCLevelFlags">Specifies e.g. the PICC Level flags</param>
        /// <param name="pucResponseData">Processed DESFire response data; for NORTAVIO_ISC_LONG_SEND_RESULT_RESPONSE_OK only!</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int GetVersion(byte ucMode, byte ucSlot, byte ucTimeout, byte ucPICCLevelFlags,
                                out byte[] pucResponseData)
        {
            // Same response handling as GetKeySettings.
            int retVal = 0;
            int adr    = 0;
            UInt32 uiRespLength     = 0;
            pucResponseData         = null;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_GetVersion);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 00 01 00 00", ucPICCLevelFlags);     // PICC Level flags

           	// Execute command
            retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;

                // get address of tag data
                adr = FeHexConvert.GetAdrOfID(" 03 10 129 02 01 00 00", 32);
                // A negative address replaces the send result as the return value.
                if (adr < 0)
                    return adr;
            
                // read size of tag data
                parent.iscReader.GetData(" 03 10 129 00 02 00 00", out uiRespLength);
                // A zero length leaves the out array null.
                if (uiRespLength > 0)
                {
                    parent.iscReader.GetData(adr, (int)uiRespLength, 10, out pucResponseData);
                }
            }
            else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);                
            }

			// exit
            return retVal;
        }

        // ******************************************************************
        //
        // GetCardUID
        //
        /// <summary>
        /// Get Card UID
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucPICCLevelFlags">Specifies e.g. the PICC Level flags</param>
        /// <param name="pucResponseData">Processed DESFire response data; for NORTAVIO_ISC_LONG_SEND_RESULT_RESPONSE_OK only!</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int GetCardUID(byte ucMode, byte ucSlot, byte ucTimeout, byte ucPICCLevelFlags, 
                                out byte[] pucResponseData)
        {
            // Same response handling as GetKeySettings.
            int retVal = 0;
            int adr    = 0;
            UInt32 uiRespLength     = 0;
            pucResponseData         = null;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_GetCardUID);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 00 01 00 00", ucPICCLevelFlags);     // PICC Level flags

           	// Execute command
            retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;

                // get address of tag data
                adr = FeHexConvert.GetAdrOfID(" 03 10 129 02 01 00 00", 32);
                // A negative address replaces the send result as the return value.
                if (adr < 0)
                    return adr;
            
                // read size of tag data
                parent.iscReader.GetData(" 03 10 129 00 02 00 00", out uiRespLength);
                // A zero length leaves the out array null.
                if (uiRespLength > 0)
                {
                    parent.iscReader.GetData(adr, (int)uiRespLength, 10, out pucResponseData);
                }
            }
            else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);                
            }

			// exit
            return retVal;
        }

        // ******************************************************************
        //
        // SetConfiguration
        //
        /// <summary>
        /// Set Configuration
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucPICCLevelFlags">Specifies e.g. the PICC Level flags</param>
        /// <param name="pucRequestData">Request Data (null: none)</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int SetConfiguration(byte ucMode, byte ucSlot, byte ucTimeout, byte ucPICCLevelFlags, 
                                      byte[] pucRequestData)
        {
            // Null throws before any field is written.
            if (pucRequestData == null)
                throw new NortavioException("RequestData object is null!", -121);

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_SetConfiguration);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 00 01 00 00", ucPICCLevelFlags);     // PICC Level flags

            // The first byte selects the layout of the rest. An empty array throws
            // IndexOutOfRangeException here, after the header fields have already been written.
            byte Option = pucRequestData[0];
            parent.iscReader.SetData(" 03 10 76 24 01 00 00", Option);

            // Option 0 uses only byte 1. Any bytes after it are ignored.
            if (Option == 0)
            {
                // At least 2 bytes are needed: the option byte and the chosen configuration.
                if (pucRequestData.Length < 2)
                    throw new NortavioException("RequestData has too little data! Exactly 2 bytes requested.", -105);
                parent.iscReader.SetData(" 03 10 76 25 01 00 00", pucRequestData[1]);     // chosen configuration
            }
            else if (Option == 1)
            {
                // Option 1 needs at least 26 bytes: option, configuration, and 24 bytes of card
                // configuration.
                if (pucRequestData.Length < 26)
                    throw new NortavioException("RequestData has too little data! Exactly 26 bytes requested.", -105);
                // Copies everything after the first two bytes. For a 26-byte array that is 24
                // bytes. A longer array copies more than the 24-byte field holds.
                byte[] tempData = new byte[pucRequestData.Length-2];
                Array.Copy(pucRequestData, 2, tempData, 0, pucRequestData.Length - 2);

                // The chosen configuration goes into a different field (26) than in option 0 (25).
                parent.iscReader.SetData(" 03 10 76 26 01 00 00", pucRequestData[1]);     // chosen configuration
                parent.iscReader.SetData(" 03 10 77 03 24 00 00", tempData);           // Card Configuration
            }
            else
            {
                // Any other option takes 6 to 21 bytes in total, which gives 5 to 20 data bytes
                // after the option byte.
                if ((pucRequestData.Length < 6) || (pucRequestData.Length > 21))
                    throw new NortavioException("RequestData has too little or too much data! 5..20 bytes requested.", -105);
                // Drops only the option byte. For example, 21 input bytes give 20 bytes, which
                // fills the 20-byte field.
                byte[] tempData = new byte[pucRequestData.Length - 1];
                Array.Copy(pucRequestData, 1, tempData, 0, pucRequestData.Length - 1);
                parent.iscReader.SetData(" 03 10 78 00 20 00 00", tempData);           // Configuration (UID, ATS)
            }

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }


        // ******************************************************************
        //
        // ChangeFileSettings
        //
        /// <summary>
        /// Change File Settings
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucApplicationLevelFlags">Specifies e.g. the Application Level flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="ucNewFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="ucNewFileReadWriteAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucNewFileChangeAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucNewFileReadAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucNewFileWriteAccessRights">File Access Rights of the tag file</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int ChangeFileSettings(byte ucMode, byte ucSlot, byte ucTimeout,
                                        byte ucApplicationLevelFlags, byte ucFileNo, byte ucNewFileCommSettings,
                                        byte ucNewFileReadWriteAccessRights, byte ucNewFileChangeAccessRights,
                                        byte ucNewFileReadAccessRights, byte ucNewFileWriteAccessRights)
        {
            // Packs four 4-bit access rights into two bytes, high nibble first. For example, RW=1
            // and Change=0 give 0x10, and Read=2 and Write=3 give 0x23. Only the low 4 bits of
            // each argument are used.
            byte[] tempData = new byte[2];
            tempData[0] = (byte)((ucNewFileReadWriteAccessRights & 0x0f) << 4 | (ucNewFileChangeAccessRights & 0x0f));
            tempData[1] = (byte)((ucNewFileReadAccessRights & 0x0f) << 4 | (ucNewFileWriteAccessRights & 0x0f));

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_ChangeFileSettings);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 01 01 00 00", ucApplicationLevelFlags);  // Application Level flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                 // Service file number
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucNewFileCommSettings);    // new File Communication Settings	
            // The two packed bytes go into one 2-byte field. Their order must be [RW|Change], then
            // [Read|Write].
            parent.iscReader.SetData("03 10 42 00 02 00 00", tempData);                 // new File Access Rights

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }


        // ******************************************************************
        //
        // GetFileIDs
        //
        /// <summary>
        /// Get File IDs
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucApplicationLevelFlags">Specifies e.g. the Application Level flags</param>
        /// <param name="pucResponseData">Processed DESFire response data; for NORTAVIO_ISC_LONG_SEND_RESULT_RESPONSE_OK only!</param>        
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int GetFileIDs(byte ucMode, byte ucSlot, byte ucTimeout, byte ucApplicationLevelFlags,
                                out byte[] pucResponseData)
        {
            // Same response handling as GetKeySettings.
            int retVal = 0;
            int adr    = 0;
            UInt32 uiRespLength     = 0;
            pucResponseData         = null;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_GetFileIDs);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 01 01 00 00", ucApplicationLevelFlags);     // Application Level flags

           	// Execute command
            retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;

                // get address of tag data
                adr = FeHexConvert.GetAdrOfID(" 03 10 129 02 01 00 00", 32);
                // A negative address replaces the send result as the return value.
                if (adr < 0)
                    return adr;
            
                // read size of tag data
                parent.iscReader.GetData(" 03 10 129 00 02 00 00", out uiRespLength);
                // A zero length leaves the out array null.
                if (uiRespLength > 0)
                {
                    parent.iscReader.GetData(adr, (int)uiRespLength, 10, out pucResponseData);
                }
            }
            else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);                
            }

			// exit
            return retVal;
        }


        // ******************************************************************
        //
        // GetFileSettings
        //
        /// <summary>
        /// Get File Settings
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucApplicationLevelFlags">Specifies e.g. the Application Level flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="pucResponseData">Processed DESFire response data; for NORTAVIO_ISC_LONG_SEND_RESULT_RESPONSE_OK only!</param>        
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int GetFileSettings(byte ucMode, byte ucSlot, byte ucTimeout, byte ucApplicationLevelFlags, byte ucFileNo,
                                     out byte[] pucResponseData)
        {
            // Same response handling as GetKeySettings.
            int retVal = 0;
            int adr    = 0;
            UInt32 uiRespLength     = 0;
            pucResponseData         = null;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_GetFileSettings);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 01 01 00 00", ucApplicationLevelFlags);     // Application Level flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                     // Service file number

           	// Execute command
            retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;

                // get address of tag data
                adr = FeHexConvert.GetAdrOfID(" 03 10 129 02 01 00 00", 32);
                // A negative address replaces the send result as the return value.
                if (adr < 0)
                    return adr;
            
                // read size of tag data
                parent.iscReader.GetData(" 03 10 129 00 02 00 00", out uiRespLength);
                // A zero length leaves the out array null.
                if (uiRespLength > 0)
                {
                    parent.iscReader.GetData(adr, (int)uiRespLength, 10, out pucResponseData);
                }
            }
            else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);                
            }

			// exit
            return retVal;
        }

        // ******************************************************************
        //
        // CreateStdDataFile
        //
        /// <summary>
        /// Create Standard Data File
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucApplicationLevelFlags">Specifies e.g. the Application Level flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="uiISOFileID">New ISO File ID (manual mode only, null: none)</param>
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="ucFileReadWriteAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileChangeAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileReadAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileWriteAccessRights">File Access Rights of the tag file</param>
        /// <param name="uiFileSize">File Size</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int CreateStdDataFile(byte ucMode, byte ucSlot, byte ucTimeout, byte ucApplicationLevelFlags,
                                       byte ucFileNo, UInt32 uiISOFileID, byte ucFileCommSettings,
                                       byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights,
                                       byte ucFileReadAccessRights, byte ucFileWriteAccessRights,
                                       UInt32 uiFileSize)
        {
            // Same nibble packing as in ChangeFileSettings.
            byte[] tempData = new byte[2];
            tempData[0] = (byte)((ucFileReadWriteAccessRights & 0x0f) << 4 | (ucFileChangeAccessRights & 0x0f));
            tempData[1] = (byte)((ucFileReadAccessRights & 0x0f) << 4 | (ucFileWriteAccessRights & 0x0f));

            // always convert file size
            UInt32 tempSize  = 0;
            // Reverses the 3 low bytes of the file size, and the top byte is dropped. For example,
            // 256 (0x000100) goes out as 0x000100, while 0x000020 goes out as 0x200000.
            tempSize |= (uiFileSize & 0xFF)    << 16;
            tempSize |=  uiFileSize & 0xFF00;
            tempSize |= (uiFileSize & 0xFF0000)>> 16;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_CreateStdDataFile);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 01 01 00 00", ucApplicationLevelFlags);     // Application Level flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                     // Service file number
            // The ISO file ID is sent only when application flag bit 0x01 is set. Otherwise
            // uiISOFileID is ignored.
            if ((ucApplicationLevelFlags & 0x01) > 0)
            {   
                parent.iscReader.SetData(" 03 10 76 05 02 00 00", uiISOFileID);              // new ISO File ID manual mode only	
            }
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);           // new File Communication Settings
            parent.iscReader.SetData("03 10 42 00 02 00 00", tempData);                     // File Access Rights
            // This 3-byte field takes the reversed size.
            parent.iscReader.SetData(" 03 10 77 00 03 00 00", tempSize);                     // File Size

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }


        // ******************************************************************
        //
        // CreateBackupDataFile
        //
        /// <summary>
        /// Create Backup Data File
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucApplicationLevelFlags">Specifies e.g. the Application Level flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="uiISOFileID">New ISO File ID (manual mode only, null: none)</param>
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="ucFileReadWriteAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileChangeAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileReadAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileWriteAccessRights">File Access Rights of the tag file</param>
        /// <param name="uiFileSize">File Size</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int CreateBackupDataFile(byte ucMode, byte ucSlot, byte ucTimeout, byte ucApplicationLevelFlags,
                                          byte ucFileNo, UInt32 uiISOFileID, byte ucFileCommSettings,
                                          byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights,
                                          byte ucFileReadAccessRights, byte ucFileWriteAccessRights,
                                          UInt32 uiFileSize)
        {
            // Same nibble packing as in ChangeFileSettings.
            byte[] tempData = new byte[2];
            tempData[0] = (byte)((ucFileReadWriteAccessRights & 0x0f) << 4 | (ucFileChangeAccessRights & 0x0f));
            tempData[1] = (byte)((ucFileReadAccessRights & 0x0f) << 4 | (ucFileWriteAccessRights & 0x0f));

            // always convert file size
            UInt32 tempSize  = 0;
            // Same 3-byte reversal as in CreateStdDataFile.
            tempSize |= (uiFileSize & 0xFF)    << 16;
            tempSize |=  uiFileSize & 0xFF00;
            tempSize |= (uiFileSize & 0xFF0000)>> 16;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_CreateBackupDataFile);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 01 01 00 00", ucApplicationLevelFlags);     // Application Level flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                     // Service file number
            // The ISO file ID is sent only when application flag bit 0x01 is set.
            if ((ucApplicationLevelFlags & 0x01) > 0)
            {   
                parent.iscReader.SetData(" 03 10 76 05 02 00 00", uiISOFileID);              // new ISO File ID manual mode only	
            }
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);           // new File Communication Settings        
            parent.iscReader.SetData("03 10 42 00 02 00 00", tempData);                     // File Access Rights
            parent.iscReader.SetData(" 03 10 77 00 03 00 00", tempSize);                     // File Size

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }

        // ******************************************************************
        //
        // CreateValueFile
        //
        /// <summary>
        /// Create Value File
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucApplicationLevelFlags">Specifies e.g. the Application Level flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="ucFileReadWriteAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileChangeAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileReadAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileWriteAccessRights">File Access Rights of the tag file</param>
        /// <param name="uiLowerLimit">FIle Lower Limit</param>
        /// <param name="uiUpperLimit">FIle Upper Limit</param>
        /// <param name="uiValue">FIle Value</param>
        /// <param name="ucLimitedCreditEnabled">FIle Credit Enabled</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int CreateValueFile(byte ucMode, byte ucSlot, byte ucTimeout, byte ucApplicationLevelFlags,
                                     byte ucFileNo, byte ucFileCommSettings,
                                     byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights,
                                     byte ucFileReadAccessRights, byte ucFileWriteAccessRights,
                                     UInt32 uiLowerLimit, UInt32 uiUpperLimit, UInt32 uiValue, byte ucLimitedCreditEnabled)
        {
            // Same nibble packing as in ChangeFileSettings.
            byte[] tempData = new byte[2];
            tempData[0] = (byte)((ucFileReadWriteAccessRights & 0x0f) << 4 | (ucFileChangeAccessRights & 0x0f));
            tempData[1] = (byte)((ucFileReadAccessRights & 0x0f) << 4 | (ucFileWriteAccessRights & 0x0f));

            // always convert Limits
            UInt32 templo  = 0;
            // Reverses all 4 bytes of the lower limit. For example, 100 (0x00000064) goes out as
            // 0x64000000.
            templo |= (uiLowerLimit & 0xFF)       << 24;
            templo |= (uiLowerLimit & 0xFF00)     << 8;
            templo |= (uiLowerLimit & 0xFF0000)   >> 8;
            templo |= (uiLowerLimit & 0xFF000000) >> 24;

            UInt32 tempup  = 0;
            // Same 4-byte reversal for the upper limit.
            tempup |= (uiUpperLimit & 0xFF)       << 24;
            tempup |= (uiUpperLimit & 0xFF00)     << 8;
            tempup |= (uiUpperLimit & 0xFF0000)   >> 8;
            tempup |= (uiUpperLimit & 0xFF000000) >> 24;

            // always convert value
            UInt32 tempval  = 0;
            // Same 4-byte reversal for the starting value. Unlike the 3-byte fields, no byte is
            // dropped here.
            tempval |= (uiValue & 0xFF)       << 24;
            tempval |= (uiValue & 0xFF00)     << 8;
            tempval |= (uiValue & 0xFF0000)   >> 8;
            tempval |= (uiValue & 0xFF000000) >> 24;


            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_CreateValueFile);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 01 01 00 00", ucApplicationLevelFlags);     // Application Level flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                     // Service file number
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);           // new File Communication Settings
            parent.iscReader.SetData("03 10 42 00 02 00 00", tempData);                     // File Access Rights
            // The limits and the value each go into their own 4-byte field, as reversed values.
            parent.iscReader.SetData(" 03 10 78 20 04 00 00", templo);                       // Lower Limit
            parent.iscReader.SetData(" 03 10 78 24 04 00 00", tempup);                       // Upper Limit
            parent.iscReader.SetData(" 03 10 78 28 04 00 00", tempval);                      // Value 
            // Passed through as given, with no check on its range.
            parent.iscReader.SetData(" 03 10 76 27 01 00 00", ucLimitedCreditEnabled);       // Limited Credit Enabled 

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }


        // ******************************************************************
        //
        // CreateLinearRecordFile
        //
        /// <summary>
        /// Create Linear Record File
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucApplicationLevelFlags">Specifies e.g. the Application Level flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="uiISOFileID">New ISO File ID (manual mode only, null: none)</param>
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="ucFileReadWriteAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileChangeAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileReadAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileWriteAccessRights">File Access Rights of the tag file</param>
        /// <param name="uiRecordSize">Record Size (Bytes)</param>
        /// <param name="uiMaxNoOfRecords">Maximum number of records</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int CreateLinearRecordFile(byte ucMode, byte ucSlot, byte ucTimeout, byte ucApplicationLevelFlags,
                                            byte ucFileNo, UInt32 uiISOFileID, byte ucFileCommSettings,
                                            byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights,
                                            byte ucFileReadAccessRights, byte ucFileWriteAccessRights,
                                            UInt32 uiRecordSize, UInt32 uiMaxNoOfRecords)
        {
            // Same nibble packing as in ChangeFileSettings.
            byte[] tempData = new byte[2];
            tempData[0] = (byte)((ucFileReadWriteAccessRights & 0x0f) << 4 | (ucFileChangeAccessRights & 0x0f));
            tempData[1] = (byte)((ucFileReadAccessRights & 0x0f) << 4 | (ucFileWriteAccessRights & 0x0f));

            // always convert Record Size
            UInt32 tempSize  = 0;
            // Same 3-byte reversal as the file size. For example, a record size of 0x000010 goes
            // out as 0x100000.
            tempSize |= (uiRecordSize & 0xFF)    << 16;
            tempSize |=  uiRecordSize & 0xFF00;
            tempSize |= (uiRecordSize & 0xFF0000)>> 16;

            // always convert max number of records
            UInt32 tempRecords  = 0;
            // The record count gets the same 3-byte reversal.
            tempRecords |= (uiMaxNoOfRecords & 0xFF)    << 16;
            tempRecords |=  uiMaxNoOfRecords & 0xFF00;
            tempRecords |= (uiMaxNoOfRecords & 0xFF0000)>> 16;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_CreateLinearRecordFile);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 01 01 00 00", ucApplicationLevelFlags);     // Application Level flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                     // Service file number
            // The ISO file ID is sent only when application flag bit 0x01 is set.
            if ((ucApplicationLevelFlags & 0x01) > 0)
            {   
                parent.iscReader.SetData(" 03 10 76 05 02 00 00", uiISOFileID);              // new ISO File ID manual mode only	
            }
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);           // new File Communication Settings     
            parent.iscReader.SetData("03 10 42 00 02 00 00", tempData);                     // File Access Rights
            // These fields take the reversed values. ReadRecords writes the same field numbers
            // without reversal.
            parent.iscReader.SetData("03 10 41 21 03 00 00", tempSize);                     // Record Size (Bytes) 
            parent.iscReader.SetData("03 10 41 18 03 00 00", tempRecords);                  // Max number of records	

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }


        // ******************************************************************
        //
        // CreateCyclicRecordFile
        //
        /// <summary>
        /// Create Cyclic Record File
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucApplicationLevelFlags">Specifies e.g. the Application Level flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="uiISOFileID">New ISO File ID (manual mode only, null: none)</param>
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="ucFileReadWriteAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileChangeAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileReadAccessRights">File Access Rights of the tag file</param>
        /// <param name="ucFileWriteAccessRights">File Access Rights of the tag file</param>
        /// <param name="uiRecordSize">Record Size (Bytes)</param>
        /// <param name="uiMaxNoOfRecords">Maximum number of records</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int CreateCyclicRecordFile(byte ucMode, byte ucSlot, byte ucTimeout, byte ucApplicationLevelFlags,
                                            byte ucFileNo, UInt32 uiISOFileID, byte ucFileCommSettings,
                                            byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights,
                                            byte ucFileReadAccessRights, byte ucFileWriteAccessRights,
                                            UInt32 uiRecordSize, UInt32 uiMaxNoOfRecords)
        {
            // Same nibble packing as in ChangeFileSettings.
            byte[] tempData = new byte[2];
            tempData[0] = (byte)((ucFileReadWriteAccessRights & 0x0f) << 4 | (ucFileChangeAccessRights & 0x0f));
            tempData[1] = (byte)((ucFileReadAccessRights & 0x0f) << 4 | (ucFileWriteAccessRights & 0x0f));

            // always convert Record Size
            UInt32 tempSize  = 0;
            // Same 3-byte reversal as in CreateLinearRecordFile.
            tempSize |= (uiRecordSize & 0xFF)    << 16;
            tempSize |=  uiRecordSize & 0xFF00;
            tempSize |= (uiRecordSize & 0xFF0000)>> 16;

            // always convert max number of records
            UInt32 tempRecords  = 0;
            // Same 3-byte reversal for the record count.
            tempRecords |= (uiMaxNoOfRecords & 0xFF)    << 16;
            tempRecords |=  uiMaxNoOfRecords & 0xFF00;
            tempRecords |= (uiMaxNoOfRecords & 0xFF0000)>> 16;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_CreateCyclicRecordFile);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 01 01 00 00", ucApplicationLevelFlags);     // Application Level flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                     // Service file number
            // The ISO file ID is sent only when application flag bit 0x01 is set.
            if ((ucApplicationLevelFlags & 0x01) > 0)
            {   
                parent.iscReader.SetData(" 03 10 76 05 02 00 00", uiISOFileID);              // new ISO File ID manual mode only	
            }
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);           // new File Communication Settings   
            parent.iscReader.SetData("03 10 42 00 02 00 00", tempData);                     // File Access Rights
            parent.iscReader.SetData("03 10 41 21 03 00 00", tempSize);                     // Record Size (Bytes) 
            parent.iscReader.SetData("03 10 41 18 03 00 00", tempRecords);                  // Max number of records	

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }


        // ******************************************************************
        //
        // DeleteFile
        //
        /// <summary>
        /// Delete File
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucApplicationLevelFlags">Specifies e.g. the Application Level flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int DeleteFile(byte ucMode, byte ucSlot, byte ucTimeout, byte ucApplicationLevelFlags,
                                byte ucFileNo)
        {
            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_DeleteFile);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 01 01 00 00", ucApplicationLevelFlags); // Application Level flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                 // Service file number

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }


        // ******************************************************************
        //
        // GetISOFileIDs
        //
        /// <summary>
        /// Get ISO File IDs
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucApplicationLevelFlags">Specifies e.g. the Application Level flags</param>
        /// <param name="pucResponseData">Processed DESFire response data; for NORTAVIO_ISC_LONG_SEND_RESULT_RESPONSE_OK only!</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int GetISOFileIDs(byte ucMode, byte ucSlot, byte ucTimeout, byte ucApplicationLevelFlags,
                                   out byte[] pucResponseData)
        {
            // Same response handling as GetKeySettings.
            int retVal = 0;
            int adr    = 0;
            UInt32 uiRespLength     = 0;
            pucResponseData         = null;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_GetISOFileIDs);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 01 01 00 00", ucApplicationLevelFlags);     // Application Level flags

           	// Execute command
            retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;

                // get address of tag data
                adr = FeHexConvert.GetAdrOfID(" 03 10 129 02 01 00 00", 32);
                // A negative address replaces the send result as the return value.
                if (adr < 0)
                    return adr;
            
                // read size of tag data
                parent.iscReader.GetData(" 03 10 129 00 02 00 00", out uiRespLength);
                // A zero length leaves the out array null.
                if (uiRespLength > 0)
                {
                    parent.iscReader.GetData(adr, (int)uiRespLength, 10, out pucResponseData);
                }
            }
            else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);                
            }

			// exit
            return retVal;
        }


        // ******************************************************************
        //
        // ReadStandardData
        //
        /// <summary>
        /// Read Standard Data
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucDataManipulationFlags">Specifies e.g. the Data Manipulation flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="uiFileOffset">File Offset</param>
        /// <param name="uiFileLen">File Length (bytes)</param>
        /// <param name="pucFileData">File Data</param>        
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int ReadStandardData(byte ucMode, byte ucSlot, byte ucTimeout, 
                                      byte ucDataManipulationFlags, byte ucFileNo, byte ucFileCommSettings,
                                      UInt32 uiFileOffset, UInt32 uiFileLen, out byte[] pucFileData)
        {
            // The data stays null unless the send succeeds.
            pucFileData = null;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_ReadStandardData);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 02 01 00 00", ucDataManipulationFlags);  // Data Manipulation flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                 // Service file number
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);       // File Communication Settings	
            // The offset and length are sent as given, not byte-reversed.
            parent.iscReader.SetData("03 10 41 09 03 00 00", uiFileOffset);             // File Offset
            parent.iscReader.SetData("03 10 41 12 03 00 00", uiFileLen);                // Read File Length

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	if (retVal == 0)
            {
                // This allocation is replaced by the out argument of the next call.
                pucFileData = new byte[uiFileLen];
                // Reads uiFileLen bytes starting at uiFileOffset from the table item's receive
                // data (ID 0x04000001). The offset therefore indexes the local buffer as well as
                // the file.
                parent.iscReader.GetTableDataAddressed((int)parent.tabItem.tabIndex,
                                                       2,
                                                       0x04000001L,
                                                       (int)uiFileOffset, (int)uiFileLen, out pucFileData);

                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }
        // ******************************************************************
        //
        // WriteStandardData
        //
        /// <summary>
        /// Write Standard Data
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucDataManipulationFlags">Specifies e.g. the Data Manipulation flags </param>
        /// <param name="ucFileNo">Service file number</param >
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="uiFileOffset">File Offset</param>
        /// <param name="uiFileLen">File Length (bytes)</param>
        /// <param name="pucFileData">File Data</param>        
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int WriteStandardData(byte ucMode, byte ucSlot, byte ucTimeout, 
                                       byte ucDataManipulationFlags, byte ucFileNo, byte ucFileCommSettings,
                                       UInt32 uiFileOffset, UInt32 uiFileLen, byte[] pucFileData)
        {
            // Returns -104 before any field is written if offset plus length would pass the end of
            // the transmit buffer. For example, offset 10 and length 20 need a buffer of at least
            // 30 bytes. The sum is unsigned 32-bit.
            if (uiFileOffset + uiFileLen > parent.tabItem.txPubData.Length)
            {
                return -104;
            }

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_WriteStandardData);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 02 01 00 00", ucDataManipulationFlags);     // Data Manipulation flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                     // Service file number
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);           // File Communication Settings	
            // The offset and length are sent as given, not byte-reversed.
            parent.iscReader.SetData("03 10 41 09 03 00 00", uiFileOffset);                 // File Offset
            parent.iscReader.SetData("03 10 41 12 03 00 00", uiFileLen);                    // Write File Length

            // The data is placed into the transmit buffer (ID 0x04000002) at the same offset as in
            // the file. That is why the bounds check above includes the offset.
            parent.iscReader.SetTableDataAddressed((int)parent.tabItem.tabIndex,
                                                   2,
                                                   0x04000002L,
                                                   (int)uiFileOffset, (int)uiFileLen, pucFileData);

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }


        // ******************************************************************
        //
        // GetValue
        //
        /// <summary>
        /// Get Value
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucDataManipulationFlags">Specifies e.g. the Data Manipulation flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="uiValue">Value</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int GetValue(byte ucMode, byte ucSlot, byte ucTimeout,
                              byte ucDataManipulationFlags, byte ucFileNo, byte ucFileCommSettings,
                              out UInt32 uiValue)
        {
            // Stays 0 unless the send succeeds.
            uiValue = 0;

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_GetValue);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 02 01 00 00", ucDataManipulationFlags);  // Data Manipulation flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                 // Service file number
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);       // File Communication Settings	

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	if (retVal == 0)
            {
                // Reads the value from the table item (ID 0x04000005). No byte reversal is applied
                // here.
                parent.iscReader.GetTableData((int)parent.tabItem.tabIndex,
                                               2,
                                               0x04000005L,
                                               out uiValue);
                // Also stores the value on the table item, so it can be read there later.
                parent.tabItem.DESFire_Value = uiValue;
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }


        // ******************************************************************
        //
        // Credit
        //
        /// <summary>
        /// Credit
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucDataManipulationFlags">Specifies e.g. the Data Manipulation flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="uiCreditValue">Credit Value</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int Credit(byte ucMode, byte ucSlot, byte ucTimeout,
                            byte ucDataManipulationFlags, byte ucFileNo, byte ucFileCommSettings,
                            UInt32 uiCreditValue)
        {
            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_Credit);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 02 01 00 00", ucDataManipulationFlags);  // Data Manipulation flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                 // Service file number
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);       // File Communication Settings	
            // The credit value is sent as given. CreateValueFile, by contrast, reverses its
            // values.
            parent.iscReader.SetData("03 10 41 24 04 00 00", uiCreditValue);            // Credit Value

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }

            return retVal;
        }


        // ******************************************************************
        //
        // Debit
        //
        /// <summary>
        /// Debit
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucDataManipulationFlags">Specifies e.g. the Data Manipulation flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="uiDebitValue">Debit Value</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int Debit(byte ucMode, byte ucSlot, byte ucTimeout,
                           byte ucDataManipulationFlags, byte ucFileNo, byte ucFileCommSettings,
                           UInt32 uiDebitValue)
        {
            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_Debit);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 02 01 00 00", ucDataManipulationFlags);  // Data Manipulation flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                 // Service file number
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);       // File Communication Settings	
            // The debit value is sent as given.
            parent.iscReader.SetData("03 10 41 28 04 00 00", uiDebitValue);             // Debit Value

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }

            return retVal;
        }


        // ******************************************************************
        //
        // LimitedCredit
        //
        /// <summary>
        /// Limited Credit
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucDataManipulationFlags">Specifies e.g. the Data Manipulation flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="uiCreditValue">Credit Value</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int LimitedCredit(byte ucMode, byte ucSlot, byte ucTimeout,
                                   byte ucDataManipulationFlags, byte ucFileNo, byte ucFileCommSettings,
                                   UInt32 uiCreditValue)
        {
            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_LimitedCredit);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 02 01 00 00", ucDataManipulationFlags);  // Data Manipulation flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                 // Service file number
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);       // File Communication Settings	
            // Uses the same field as Credit. Only the command byte differs.
            parent.iscReader.SetData("03 10 41 24 04 00 00", uiCreditValue);            // Credit Value

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }

            return retVal;
        }


        // ******************************************************************
        //
        // WriteRecord
        //
        /// <summary>
        /// Write Record
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucDataManipulationFlags">Specifies e.g. the Data Manipulation flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="uiFileOffset">Record Offset</param>
        /// <param name="uiRecordLen">Record Length (bytes)</param>
        /// <param name="pucRecordData">Record Data</param>        
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int WriteRecord(byte ucMode, byte ucSlot, byte ucTimeout,
                                 byte ucDataManipulationFlags, byte ucFileNo, byte ucFileCommSettings,
                                 UInt32 uiFileOffset, UInt32 uiRecordLen, byte[] pucRecordData)
        {
            // Same offset plus length check against the transmit buffer as in WriteStandardData.
            // It returns -104 before any field is written.
            if (uiFileOffset + uiRecordLen > parent.tabItem.txPubData.Length)
            {
                return -104;
            }

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_WriteRecord);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 02 01 00 00", ucDataManipulationFlags);  // Data Manipulation flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                 // Service file number
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);       // File Communication Settings	
            parent.iscReader.SetData("03 10 41 09 03 00 00", uiFileOffset);             // File Offset
            parent.iscReader.SetData("03 10 41 12 03 00 00", uiRecordLen);              // Record Length

            // The record data is placed at uiFileOffset in the transmit buffer.
            parent.iscReader.SetTableDataAddressed((int)parent.tabItem.tabIndex, 
                                                   2,
                                                   0x04000002L,
                                                   (int)uiFileOffset, (int)uiRecordLen, pucRecordData);

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }


        // ******************************************************************
        //
        // ReadRecords
        //
        /// <summary>
        /// Read Records
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucDataManipulationFlags">Specifies e.g. the Data Manipulation flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <param name="uiRecordOffset">Record Offset</param>
        /// <param name="uiNoOfRecords">Number of Record to read</param>
        /// <param name="uiRecordSize">Record Size</param>
        /// <param name="pucRecordData">Record Data</param>        
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int ReadRecords(byte ucMode, byte ucSlot, byte ucTimeout,
                                 byte ucDataManipulationFlags, byte ucFileNo, byte ucFileCommSettings,
                                 UInt32 uiRecordOffset, UInt32 uiNoOfRecords, UInt32 uiRecordSize, 
                                 out byte[] pucRecordData)
        {
            pucRecordData = null;
            // Returns -104 if the total size (count times record size) is larger than the receive
            // buffer. For example, 4 records of 32 bytes need 128 bytes. The product is unsigned
            // 32-bit.
            if (uiNoOfRecords*uiRecordSize > parent.tabItem.rxPubData.Length)
            {
                return -104;
            }

            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_ReadRecords);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 02 01 00 00", ucDataManipulationFlags);  // Data Manipulation flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                 // Service file number
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);       // File Communication Settings	
            // Offset, count and size are sent as given, not byte-reversed.
            parent.iscReader.SetData("03 10 41 15 03 00 00", uiRecordOffset);           // Record Offset
            parent.iscReader.SetData("03 10 41 18 03 00 00", uiNoOfRecords);            // Read Number of Records
            parent.iscReader.SetData("03 10 41 21 03 00 00", uiRecordSize);             // Record Size

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	if (retVal == 0)
            {
                // This allocation is replaced by the out argument of the next call.
                pucRecordData = new byte[uiNoOfRecords * uiRecordSize];
                // Unlike ReadStandardData, this reads from buffer offset 0. Records always land at
                // the start of the receive data.
                parent.iscReader.GetTableDataAddressed((int)parent.tabItem.tabIndex,
                                                       2,
                                                       0x04000001L,
                                                       0, (int)(uiNoOfRecords * uiRecordSize), 
                                                       out pucRecordData);

                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }


        // ******************************************************************
        //
        // ClearRecordFile
        //
        /// <summary>
        /// Clear Record File
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucDataManipulationFlags">Specifies e.g. the Data Manipulation flags</param>
        /// <param name="ucFileNo">Service file number</param>
        /// <param name="ucFileCommSettings">File Communication Settings of the tag file</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int ClearRecordFile(byte ucMode, byte ucSlot, byte ucTimeout,
                                     byte ucDataManipulationFlags, byte ucFileNo, byte ucFileCommSettings)
        {
            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_ClearRecordFile);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 02 01 00 00", ucDataManipulationFlags);  // Data Manipulation flags
            parent.iscReader.SetData("03 10 41 07 01 00 00", ucFileNo);                 // Service file number
            parent.iscReader.SetData("03 10 41 08 01 00 00", ucFileCommSettings);       // File Communication Settings	

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }


        // ******************************************************************
        //
        // CommitTransaction
        //
        /// <summary>
        /// Commit Transaction
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucDataManipulationFlags">Specifies e.g. the Data Manipulation flags</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int CommitTransaction(byte ucMode, byte ucSlot, byte ucTimeout, byte ucDataManipulationFlags)
        {
            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_CommitTransaction);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 02 01 00 00", ucDataManipulationFlags);  // Data Manipulation flags

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }


        // ******************************************************************
        //
        // AbortTransaction
        //
        /// <summary>
        /// Abort Transaction
        /// </summary>
        /// <param name="ucMode">NORTAVIO_ISC_MIFARE_DESFIRE_MANUAL_MODE (0), NORTAVIO_ISC_MIFARE_DESFIRE_SAM_MODE (1)</param>
        /// <param name="ucSlot">SAM Slot Number</param>
        /// <param name="ucTimeout">Transfer Timeout (RF and SAM)</param>
        /// <param name="ucDataManipulationFlags">Specifies e.g. the Data Manipulation flags</param>
        /// <returns> Execution result (see NortavioIscCoreHost.NORTAVIO_ISC_LongSendResult...)</returns>
        /// <exception cref="NortavioException"> Thrown when a reader error has occurred.</exception>
        internal int AbortTransaction(byte ucMode, byte ucSlot, byte ucTimeout, byte ucDataManipulationFlags)
        {
            // Prepare command sending                    
            parent.iscReader.SetData(" 03 10 75 00 01 00 00", NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.CmdByte_AbortTransaction);
            parent.iscReader.SetData(" 03 10 75 01 01 00 00", ucMode);
            parent.iscReader.SetData(" 03 10 75 02 01 00 00", ucSlot);
            parent.iscReader.SetData(" 03 10 75 03 01 00 00", ucTimeout);
            parent.iscReader.SetData(" 03 10 76 02 01 00 00", ucDataManipulationFlags);  // Data Manipulation flags

           	// Execute command
            int retVal = parent.iscReader.SendProtocol(NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD.NORTAVIO_ISC_TAG_ISO14443_4_MIFARE_DESFire_CMD_CODE);
           	// Same error-state rule as in Authenticate.
           	if (retVal == 0)
            {
                m_ucErrorSource = 0;
                m_uiErrorCode   = 0;
            }
           	else if (retVal == 0x97)
            {
                parent.iscReader.GetData("03 10 44 03 01 00 00", out m_ucErrorSource);
                parent.iscReader.GetData("03 10 44 04 02 00 00", out m_uiErrorCode);
            }
      
            return retVal;
        }

        // ******************************************************************
        // * Help functions
        // ******************************************************************

        // ******************************************************************
        private void GetByteArray(string strHexValue, ref byte[] ByteArray)
        {
            // Decodes hex text two characters per byte. For example, "0A1B" gives 0x0A, 0x1B. The
            // target array must hold at least Length/2 bytes.
            int x = 0;
            for (int i=0; i<strHexValue.Length; i=i+2)
            {
                // An odd-length string makes Substring throw on the last character. A non-hex pair
                // makes Convert.ToByte throw FormatException.
                string strByte = strHexValue.Substring(i, 2);
                ByteArray[x] = Convert.ToByte(strByte, 16);
                x++;
            }
        }
    }
}

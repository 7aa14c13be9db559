/*
 * Exposes DESFire card operations that run through a SAM slot, each as a thin pass-through to the
 * parent handler's impl_C3 object. Every operation follows the same sequence: save the reader
 * port's current "Timeout" parameter as a string, replace it with this object's timeout byte
 * multiplied by 100, call the matching impl_C3 method with the constant 1, the SAM slot number,
 * the raw timeout byte and the caller's arguments, then write the saved string back and return
 * impl_C3's int result unchanged. This class holds only the parent reference and the timeout byte;
 * the reader and impl_C3 are reached through the parent and are therefore shared with it. Error
 * details are not kept here but read back from impl_C3's fields, so they reflect whatever impl_C3
 * last recorded.
 */
using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Holds no card state of its own: every public operation delegates to the parent's impl_C3 and
    /// uses the parent's iscReader only to swap the port timeout around that delegated call.
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_SamCrypto
    {
        
        /// <summary>
        /// Source of both collaborators used by every method: iscReader for the "Timeout" port
        /// parameter and impl_C3 for the actual command and its error fields. It is set once in the
        /// constructor and never reassigned, so all calls on one instance go to the same parent.
        /// </summary>
        private NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire parent;

        /// <summary>
        /// Timeout byte used in two forms on every call: scaled by 100 for the port parameter and
        /// passed unscaled to impl_C3. With the default 30 the port gets "3000" and impl_C3 gets
        /// 30; the largest byte, 255, gives "25500", so the Int32 product cannot overflow.
        /// </summary>
        private byte m_ucTimeout = 30;

        /// <summary>
        /// Internal, so instances are created only from inside this assembly, and the given parent
        /// is stored without a null check; a null parent would surface later as a failure on the
        /// first member access in any method.
        /// </summary>
        internal NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_SamCrypto(NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire parent)
        {
            this.parent = parent;
        }

		/// <summary>
		/// Returns impl_C3's stored error source directly rather than a copy kept by this class, so
		/// the value describes the most recent impl_C3 activity, which may include calls made
		/// through the parent rather than through this wrapper.
		/// </summary>
		public byte GetErrorSource()
        {
            return parent.impl_C3.m_ucErrorSource;
        }

        /// <summary>
        /// Like GetErrorSource, reads the field straight from impl_C3 at call time, so the pair of
        /// values should be read together right after the operation whose outcome is wanted, before
        /// any other impl_C3 call replaces them.
        /// </summary>
        public uint GetErrorCode()
        {
			return parent.impl_C3.m_uiErrorCode;
		}

        /// <summary>
        /// Only stores the byte; nothing is sent to the reader here. The new value takes effect on
        /// the next operation, which derives both the port timeout (value times 100) and the
        /// timeout argument to impl_C3 from it. A value of 0 gives a port timeout of "0" and passes
        /// 0 to impl_C3.
        /// </summary>
        public void SetTimeout(byte Timeout)
        {
            this.m_ucTimeout = Timeout;
        }


        /// <summary>
        /// Authenticates by forwarding the DESFire key number and mode together with the SAM key
        /// number, version, mode and diversification input to impl_C3 in one call. The
        /// diversification array is passed on as given, without a length or null check here.
        /// </summary>
        public int Authenticate(byte ucSamSlotNo,
                                byte ucDESFireAuthMode,
                                byte ucDESFireKeyNo,
                                byte ucSamAuthMode,
                                byte ucSamKeyNo,
                                byte ucSamKeyVersion,
                                byte[] pucSamDiversificationInput)
        {
            // The key option is fixed at 0 for every authentication made through this method;
            // callers have no parameter to change it.
            byte ucDESFireKeyOption = 0;
            // Derives the port timeout from the stored byte; for example SetTimeout(50) makes this
            // 5000, which is written as the string "5000" below.
            Int32 lngTimeout = m_ucTimeout * 100;
            // The previous value is captured as the exact string the reader reports so it can be
            // written back verbatim afterwards, leaving the port as other users of the shared
            // reader expect it.
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            // The raised port timeout must be in place before impl_C3 runs, since the delegated
            // call goes through the same reader whose port parameter is changed here.
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            // The leading 1 is the same constant in every impl_C3 call in this class, and
            // m_ucTimeout is passed unscaled alongside the scaled port value set above.
            int iError = parent.impl_C3.Authenticate(1,
                                                     ucSamSlotNo,
                                                     m_ucTimeout,
                                                     ucDESFireKeyOption,
                                                     ucDESFireAuthMode,
                                                     ucDESFireKeyNo,
                                                     ucSamAuthMode,
                                                     ucSamKeyNo,
                                                     ucSamKeyVersion,
                                                     pucSamDiversificationInput);
            // Restores the saved port timeout on the normal return path so later traffic on the
            // shared reader runs with its earlier setting rather than with this class's value.
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            // The result is impl_C3's return code unchanged; this class adds no interpretation,
            // and details are read afterwards through GetErrorSource and GetErrorCode.
            return iError;
        }


        /// <summary>
        /// Sends the new key settings byte to impl_C3 as given, with no masking or range check
        /// here, inside the same save, raise and restore of the port timeout used by every
        /// operation.
        /// </summary>
        public int ChangeKeySettings(byte ucSamSlotNo,
                                     byte ucNewKeySettings)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.ChangeKeySettings(1,
                                                          ucSamSlotNo,
                                                          m_ucTimeout,
                                                          ucNewKeySettings);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// The response array comes only from impl_C3 through the out parameter; this method
        /// neither allocates nor inspects it, so its length and content depend on what impl_C3
        /// returns.
        /// </summary>
        public int GetKeySettings(byte ucSamSlotNo,
                                  out byte[] pucResponseData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            // Out arguments must be definitely assigned before return, which impl_C3's own out
            // parameter satisfies here, so no default array is created in this method.
            int iError = parent.impl_C3.GetKeySettings(1, 
                                                       ucSamSlotNo,
                                                       m_ucTimeout,
                                                       out pucResponseData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Changes a key using only SAM-side inputs: the compilation method, the SAM configuration
        /// byte, the SAM key numbers and versions for the current and new key, and the
        /// diversification input. The DESFire-side mode, key number and key strings are filled in
        /// locally.
        /// </summary>
        public int ChangeKey(byte ucSamSlotNo,
                             byte ucSamKeyCompilationMethod,
                             byte ucSamCfg,
                             byte ucSamKeyNoCurrentKey,
                             byte ucSamKeyVersionCurrentKey,
                             byte ucSamKeyNoNewKey,
                             byte ucSamKeyVersionNewKey,
                             byte[] pucSamDiversificationInput)
        {
            // DESFire auth mode and key number are fixed at 0 for this path, so the caller cannot
            // select them; only the SAM key identifiers vary between calls.
            byte ucDESFireAuthMode = 0;
            byte ucDESFireKeyNo = 0;

            // The same empty string is passed for both key text arguments of impl_C3.ChangeKey, so
            // no key value is supplied as text from this side.
            string strNewKey = "";
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            // Argument order matters: the DESFire mode and number come before the two strings, and
            // the SAM key fields follow in current-then-new order, each key number before its
            // version.
            int iError = parent.impl_C3.ChangeKey(1,
                                                  ucSamSlotNo,
                                                  m_ucTimeout,
                                                  ucDESFireAuthMode,
                                                  ucDESFireKeyNo,
                                                  strNewKey,
                                                  strNewKey,
                                                  ucSamKeyCompilationMethod,
                                                  ucSamCfg,
                                                  ucSamKeyNoCurrentKey,
                                                  ucSamKeyVersionCurrentKey,
                                                  ucSamKeyNoNewKey,
                                                  ucSamKeyVersionNewKey,
                                                  pucSamDiversificationInput);
            // Written back on the normal return path before the result is returned, exactly as in
            // every other operation here.
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Reads the version of one DESFire key, selected by ucDESFireKeyNo, with the response
        /// bytes passed back to the caller through the out array exactly as impl_C3 delivers them.
        /// </summary>
        public int GetKeyVersion(byte ucSamSlotNo,
                                 byte ucDESFireKeyNo,
                                 out byte[] pucResponseData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.GetKeyVersion(1,
                                                      ucSamSlotNo,
                                                      m_ucTimeout,
                                                      ucDESFireKeyNo,
                                                      out pucResponseData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Forwards the application ID and ISO file ID as uint and the DF name as a string without
        /// conversion or validation here; any encoding or width limits are applied inside impl_C3.
        /// </summary>
        public int CreateApplication(byte ucSamSlotNo,
                                     byte ucPiccLevelFlags,
                                     uint uiApplicationID,
                                     byte ucKeySetting1,
                                     byte ucKeySetting2,
                                     uint uiISOFileID,
                                     string sDFName)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            // The two key setting bytes are passed in the order received, first before second,
            // together with the PICC level flags, after the constant 1, the slot and the raw
            // timeout.
            int iError = parent.impl_C3.CreateApplication(1,
                                                  ucSamSlotNo,
                                                  m_ucTimeout,
                                                  ucPiccLevelFlags,
                                                  uiApplicationID,
                                                  ucKeySetting1,
                                                  ucKeySetting2,
                                                  uiISOFileID,
                                                  sDFName);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Deletes the application identified by uiApplicationID through impl_C3; like all other
        /// operations, only the int code reports success, and nothing is cached or cleared in this
        /// class.
        /// </summary>
        public int DeleteApplication(byte ucSamSlotNo,
                                     byte ucPiccLevelFlags,
                                     uint uiApplicationID)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.DeleteApplication(1,
                                                  ucSamSlotNo,
                                                  m_ucTimeout,
                                                  ucPiccLevelFlags,
                                                  uiApplicationID);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Returns the application ID list as the raw byte array from impl_C3; splitting it into
        /// individual IDs is left to the caller.
        /// </summary>
        public int GetApplicationIDs(byte ucSamSlotNo,
                                     byte ucPiccLevelFlags,
                                     out byte[] pucResponseData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.GetApplicationIDs(1,
                                                  ucSamSlotNo,
                                                  m_ucTimeout,
                                                  ucPiccLevelFlags,
                                                  out pucResponseData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// The free memory result is handed back as bytes rather than a number, so any decoding of
        /// the value is left to the caller.
        /// </summary>
        public int FreeMemory(byte ucSamSlotNo,
                              byte ucPiccLevelFlags,
                              out byte[] pucResponseData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.FreeMemory(1,
                                                   ucSamSlotNo,
                                                   m_ucTimeout,
                                                   ucPiccLevelFlags,
                                                   out pucResponseData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Same shape as GetApplicationIDs: PICC level flags in, raw response bytes out, with the
        /// timeout swap around the single impl_C3 call.
        /// </summary>
        public int GetDFNames(byte ucSamSlotNo,
                              byte ucPiccLevelFlags,
                              out byte[] pucResponseData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.GetDFNames(1,
                                                   ucSamSlotNo,
                                                   m_ucTimeout,
                                                   ucPiccLevelFlags,
                                                   out pucResponseData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Selection state, if any, is kept beyond this class; later file and value operations
        /// carry no application ID, so they rely on whatever application the preceding calls
        /// selected.
        /// </summary>
        public int SelectApplication(byte ucSamSlotNo,
                                     byte ucPiccLevelFlags,
                                     uint uiApplicationID)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.SelectApplication(1,
                                                  ucSamSlotNo,
                                                  m_ucTimeout,
                                                  ucPiccLevelFlags,
                                                  uiApplicationID);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Takes only the slot and PICC level flags; the whole format request is one impl_C3 call
        /// inside the temporary port timeout, and there is no confirmation step in this method.
        /// </summary>
        public int FormatPICC(byte ucSamSlotNo,
                              byte ucPiccLevelFlags)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.FormatPICC(1,
                                           ucSamSlotNo,
                                           m_ucTimeout,
                                           ucPiccLevelFlags);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Version data is returned unparsed through the out array; this method reads none of it.
        /// </summary>
        public int GetVersion(byte ucSamSlotNo,
                              byte ucPiccLevelFlags,
                              out byte[] pucResponseData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.GetVersion(1,
                                                   ucSamSlotNo,
                                                   m_ucTimeout,
                                                   ucPiccLevelFlags,
                                                   out pucResponseData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// The UID is returned as the raw bytes impl_C3 supplies, so its length is whatever that
        /// response contains.
        /// </summary>
        public int GetCardUID(byte ucSamSlotNo,
                              byte ucPiccLevelFlags,
                              out byte[] pucResponseData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.GetCardUID(1,
                                                   ucSamSlotNo,
                                                   m_ucTimeout,
                                                   ucPiccLevelFlags,
                                                   out pucResponseData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// The request data array is forwarded unchanged; this method does not check its length or
        /// content before the call.
        /// </summary>
        public int SetConfiguration(byte ucSamSlotNo, 
                                    byte ucPiccLevelFlags, 
                                    byte[] pucRequestData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.SetConfiguration(1,
                                            ucSamSlotNo,
                                            m_ucTimeout,
                                            ucPiccLevelFlags,
                                            pucRequestData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// All four access rights bytes and the communication settings byte are passed separately
        /// and in a fixed order: read-write, change, read, write. Swapping two arguments at a call
        /// site would compile and silently assign the wrong rights.
        /// </summary>
        public int ChangeFileSettings(byte ucSamSlotNo,
                                      byte ucApplicationLevelFlags,
                                      byte ucFileNo,
                                      byte ucNewFileCommSettings,
                                      byte ucNewFileReadWriteAccessRights,
                                      byte ucNewFileChangeAccessRights,
                                      byte ucNewFileReadAccessRights,
                                      byte ucNewFileWriteAccessRights)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.ChangeFileSettings(1,
                                                           ucSamSlotNo,
                                                           m_ucTimeout,
                                                           ucApplicationLevelFlags,
                                                           ucFileNo,
                                                           ucNewFileCommSettings,
                                                           ucNewFileReadWriteAccessRights,
                                                           ucNewFileChangeAccessRights,
                                                           ucNewFileReadAccessRights,
                                                           ucNewFileWriteAccessRights);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Uses application level flags rather than PICC level flags, and returns the file ID list
        /// as raw bytes from impl_C3.
        /// </summary>
        public int GetFileIDs(byte ucSamSlotNo,
                              byte ucApplicationLevelFlags,
                              out byte[] pucResponseData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.GetFileIDs(1,
                                                   ucSamSlotNo,
                                                   m_ucTimeout,
                                                   ucApplicationLevelFlags,
                                                   out pucResponseData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Takes the file number to query and returns its settings unparsed in the out array.
        /// </summary>
        public int GetFileSettings(byte ucSamSlotNo,
                                   byte ucApplicationLevelFlags,
                                   byte ucFileNo,
                                   out byte[] pucResponseData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.GetFileSettings(1,
                                                        ucSamSlotNo,
                                                        m_ucTimeout,
                                                        ucApplicationLevelFlags,
                                                        ucFileNo,
                                                        out pucResponseData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Creates a standard data file; the size is a uint passed as given, and the access rights
        /// follow the same read-write, change, read, write order as ChangeFileSettings.
        /// </summary>
        public int CreateStdDataFile(byte ucSamSlotNo,
                                     byte ucApplicationLevelFlags,
                                     byte ucFileNo,
                                     uint uiISOFileID,
                                     byte ucFileCommSettings,
                                     byte ucFileReadWriteAccessRights,
                                     byte ucFileChangeAccessRights,
                                     byte ucFileReadAccessRights,
                                     byte ucFileWriteAccessRights,
                                     uint uiFileSize)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.CreateStdDataFile(1,
                                                          ucSamSlotNo,
                                                          m_ucTimeout,
                                                          ucApplicationLevelFlags,
                                                          ucFileNo,
                                                          uiISOFileID,
                                                          ucFileCommSettings,
                                                          ucFileReadWriteAccessRights,
                                                          ucFileChangeAccessRights,
                                                          ucFileReadAccessRights,
                                                          ucFileWriteAccessRights,
                                                          uiFileSize);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Identical parameter list and order to CreateStdDataFile; only the impl_C3 method called
        /// differs, so both can be driven from the same argument set.
        /// </summary>
        public int CreateBackupDataFile(byte ucSamSlotNo,
                                        byte ucApplicationLevelFlags,
                                        byte ucFileNo,
                                        uint uiISOFileID,
                                        byte ucFileCommSettings,
                                        byte ucFileReadWriteAccessRights,
                                        byte ucFileChangeAccessRights,
                                        byte ucFileReadAccessRights,
                                        byte ucFileWriteAccessRights,
                                        uint uiFileSize)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.CreateBackupDataFile(1,
                                                             ucSamSlotNo,
                                                             m_ucTimeout,
                                                             ucApplicationLevelFlags,
                                                             ucFileNo,
                                                             uiISOFileID,
                                                             ucFileCommSettings,
                                                             ucFileReadWriteAccessRights,
                                                             ucFileChangeAccessRights,
                                                             ucFileReadAccessRights,
                                                             ucFileWriteAccessRights,
                                                             uiFileSize);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Unlike the data and record file creators this takes no ISO file ID; after the access
        /// rights it forwards lower limit, upper limit, initial value and the limited credit flag,
        /// in that order.
        /// </summary>
        public int CreateValueFile(byte ucSamSlotNo,
                                   byte ucApplicationLevelFlags,
                                   byte ucFileNo,
                                   byte ucFileCommSettings,
                                   byte ucFileReadWriteAccessRights,
                                   byte ucFileChangeAccessRights,
                                   byte ucFileReadAccessRights,
                                   byte ucFileWriteAccessRights,
                                   uint uiLowerLimit,
                                   uint uiUpperLimit,
                                   uint uiValue,
                                   byte ucLimitedCreditEnabled)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.CreateValueFile(1,
                                                        ucSamSlotNo,
                                                        m_ucTimeout,
                                                        ucApplicationLevelFlags,
                                                        ucFileNo,
                                                        ucFileCommSettings,
                                                        ucFileReadWriteAccessRights,
                                                        ucFileChangeAccessRights,
                                                        ucFileReadAccessRights,
                                                        ucFileWriteAccessRights,
                                                        uiLowerLimit,
                                                        uiUpperLimit,
                                                        uiValue,
                                                        ucLimitedCreditEnabled);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Record size comes before the maximum record count in the argument list; both are uint
        /// and forwarded unchanged.
        /// </summary>
        public int CreateLinearRecordFile(byte ucSamSlotNo,
                                          byte ucApplicationLevelFlags,
                                          byte ucFileNo,
                                          uint uiISOFileID,
                                          byte ucFileCommSettings,
                                          byte ucFileReadWriteAccessRights,
                                          byte ucFileChangeAccessRights,
                                          byte ucFileReadAccessRights,
                                          byte ucFileWriteAccessRights,
                                          uint uiRecordSize,
                                          uint uiMaxNoOfRecords)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.CreateLinearRecordFile(1,
                                                               ucSamSlotNo,
                                                               m_ucTimeout,
                                                               ucApplicationLevelFlags,
                                                               ucFileNo,
                                                               uiISOFileID,
                                                               ucFileCommSettings,
                                                               ucFileReadWriteAccessRights,
                                                               ucFileChangeAccessRights,
                                                               ucFileReadAccessRights,
                                                               ucFileWriteAccessRights,
                                                               uiRecordSize,
                                                               uiMaxNoOfRecords);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }

 
        /// <summary>
        /// Same arguments and order as CreateLinearRecordFile, differing only in the impl_C3 method
        /// it calls.
        /// </summary>
        public int CreateCyclicRecordFile(byte ucSamSlotNo,
                                          byte ucApplicationLevelFlags,
                                          byte ucFileNo,
                                          uint uiISOFileID,
                                          byte ucFileCommSettings,
                                          byte ucFileReadWriteAccessRights,
                                          byte ucFileChangeAccessRights,
                                          byte ucFileReadAccessRights,
                                          byte ucFileWriteAccessRights,
                                          uint uiRecordSize,
                                          uint uiMaxNoOfRecords)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.CreateCyclicRecordFile(1,
                                                               ucSamSlotNo,
                                                               m_ucTimeout,
                                                               ucApplicationLevelFlags,
                                                               ucFileNo,
                                                               uiISOFileID,
                                                               ucFileCommSettings,
                                                               ucFileReadWriteAccessRights,
                                                               ucFileChangeAccessRights,
                                                               ucFileReadAccessRights,
                                                               ucFileWriteAccessRights,
                                                               uiRecordSize,
                                                               uiMaxNoOfRecords);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Removes one file by number within the scope given by the application level flags, using
        /// the same timeout handling as every other operation.
        /// </summary>
        public int DeleteFile(byte ucSamSlotNo,
                              byte ucApplicationLevelFlags,
                              byte ucFileNo)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.DeleteFile(1,
                                           ucSamSlotNo,
                                           m_ucTimeout,
                                           ucApplicationLevelFlags,
                                           ucFileNo);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Returns the list of ISO file IDs as raw bytes; any splitting into individual IDs is left
        /// to the caller.
        /// </summary>
        public int GetISOFileIDs(byte ucSamSlotNo,
                                 byte ucApplicationLevelFlags,
                                 out byte[] pucResponseData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.GetISOFileIDs(1,
                                                      ucSamSlotNo,
                                                      m_ucTimeout,
                                                      ucApplicationLevelFlags,
                                                      out pucResponseData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Reads uiFileLen bytes starting at uiFileOffset, both forwarded unchanged; the returned
        /// array comes from impl_C3 and is not checked against the requested length here.
        /// </summary>
        public int ReadStandardData(byte ucSamSlotNo,
                                    byte ucDataManipulationFlags,
                                    byte ucFileNo,
                                    byte ucFileCommSettings,
                                    uint uiFileOffset,
                                    uint uiFileLen,
                                    out byte[] pucFileData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.ReadStandardData(1,
                                                         ucSamSlotNo,
                                                         m_ucTimeout,
                                                         ucDataManipulationFlags,
                                                         ucFileNo,
                                                         ucFileCommSettings,
                                                         uiFileOffset,
                                                         uiFileLen,
                                                         out pucFileData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }

 
        /// <summary>
        /// The length and the data array are passed separately, and this method does not check that
        /// uiFileLen matches pucFileData.Length; impl_C3 receives both exactly as given.
        /// </summary>
        public int WriteStandardData(byte ucSamSlotNo,
                                     byte ucDataManipulationFlags,
                                     byte ucFileNo,
                                     byte ucFileCommSettings,
                                     uint uiFileOffset,
                                     uint uiFileLen,
                                     byte[] pucFileData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.WriteStandardData(1,
                                                          ucSamSlotNo,
                                                          m_ucTimeout,
                                                          ucDataManipulationFlags,
                                                          ucFileNo,
                                                          ucFileCommSettings,
                                                          uiFileOffset,
                                                          uiFileLen,
                                                          pucFileData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// The value arrives as a uint through the out parameter from impl_C3, so no raw byte
        /// decoding is needed by the caller.
        /// </summary>
        public int GetValue(byte ucSamSlotNo,
                            byte ucDataManipulationFlags,
                            byte ucFileNo,
                            byte ucFileCommSettings,
                            out uint uiValue)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.GetValue(1,
                                                 ucSamSlotNo,
                                                 m_ucTimeout,
                                                 ucDataManipulationFlags,
                                                 ucFileNo,
                                                 ucFileCommSettings,
                                                 out uiValue);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Forwards the debit amount as a uint; whether it takes effect immediately or needs
        /// CommitTransaction is decided outside this class.
        /// </summary>
        public int Debit(byte ucSamSlotNo,
                         byte ucDataManipulationFlags,
                         byte ucFileNo,
                         byte ucFileCommSettings,
                         uint uiDebitValue)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.Debit(1,
                                              ucSamSlotNo,
                                              m_ucTimeout,
                                              ucDataManipulationFlags,
                                              ucFileNo,
                                              ucFileCommSettings,
                                              uiDebitValue);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Same arguments as Debit with a credit amount instead; sign and range are not checked
        /// here.
        /// </summary>
        public int Credit(byte ucSamSlotNo,
                          byte ucDataManipulationFlags,
                          byte ucFileNo,
                          byte ucFileCommSettings,
                          uint uiCreditValue)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.Credit(1,
                                               ucSamSlotNo,
                                               m_ucTimeout,
                                               ucDataManipulationFlags,
                                               ucFileNo,
                                               ucFileCommSettings,
                                               uiCreditValue);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Shares Credit's signature and differs only in calling impl_C3.LimitedCredit.
        /// </summary>
        public int LimitedCredit(byte ucSamSlotNo,
                                 byte ucDataManipulationFlags,
                                 byte ucFileNo,
                                 byte ucFileCommSettings,
                                 uint uiCreditValue)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.LimitedCredit(1,
                                                      ucSamSlotNo,
                                                      m_ucTimeout,
                                                      ucDataManipulationFlags,
                                                      ucFileNo,
                                                      ucFileCommSettings,
                                                      uiCreditValue);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Offset and record length are forwarded separately from the data array, which is not
        /// compared with uiRecordLen here.
        /// </summary>
        public int WriteRecord(byte ucSamSlotNo,
                               byte ucDataManipulationFlags,
                               byte ucFileNo,
                               byte ucFileCommSettings,
                               uint uiFileOffset,
                               uint uiRecordLen,
                               byte[] pucRecordData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.WriteRecord(1,
                                                    ucSamSlotNo,
                                                    m_ucTimeout,
                                                    ucDataManipulationFlags,
                                                    ucFileNo,
                                                    ucFileCommSettings,
                                                    uiFileOffset,
                                                    uiRecordLen,
                                                    pucRecordData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Takes a record offset, a record count and a record size, passed in that order; the
        /// returned bytes are not checked against count times size in this method.
        /// </summary>
        public int ReadRecords(byte ucSamSlotNo,
                               byte ucDataManipulationFlags,
                               byte ucFileNo,
                               byte ucFileCommSettings,
                               uint uiRecordOffset,
                               uint uiNoOfRecords,
                               uint uiRecordSize,
                               out byte[] pucRecordData)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.ReadRecords(1,
                                                    ucSamSlotNo,
                                                    m_ucTimeout,
                                                    ucDataManipulationFlags,
                                                    ucFileNo,
                                                    ucFileCommSettings,
                                                    uiRecordOffset,
                                                    uiNoOfRecords,
                                                    uiRecordSize,
                                                    out pucRecordData);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Needs only the file number and flags; no offset or length is involved.
        /// </summary>
        public int ClearRecordFile(byte ucSamSlotNo,
                                   byte ucDataManipulationFlags,
                                   byte ucFileNo,
                                   byte ucFileCommSettings)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.ClearRecordFile(1,
                                                        ucSamSlotNo,
                                                        m_ucTimeout,
                                                        ucDataManipulationFlags,
                                                        ucFileNo,
                                                        ucFileCommSettings);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Takes only the slot and data manipulation flags, and acts on whatever changes earlier
        /// calls left pending; it returns impl_C3's code without inspecting it.
        /// </summary>
        public int CommitTransaction(byte ucSamSlotNo,
                                     byte ucDataManipulationFlags)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.CommitTransaction(1,
                                                          ucSamSlotNo,
                                                          m_ucTimeout,
                                                          ucDataManipulationFlags);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }


        /// <summary>
        /// Mirror of CommitTransaction that calls impl_C3.AbortTransaction instead; the same
        /// timeout save, raise and restore applies.
        /// </summary>
        public int AbortTransaction(byte ucSamSlotNo,
                                     byte ucDataManipulationFlags)
        {
            Int32 lngTimeout = m_ucTimeout * 100;
            string strOldTimeout = parent.iscReader.GetPortPara("Timeout");
            parent.iscReader.SetPortPara("Timeout", lngTimeout.ToString());
            int iError = parent.impl_C3.AbortTransaction(1,
                                                         ucSamSlotNo,
                                                         m_ucTimeout,
                                                         ucDataManipulationFlags);
            parent.iscReader.SetPortPara("Timeout", strOldTimeout);
            return iError;
        }

    }
}

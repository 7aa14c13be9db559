using System;
using System.Threading;
using System.Net.Sockets;

namespace NORTAVIO.Core
{
    /// <summary>
    /// This interface enables semiautomatic access to several inventory and
    /// input events and notifications.
    /// <p>
    /// Semiautomatic means that the API receives the data from the
    /// data carrier and export it by means of a listener interface.
    /// On the presence of a data carrier or when an event occurs in an
    /// LPR (Long Range) reader the corersponding listener method is called.
    /// The notification data are received in an asynchronous task in boot mode.
    /// </p>
    /// <p>
    /// IAsyncGroup offers methods for the following jobs:
    /// <ul>
    ///   <li> Stop an asynchronous boot mode data transmission session. </li>
    ///   <li> Control and configuration settings for TCP/IP protocols. </li>
    /// </ul>
    /// </p>
    /// </summary>
    public sealed class IAsyncGroup
    {
        /// <summary>
        /// The owning reader module, used by the callbacks to reach its tag list and BRM table.
        /// </summary>
        private ReaderModule m_Parent;
        private LORNEBEX.NortavioIscReader m_Reader;
        /// <summary>
        /// One subscriber instance serves every task type; it forwards each callback to whichever
        /// listener field is currently set.
        /// </summary>
        private InnerSubscriber m_InnerSubscriber;
        private INotificationListener m_NotificationListener;
        private IInventoryListener m_InventoryListener;
        private IScanEventListener m_ScanEventListener;
        /// <summary>
        /// Shared option object: it holds the keep-alive settings copied into notification tasks
        /// and is passed directly to the scan task, so changes through SetKeepAlivePara reach both.
        /// </summary>
        private LORNEBEX.NortavioTaskOption m_opt;

        internal IAsyncGroup(ReaderModule parent, LORNEBEX.NortavioIscReader reader)
        {
            m_Parent = parent;
            m_Reader = reader;
            m_InnerSubscriber = new InnerSubscriber(this);
            m_opt = new LORNEBEX.NortavioTaskOption();
            // Keep-alive is on by default with 500 as both idle and interval time, until
            // SetKeepAlivePara changes it.
            m_opt.KeepAlive = true;
            m_opt.KeepAliveIdleTime = 500;
            m_opt.KeepAliveIntervalTime = 500;

            m_NotificationListener = null;
            m_InventoryListener = null;
            m_ScanEventListener = null;
        }

        /// <summary>
        /// Starts a an asynchronous notification task (boot mode data transmission session).
        /// This task listens on a TCP/IP port, if notifications arrive, the corresponding listener
        /// method will be called in the InnerSubscriber class.
        /// </summary>
        /// <param name="portNumber"> IP port number that is wanted for communications.</param>
        /// <param name="listener"> Notification listener which is called on arriving notifications.</param>
        /// <param name="withAck"> Is an acknowledgement wanted? Yes: 1, No: 0.</param>
        public void StartNotificationTask(int portNumber, INotificationListener listener, bool withAck)
        {
            // Only one task may run at a time. A non-null listener field marks a running task, so
            // any set listener blocks every start method.
            if (m_NotificationListener != null || m_InventoryListener != null || m_ScanEventListener != null)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.TASK_STILL_RUNNING), ErrorCode.TASK_STILL_RUNNING);
            }

            try
            {
                LORNEBEX.NortavioTaskOption option = new LORNEBEX.NortavioTaskOption();
                option.IPPort = portNumber;

                // The option field takes a number rather than a bool, so true is passed as 1 and
                // false as 0.
                if (withAck)
                    option.NotifyWithAck = 1;
                else
                    option.NotifyWithAck = 0;

                // Keep-alive values are copied from the shared options at start time, so later
                // SetKeepAlivePara calls do not affect a task that is already running.
                option.KeepAlive = m_opt.KeepAlive;
                option.KeepAliveIdleTime = m_opt.KeepAliveIdleTime;
                option.KeepAliveIntervalTime = m_opt.KeepAliveIntervalTime;

                // The listener is stored before the task starts, so callbacks arriving right after
                // start find it set.
                m_NotificationListener = listener;
                // Task mode 3 is used for notification tasks here; modes 1 and 2 are used for
                // inventory tasks.
                m_Reader.StartAsyncTask(3, m_InnerSubscriber, option);
            }
            catch (LORNEBEX.NortavioException e)
            {
                m_NotificationListener = null;
                throw new FeException(e);
            }
            catch (LORNEBEX.FePortDriverException e)
            {
                m_NotificationListener = null;
                throw new FeException(e);
            }
            catch (LORNEBEX.FeReaderDriverException e)
            {
                m_NotificationListener = null;
                throw new FeException(e);
            }
        }

        /// <summary>
        /// Starts a an asynchronous notification task (boot mode data transmission session).
        /// In Addition to StartNotificationTask(portNumber, listener) this task supports,
        /// that the reader sends encrypted data.
        /// </summary>
        /// <param name="portNumber"> IP port number that is wanted for communications.</param>
        /// <param name="listener"> Notification listener which is called on arriving notifications.</param>
        /// <param name="withAck"> Is an acknowledgement wanted? Yes: 1, No: 0.</param>
        /// <param name="authentType"> 
        ///       0: AES-128 algorithm, 
        ///       1: AES-192 algorithm, 
        ///       2: AES-256 algorithm.</param>
        /// <param name="authentKey"> The AES-keytyp depends on authentType:
        ///       AES-128 algorithm => AuthentKey.Length == 32,
        ///       AES-192 algorithm => AuthentKey.Length == 48,
        ///       AES-256 algorithm => AuthentKey.Length == 64.</param>
        public void StartNotificationTask(int portNumber, INotificationListener listener, bool withAck, int authentType,
                                          string authentKey)
        {
            // The busy check runs before key validation, so a running task reports
            // TASK_STILL_RUNNING even when the key is also wrong.
            if (m_NotificationListener != null || m_InventoryListener != null || m_ScanEventListener != null)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.TASK_STILL_RUNNING), ErrorCode.TASK_STILL_RUNNING);
            }

            // The key is a string of 32, 48 or 64 characters for 128, 192 or 256 bits, which is
            // two characters per key byte (for example 16 bytes times 2 is 32). A null key throws
            // NullReferenceException here. An authentType other than 0, 1 or 2 passes every check
            // without any length test.
            if (authentType == 0 && authentKey.Length != 32)
            {
                throw new FeException("AES128 selected, but Length of Authent-Key != 32", ErrorCode.PARAMETER);
            }
            if (authentType == 1 && authentKey.Length != 48)
            {
                throw new FeException("AES192 selected, but Length of Authent-Key != 48", ErrorCode.PARAMETER);
            }
            if (authentType == 2 && authentKey.Length != 64)
            {
                throw new FeException("AES256 selected, but Length of Authent-Key != 64", ErrorCode.PARAMETER);
            }

            try
            {
                LORNEBEX.NortavioTaskOption option = new LORNEBEX.NortavioTaskOption();
                option.IPPort = portNumber;
                option.KeepAlive = m_opt.KeepAlive;
                option.KeepAliveIdleTime = m_opt.KeepAliveIdleTime;
                option.KeepAliveIntervalTime = m_opt.KeepAliveIntervalTime;

                if (withAck)
                    option.NotifyWithAck = 1;
                else
                    option.NotifyWithAck = 0;

                // CryptoMode makes the task expect encrypted data decoded with AuthentKey. The
                // remaining settings match the unencrypted overload.
                option.CryptoMode = true;
                option.AuthentKey = authentKey;

                m_NotificationListener = listener;
                m_Reader.StartAsyncTask(3, m_InnerSubscriber, option);
            }
            catch (LORNEBEX.NortavioException e)
            {
                m_NotificationListener = null;
                throw new FeException(e);
            }
            catch (LORNEBEX.FePortDriverException e)
            {
                m_NotificationListener = null;
                throw new FeException(e);
            }
            catch (LORNEBEX.FeReaderDriverException e)
            {
                m_NotificationListener = null;
                throw new FeException(e);
            }
        }

        /// <summary>
        /// Starts a an asynchronous notification task (boot mode data transmission session).
        /// This task listener on a TCP/IP port, if notifications arrive, the corresponding listener
        /// method will be called in the InnerSubscriber class.
        /// Here the INVENTORY command will be executed immediately after calling StartInventoryTask().
        /// </summary>
        /// <param name="portNumber"> IP port number that is wanted for communications.</param>
        /// <param name="listener"> Scan event listener which is called on scan events.</param>
        public void StartScanEventTask(int portNumber, IScanEventListener listener)
        {
            // Only this start method rejects a null listener. The others accept null and store it,
            // which leaves the running task unmarked.
            if (listener == null)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.NULL_POINTER), ErrorCode.NULL_POINTER);
            }
            if (m_NotificationListener != null || m_InventoryListener != null || m_ScanEventListener != null)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.TASK_STILL_RUNNING), ErrorCode.TASK_STILL_RUNNING);
            }

            // The port is written into the shared option object itself, so it stays there after
            // the task ends.
            m_opt.IPPort = portNumber;

            try
            {
                // The scan listener is set before the task starts, for the same reason as in
                // StartNotificationTask.
                m_ScanEventListener = listener;
                // Unlike the other tasks, the scan task takes the shared option object itself, so
                // its keep-alive settings are used as they are, with no copy.
                m_Reader.StartAsyncScanTask(m_InnerSubscriber, m_opt);
            }
            catch (LORNEBEX.NortavioException e)
            {
                m_ScanEventListener = null;
                throw new FeException(e);
            }
            catch (LORNEBEX.FePortDriverException e)
            {
                m_ScanEventListener = null;
                throw new FeException(e);
            }
            catch (LORNEBEX.FeReaderDriverException e)
            {
                m_ScanEventListener = null;
                throw new FeException(e);
            }
        }

        /// <summary>
        /// Starts a an asynchronous inventory task (boot mode data transmission session). If a data carrier
        /// is present the ITag.GetTagList will be called.
        /// This task listener on a TCP/IP port, if notifications arrive, the corresponding listener
        /// method will be called in the InnerSubscriber class.
        /// Here the INVENTORY command will be executed immediately after calling StartInventoryTask().
        /// </summary>
        /// <param name="timeout"> Timeout for an inventory session of all supported data carrier types.</param>
        /// <param name="listener"> Notification of arriving inventory events.</param>
        /// <param name="repetitive"> Repetition mode, in repetitive mode the inventory command is repeated periodically.</param>
        public void StartInventoryTask(byte timeout, IInventoryListener listener, bool repetitive)
        {
            // Same single-task rule as the notification start.
            if (m_NotificationListener != null || m_InventoryListener != null || m_ScanEventListener != null)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.TASK_STILL_RUNNING), ErrorCode.TASK_STILL_RUNNING);
            }

            try
            {
                LORNEBEX.NortavioTaskOption option = new LORNEBEX.NortavioTaskOption();
                // Inventory tasks set no IP port and no keep-alive values; only the timeout is
                // given.
                option.InventoryTimeout = timeout;

                m_InventoryListener = listener;

                // Mode 2 repeats the inventory periodically. Mode 1 runs it when triggered, see
                // TriggerInventoryTask.
                if (repetitive)
                    m_Reader.StartAsyncTask(2, m_InnerSubscriber, option);
                else
                    m_Reader.StartAsyncTask(1, m_InnerSubscriber, option);
            }
            catch (LORNEBEX.NortavioException e)
            {
                m_InventoryListener = null;
                throw new FeException(e);
            }
            catch (LORNEBEX.FePortDriverException e)
            {
                m_InventoryListener = null;
                throw new FeException(e);
            }
            catch (LORNEBEX.FeReaderDriverException e)
            {
                m_InventoryListener = null;
                throw new FeException(e);
            }
        }

        /// <summary>
        /// Starts a an asynchronous inventory task (boot mode data transmission session). If a data carrier
        /// is present the listener.OnNewTag will be called.
        /// This task listener on a TCP/IP port, if notifications arrive, the corresponding listener
        /// method will be called in the InnerSubscriber class.
        /// Here the INVENTORY command will be executed immediately after calling StartInventoryTask().
        /// DataCarriers that have an AES key in there configuration bypass there own key during the InventoryCommand().
        /// </summary>
        /// <param name="timeout"> Timeout for an inventory session of all supported data carrier types.</param>
        /// <param name="listener"> Notification of arriving inventory events.</param>
        /// <param name="repetitive"> Repetition mode, in repetitive mode the inventory command is repeated periodically.</param>
        /// <param name="authentType"> 
        ///       0: AES-128 algorithm, 
        ///       1: AES-192 algorithm, 
        ///       2: AES-256 algorithm.</param>
        /// <param name="authentKey"> The AES-keytyp depends on authentType:
        ///       AES-128 algorithm => AuthentKey.Length == 32,
        ///       AES-192 algorithm => AuthentKey.Length == 48,
        ///       AES-256 algorithm => AuthentKey.Length == 64.</param>
        public void StartInventoryTask(byte timeout, IInventoryListener listener, bool repetitive, int authentType,
                                       string authentKey)
        {
            if (m_NotificationListener != null || m_InventoryListener != null || m_ScanEventListener != null)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.TASK_STILL_RUNNING), ErrorCode.TASK_STILL_RUNNING);
            }

            if (authentType == 0 && authentKey.Length != 32)
            {
                throw new FeException("AES128 selected, but Length of Authent-Key != 32", ErrorCode.PARAMETER);
            }
            if (authentType == 1 && authentKey.Length != 48)
            {
                throw new FeException("AES192 selected, but Length of Authent-Key != 48", ErrorCode.PARAMETER);
            }
            if (authentType == 2 && authentKey.Length != 64)
            {
                throw new FeException("AES256 selected, but Length of Authent-Key != 64", ErrorCode.PARAMETER);
            }

            try
            {
                LORNEBEX.NortavioTaskOption option = new LORNEBEX.NortavioTaskOption();
                option.InventoryTimeout = timeout;
                // Unlike the notification overload, this option carries no keep-alive values.
                option.CryptoMode = true;
                option.AuthentKey = authentKey;

                m_InventoryListener = listener;

                if (repetitive)
                    m_Reader.StartAsyncTask(2, m_InnerSubscriber, option);
                else
                    m_Reader.StartAsyncTask(1, m_InnerSubscriber, option);
            }
            catch (LORNEBEX.NortavioException e)
            {
                m_InventoryListener = null;
                throw new FeException(e);
            }
            catch (LORNEBEX.FePortDriverException e)
            {
                m_InventoryListener = null;
                throw new FeException(e);
            }
            catch (LORNEBEX.FeReaderDriverException e)
            {
                m_InventoryListener = null;
                throw new FeException(e);
            }
        }

        /// <summary>
        /// Triggers the task IDentify to execute the inventory command manually.
        /// </summary>
        public void TriggerInventoryTask()
        {
            // Driver status codes are not checked here, so trigger failures are not reported to
            // the caller.
            m_Reader.TriggerAsyncTask();
        }

        /// <summary>
        /// Stops the running Inventory or Notification Thread. OnNewTag or OnNotification will  
        /// no longer deliver new values. To start a new Thread StartNotificationTask (a..) or
        /// StartInventoryTask (a..) must be called again.
        /// </summary>
        public int Stop()
        {
            // A listener field is cleared only when the cancel succeeds. On failure every listener
            // stays set, so a new start still reports TASK_STILL_RUNNING.
            int status = m_Reader.CancelAsyncTask();

            if (status == ErrorCode.OK)
            {
                // At most one listener is cleared, in order: notification, inventory, scan event.
                if (m_NotificationListener != null)
                {
                    m_NotificationListener = null;
                    return status;
                }
                else if (m_InventoryListener != null)
                {
                    m_InventoryListener = null;
                }
                else if (m_ScanEventListener != null)
                {
                    m_ScanEventListener = null;
                }
            }

            return status;
        }

        /// <summary>
        /// Only affects tasks started later, because the notification starts copy these values at
        /// start time. keepAliveProbeCount is accepted but not stored. Always returns OK.
        /// </summary>
        public int SetKeepAlivePara(bool enableKeepAlive, int keepAliveIdleTime, int keepAliveProbeCount,
                                    int keepAliveIntervalTime)
        {
            m_opt.KeepAlive = enableKeepAlive;
            m_opt.KeepAliveIdleTime = keepAliveIdleTime;
            m_opt.KeepAliveIntervalTime = keepAliveIntervalTime;

            return ErrorCode.OK;
        }

        /// <summary>
        /// InnerSubscriber receives the I/O and notification events from the API and call the registered
        /// listener methods.
        /// </summary>
        private class InnerSubscriber : LORNEBEX.NortavioTaskListener
        {
            private IAsyncGroup m_Parent;

            public InnerSubscriber(IAsyncGroup parent)
            {
                m_Parent = parent;
            }

            /// <summary>
            /// Called from the driver's task thread. The owning module's tag list is rebuilt at
            /// callback time from the tags the task found, not passed in by the driver.
            /// </summary>
            public void OnNewTag(int error)
            {
                // Throws NullReferenceException if no inventory listener is set when the driver
                // raises this callback.
                m_Parent.m_InventoryListener.OnNewTag(error, m_Parent.m_Parent.ITag.GetTaskTagList());
            }

            /// <summary>
            /// Receives notifications, which are sent from the reader and EAS-controllers and
            /// are not related to data carriers.
            /// </summary>
            public void OnNewNotification(int error, string remoteIP, uint portNr)
            {
                // The notification callbacks assume a notification listener is set; if it is null
                // they throw.
                m_Parent.m_NotificationListener.OnNewNotification(error, remoteIP, portNr);
            }

            /// <summary>
            /// Receives notifications of status changes on the inputs of P300 and M300 modules.
            /// </summary>
            public void OnNewInputEvent(int error, byte input, string ip, uint portNr)
            {
                m_Parent.m_NotificationListener.OnNewInput(error, input, ip, portNr);
            }

            /// <summary>
            /// Receives the diagnostic information for a reader.
            /// </summary>
            public void OnNewReaderDiagnostic(int error, string remoteIP, uint portNr)
            {
                // Diagnostic data are fetched from the reader object once the callback fires, then
                // wrapped for the listener.
                LORNEBEX.NortavioIscReaderDiagnostic diagnostic = m_Parent.m_Reader.GetReaderDiagnostic();
                m_Parent.m_NotificationListener.OnNewReaderDiagnostic(error, new IInfoGroup.ReaderDiagnostic(diagnostic),
                                                                      remoteIP, portNr);
            }

            /// <summary>
            /// OnNewPeopleCounterEvent receives peoplecounter information for ID IS PRO 532-5X.
            /// </summary>
            public void onNewPeopleCounterEvent(int error, uint counter1, uint counter2, uint counter3, uint counter4,
                                                string remoteIP, uint portNr, uint busAddress)
            {
                m_Parent.m_NotificationListener.OnNewPeopleCounterEvent(error, counter1, counter2, counter3, counter4,
                                                                        remoteIP, portNr, busAddress);
            }

            /// <summary>
            /// SAM, queue and APDU responses are accepted from the driver but not forwarded to any
            /// listener.
            /// </summary>
            public void OnNewSAMResponse(int error, byte[] responseData)
            {
            }

            public void OnNewQueueResponse(int error)
            {
            }

            public void OnNewApduResponse(int error)
            {
            }

            /// <summary>
            /// Builds the output reply the driver sends back to the reader after a scan event.
            /// Returning null means no output reply.
            /// </summary>
            public byte[] OnNewScanEvent()
            {
                int index = 0;
                // No scan listener is registered, so there is nothing to answer.
                if (m_Parent.m_ScanEventListener == null)
                {
                    return null;
                }
                else
                {
                    IBrmTableGroup.BrmTableItem brmEntry = null;
                    try
                    {
                        // Only the first BRM table entry is passed on. If reading it fails, the
                        // event is dropped without telling the listener.
                        brmEntry = m_Parent.m_Parent.IBrmTable.GetItemByIndex(0);
                    }
                    catch (FeException)
                    {
                        return null;
                    }

                    Utility.OutputSetting[] outputSetting = m_Parent.m_ScanEventListener.OnNewScanEvent(brmEntry);
                    // A null array from the listener throws NullReferenceException here; an empty
                    // array means no output reply.
                    int outSize = outputSetting.Length;
                    if (outSize == 0)
                    {
                        return null;
                    }
                    else
                    {
                        // Layout: one count byte, then 4 bytes per setting. For example, 3
                        // settings give 1 + 3 * 4 = 13 bytes.
                        byte[] result = new byte[1 + outSize * 4];
                        byte val;
                        Utility.OutputSetting outSet = null;

                        // The count is cast to a byte, so only its low 8 bits are stored; more
                        // than 255 settings would give a count that does not match the data.
                        result[index++] = (byte)outSize;
                        for (int i = 0; i < outputSetting.Length; i++)
                        {
                            outSet = outputSetting[i];

                            // Byte 1 of each entry: outType in bits 7 to 5 (3 bits) and outIndex
                            // in bits 3 to 0. Bit 4 stays 0. Higher bits of either value are
                            // masked off.
                            val = (byte)((outSet.outType << 5) & 0xE0);
                            val |= (byte)((outSet.outIndex) & 0x0F);
                            result[index++] = val;

                            // Byte 2 of each entry: outFrequency in bits 3 to 2 and outMode in
                            // bits 1 to 0. Bits 7 to 4 stay 0.
                            val = (byte)((outSet.outFrequency << 2) & 0x0C);
                            val |= (byte)(outSet.outMode & 0x03);
                            result[index++] = val;

                            // Bytes 3 and 4 of each entry hold activationTime, high byte first.
                            // For example, 300 (0x012C) is written as 0x01 then 0x2C. Only 16 bits
                            // are kept.
                            val = (byte)((outSet.activationTime >> 8) & 0xFF);
                            result[index++] = val;

                            val = (byte)((outSet.activationTime) & 0xFF);
                            result[index++] = val;
                        }
                        return result;
                    }
                }
            }
        }
    }
}

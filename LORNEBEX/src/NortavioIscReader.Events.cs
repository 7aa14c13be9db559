/*
 * Wraps a native reader driver with two locked registries and a set of callback entry points.
 * Asynchronous tasks keep a single NortavioTaskListener in taskListener. The Start methods set it
 * under the mutex, CancelAsyncTask or a SAM response clears it, and the tag, notification, SAM and
 * scan callbacks forward to it. Protocol listeners and USB listeners are each kept in a pair of
 * parallel lists: a listener list and a list of bool arrays whose element evt marks a registered
 * event. The dispatch methods walk these lists to decide who is called, and native return codes
 * are mapped to exceptions by numeric range after each driver call.
 */
using System;
using System.Collections;
using System.Reflection;

namespace LORNEBEX
{
    public partial class NortavioIscReader
    {
        /// <summary>
        /// Starts a Asynchronous Task.
        /// </summary>
        /// <param name="TaskID">the taskID; see also NortavioTaskID</param>
        /// <param name="l">a NortavioTaskListener-class; the required callback methods are self-defined depending on the option</param>
        /// <param name="opt">use the NortavioTaskOption-class for set your options</param>
        /// <returns>Returns the value of the reader module</returns>
        public int StartAsyncTask(int TaskID, NortavioTaskListener l, NortavioTaskOption opt)
        {
            // The whole start runs under the mutex, so a second start cannot slip in between the
            // busy check and the assignment of taskListener.
            mutex.WaitOne();
            logger.TraceWPara(131088u, this.GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 32u, "TaskID=" + TaskID);
            int ret = 0;
            // A non-null taskListener means a task is still active, so the request is refused with
            // -4080. The listener is cleared only by CancelAsyncTask returning 0, by a SAM
            // response, or by a failed start.
            if (taskListener != null)
            {
                logger.Trace((Byte)EnNortavioTrace.FTR_ERROR, this.GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " - Task still running");
                // The mutex is released before each exception helper so that the lock is not left
                // held if the helper leaves the method by throwing; every later error branch
                // follows the same order.
                mutex.ReleaseMutex();
                ExecuteNortavioException(-4080, "StartAsyncTask");
            }
            // The key length is checked only when CryptoMode is set. The accepted lengths are
            // exactly 32, 48 and 64, so a length of 40, for example, ends in error -107.
            if (opt.CryptoMode == true && opt.AuthentKey.Length != 32 && opt.AuthentKey.Length != 48 && opt.AuthentKey.Length != 64)
            {
                logger.Trace((Byte)EnNortavioTrace.FTR_ERROR, this.GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " - AuthentKeyLength is invalid (" + opt.AuthentKey.Length+")");
                mutex.ReleaseMutex();
                ExecuteNortavioException(-107, "StartAsyncTask");
            }
            if (opt.KeepAlive == true)
            {
                // With KeepAlive enabled, both timing values must be non-zero; if either one is 0
                // the result is error -106.
                if (opt.KeepAliveIdleTime == 0 || opt.KeepAliveIntervalTime == 0)
                {
                    logger.Trace((Byte)EnNortavioTrace.FTR_ERROR, this.GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " - KeepAlive parameter(s) invalid");
                    mutex.ReleaseMutex();
                    ExecuteNortavioException(-106, "StartAsyncTask");
                }
            }
            // The listener is stored before the driver call so that callbacks arriving while the
            // task starts already find it. Each failure branch below resets it to null so that a
            // later start is not refused as busy.
            taskListener = l;
            switch (TaskID)
            {
                // Task IDs 1 and 2 make the same driver call, passing the inventory timeout and
                // the new-tag delegate.
                case 1:
                    ret = reader.StartAsyncTask(TaskID, 0x00, null, 0, 0, opt.InventoryTimeout, opt.CryptoMode, opt.AuthentKey, newTagDelegate);
                    break;
                case 2:
                    ret = reader.StartAsyncTask(TaskID, 0x00, null, 0, 0, opt.InventoryTimeout, opt.CryptoMode, opt.AuthentKey, newTagDelegate);
                    break;
                case 3:
                    // Task 3 uses the overload that takes port, acknowledge and keep-alive
                    // settings and the notification delegate, with a fixed 30 where tasks 1 and 2
                    // pass the inventory timeout.
                    ret = reader.StartAsyncTask(TaskID, 0x00, null, opt.IPPort, opt.NotifyWithAck, 30, opt.CryptoMode, opt.AuthentKey, opt.KeepAlive, opt.KeepAliveIdleTime, opt.KeepAliveIntervalTime, newNotificationDelegate);
                    break;
                default:
                    // Any other ID sets -106, which the range check below turns into a Nortavio
                    // exception, so unknown IDs never reach the driver.
                    ret = -106;
                    break;
            }
            // Return codes are sorted by range: -100 to -999 become a Nortavio exception, -4001 to
            // -4099 a reader driver exception, and any other negative value a Nortavio exception. Zero
            // or a positive value is returned to the caller.
            if (ret > -1000 && ret <= -100)
            {
                // Worked ranges: -150 lands here, -4030 goes to the driver branch, and -1234 falls
                // through to the last negative branch.
                taskListener = null;
                mutex.ReleaseMutex();
                ExecuteNortavioException(ret, "StartAsyncTask");
            }
            else if (ret > -4100 && ret < -4000)
            {
                taskListener = null;
                mutex.ReleaseMutex();
                ExecuteReaderDriverException(ret, "StartAsyncTask");
            }
            else if (ret < 0)
            {
                taskListener = null;
                mutex.ReleaseMutex();
                ExecuteNortavioException(ret, "StartAsyncTask");
            }
            mutex.ReleaseMutex();
            return ret;
        }

        /// <summary>
        /// Starts the scan task under the same one-task-at-a-time rule as StartAsyncTask. Unlike
        /// StartAsyncTask, it rejects a null listener with -4002, does no key or keep-alive
        /// validation, and returns nothing.
        /// </summary>
        public void StartAsyncScanTask(NortavioTaskListener l, NortavioTaskOption opt)
        {
            int ret = 0;
            mutex.WaitOne();
            logger.TraceWPara(4194320u, this.GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 32u, "portNumer=" + opt.IPPort);
            if (l == null)
            {
                mutex.ReleaseMutex();
                ExecuteNortavioException(-4002, "StartAsyncScanTask");
            }
            if (taskListener != null)
            {
                mutex.ReleaseMutex();
                ExecuteNortavioException(-4080, "StartAsyncScanTask");
            }
            taskListener = l;
            // The driver's result is mapped with the same ranges as in StartAsyncTask, for example
            // -4050 becomes a reader driver exception and -150 a Nortavio exception. Every failure
            // resets taskListener so that a later start is not refused.
            ret = reader.StartAsyncScanTask(opt.IPPort, opt.KeepAlive, opt.KeepAliveIdleTime, opt.KeepAliveIntervalTime, scanEventDelegate);
            if (ret > -1000 && ret <= -100)
            {
                taskListener = null;
                mutex.ReleaseMutex();
                ExecuteNortavioException(ret, "StartAsyncScanTask");
            }
            else if (ret > -4100 && ret < -4000)
            {
                taskListener = null;
                mutex.ReleaseMutex();
                ExecuteReaderDriverException(ret, "StartAsyncScanTask");
            }
            else if (ret < 0)
            {
                taskListener = null;
                mutex.ReleaseMutex();
                ExecuteNortavioException(ret, "StartAsyncScanTask");
            }
            mutex.ReleaseMutex();
        }
        /// <summary>
        /// Stops a running Asynchronous Task.
        /// </summary>
        public int CancelAsyncTask()
        {
            mutex.WaitOne();
            logger.Trace(131088u, this.GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
            // The driver code is returned as is, without exception mapping. Only a 0 clears
            // taskListener, so after a failed cancel StartAsyncTask keeps refusing with -4080.
            int ret = reader.CancelAsyncTask();
            if (ret == 0)
            {
                taskListener = null;
            }
            mutex.ReleaseMutex();
            return ret;
        }
        /// <summary>
        /// Triggers the running Asynchronous Task.
        /// </summary>
        public void TriggerAsyncTask()
        {
            mutex.WaitOne();
            logger.Trace(131088u, this.GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
            // The mutex covers only the trace. It is released before the driver trigger, so the
            // trigger call runs without holding the lock.
            mutex.ReleaseMutex();
            reader.TriggerAsyncTask();
        }

        /// <summary>
        /// Adds an eventhandler for all supported events for an ISO HF, ISO LF and UHF reader.
        /// </summary>
        /// <remarks>
        /// All Events are raised with the ProtocolData.
        /// </remarks>
        public void AddEventListener(FeIscListener l, int evt)
        {
            mutex.WaitOne();
            logger.TraceWPara(131088u, this.GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 32u, "FEISC, EventID=" + evt);
            // Each listener appears at most once in readerListenerList, and its index also selects
            // its bool[] in readerEventID; the two lists are only changed together.
            IEnumerator e = readerListenerList.GetEnumerator();
            while (e.MoveNext())
            {
                // IndexOf finds the current element by equality; because the same listener is
                // never added twice, this is the position the enumerator is at.
                int index = readerListenerList.IndexOf(e.Current);
                FeIscListener tmp = (FeIscListener)readerListenerList[index];
                if (tmp.Equals(l))
                {
                    // Registering the same listener twice for one event does nothing: an already
                    // set flag returns without a second driver call.
                    if (((bool[])readerEventID[index])[evt] == true)
                    {
                        mutex.ReleaseMutex();
                        return;
                    }
                    // Every registration passes the same feiscDelegate to the driver; OnFeIscEvent
                    // then fans each call out to individual listeners by their flags.
                    int error = FEISC_AddEventHandler4DotNet(reader.GetReaderHnd(), feiscDelegate, evt);
                    // The driver result is mapped to exceptions by the same ranges as in
                    // StartAsyncTask.
                    if (error > -1000 && error <= -100)
                    {
                        mutex.ReleaseMutex();
                        ExecuteNortavioException(error, "AddEventListener");
                    }
                    else if (error > -4100 && error < -4000)
                    {
                        mutex.ReleaseMutex();
                        ExecuteReaderDriverException(error, "AddEventListener");
                    }
                    else if (error < 0)
                    {
                        mutex.ReleaseMutex();
                        ExecuteNortavioException(error, "AddEventListener");
                    }
                    ((bool[])readerEventID[index])[evt] = true;
                    mutex.ReleaseMutex();
                    return;
                }
            }
            // A listener not yet in the list is registered with the driver first and only then
            // added, so a driver failure adds nothing to either list.
            int ret = FEISC_AddEventHandler4DotNet(reader.GetReaderHnd(), feiscDelegate, evt);
            if (ret > -1000 && ret <= -100)
            {
                mutex.ReleaseMutex();
                ExecuteNortavioException(ret, "AddEventListener");
            }
            else if (ret > -4100 && ret < -4000)
            {
                mutex.ReleaseMutex();
                ExecuteReaderDriverException(ret, "AddEventListener");
            }
            else if (ret < 0)
            {
                mutex.ReleaseMutex();
                ExecuteNortavioException(ret, "AddEventListener");
            }
            try
            {
                readerListenerList.Add(l);
                // evt is used directly as an index into seven flags, so only event IDs 0 to 6 can
                // be recorded.
                bool[] eventBool = new bool[7]; //Length specification equals quantity of NetEvents
                eventBool[evt] = true;
                readerEventID.Add(eventBool);
            }
            catch (Exception ex)
            {
                mutex.ReleaseMutex();
                throw (ex);
            }
            mutex.ReleaseMutex();
        }

        /// <summary>
        /// Removes an eventhandler for all supported events.
        /// </summary>
        public void RemoveEventListener(FeIscListener l, int evt)
        {
            mutex.WaitOne();
            logger.TraceWPara(131088u, this.GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 32u, "FEISC, EventID=" + evt);
            // With no listeners registered there is nothing to remove, and the method returns
            // before touching the driver.
            if (readerEventID.Count == 0)
            {
                mutex.ReleaseMutex();
                return;
            }
            IEnumerator e = readerListenerList.GetEnumerator();
            int i = 0;
            while (e.MoveNext())
            {
                i = readerListenerList.IndexOf(e.Current);
                FeIscListener tmp = (FeIscListener)readerListenerList[i];
                // Only a listener that has this event flag set triggers a driver unregister call.
                // The first match ends the search and leaves i at that listener's index.
                if (tmp.Equals(l) && ((bool[])readerEventID[i])[evt] == true)
                {
                    // The same shared feiscDelegate is unregistered for this event; the result
                    // uses the usual range mapping.
                    int ret = FEISC_DelEventHandler4DotNet(reader.GetReaderHnd(), feiscDelegate, evt);
                    if (ret > -1000 && ret <= -100)
                    {
                        mutex.ReleaseMutex();
                        ExecuteNortavioException(ret, "RemoveEventListener");
                    }
                    else if (ret > -4100 && ret < -4000)
                    {
                        mutex.ReleaseMutex();
                        ExecuteReaderDriverException(ret, "RemoveEventListener");
                    }
                    else if (ret < 0)
                    {
                        mutex.ReleaseMutex();
                        ExecuteNortavioException(ret, "RemoveEventListener");
                    }
                    ((bool[])readerEventID[i])[evt] = false;
                    break;
                }
            }
            //falls kein Event mehr angemeldet ist muss aus Arraylist gelöscht werden
            bool isEventSelected = false;
            // All seven flags of entry i are checked. When none is left set, the listener and its
            // flag array are removed at the same index, which keeps the two lists aligned.
            for(int j=0; j<7; j++){
                if (((bool[])readerEventID[i])[j] == true)
                {
                    isEventSelected = true;
                }
            }
            if (!isEventSelected)
            {
                try
                {
                    readerListenerList.RemoveAt(i);
                    readerEventID.RemoveAt(i);
                }
                catch (Exception ex)
                {
                    mutex.ReleaseMutex();
                    throw (ex);
                }
            }
            mutex.ReleaseMutex();
        }
        ///<summary>
        ///Called for a new tag.
        ///</summary>
        public void OnNortavioNewTag(int error, byte cmd)
        {
            // Tag callbacks that arrive when no task is active are dropped.
            if (taskListener == null)
            {
                return;
            }
            // Only the error code is passed on; cmd is not forwarded.
            taskListener.OnNewTag(error);
        }
        /// <summary>
        /// Called for a new notification.
        /// </summary>
        /// <param name="error"></param>
        /// <param name="cmd">command of the notification</param>
        public void OnNortavioNewNotification(int error, byte cmd)
        {
            if (taskListener == null)
            {
                return;
            }
            // Four bytes are read from the reader's data store and joined as four decimal numbers
            // separated by dots. This string and the input state are handed to whichever
            // notification callback cmd selects.
            byte[] ipBytes = new byte[4];
            this.reader.GetData("03 10 36 00 04 00 00", out ipBytes, 4);
            string ip = ipBytes[0] + "." + ipBytes[1] + "." + ipBytes[2] + "." + ipBytes[3];
            uint InputState = 0;
            GetData("03 10 36 04 02 00 00", out InputState);
            // cmd chooses the listener callback. Any value other than the four listed calls
            // nothing, although the address and input state have already been read.
            switch (cmd)
            {
                case 34:
                    taskListener.OnNewNotification(error, ip, InputState);
                    break;
                case 116:
                    byte nodeNr = 0;
                    // Only for this command, the node number is read from row 0 of
                    // NortavioIscReaderConst.BRM_TABLE at DATA_INPUT before the callback.
                    GetTableData(0, NortavioIscReaderConst.BRM_TABLE, NortavioIscReaderConst.DATA_INPUT, out nodeNr);
                    taskListener.OnNewInputEvent(error, nodeNr, ip, InputState);
                    break;
                case 110:
                    taskListener.OnNewReaderDiagnostic(error, ip, InputState);
                    break;
                case 119:
                    // Only for this command, five counter values are read, each with its own
                    // address string, and passed together with the address and input state.
                    uint in1 = 0, out1 = 0, in2 = 0, out2 = 0, index_nr = 0;
                    GetData("03 10 38 00 04 00 00", out in1);
                    GetData("03 10 38 04 04 00 00", out out1);
                    GetData("03 10 38 08 04 00 00", out in2);
                    GetData("03 10 38 12 04 00 00", out out2);
                    GetData("03 10 38 16 01 00 00", out index_nr);
                    taskListener.onNewPeopleCounterEvent(error, in1, out1, in2, out2, ip, InputState, index_nr);
                    break;
            }
        }
        /// <summary>
        /// Called for a new SAM response.
        /// </summary>
        /// <remarks>
        /// After the response the Task is finished and ready for new requests 
        /// </remarks>
        public void OnNewSAMResponse(int error, byte[] responseData)
        {
            if (taskListener == null)
            {
                return;
            }
            // taskListener is copied to a local and cleared before the callback. The task
            // therefore counts as finished while the listener runs, and the listener may start a
            // new task from inside the callback without being refused with -4080.
            NortavioTaskListener listener = taskListener;
            taskListener = null;
            listener.OnNewSAMResponse(error, responseData);
        }
        /// <summary>
        /// Called by ScanEvent - Request.
        /// </summary>
        public byte[] OnFeIscScanEventEvent()
        {
            // The listener's returned bytes go back to the caller unchanged.
            return taskListener.OnNewScanEvent();
        }
        /// <summary>
        /// Called by Event or IO-Task.
        /// </summary> 
        public void OnFeIscEvent(string protocol, int evt)
        {
            // Each listener is handled on its own flags, so one listener registered for several
            // flags can receive the same frame more than once.
            // protocol is overwritten with the converted text below, so each block decodes the
            // original hex string.
            string hexProtocol = protocol;
            // Listeners are visited in registration order, and index pairs each listener with its
            // flag array.
            for (int index = 0; index < readerListenerList.Count; index++)
            {
                FeIscListener tmp = ((FeIscListener)readerListenerList[index]);
                // Flag 1 covers text frames in both directions, while flags 2 and 3 below each
                // cover one direction.
                if (((bool[])readerEventID[index])[1] == true)
                {
                    if (evt == 2) 
                    {
                        try
                        {
                            // Text branches turn each decoded byte into one char and then append
                            // CR LF; for example, bytes 0x41 0x42 become "AB\r\n". A hex string
                            // that FeHexConvert rejects with ArgumentException is reported as a
                            // null string instead.
                            byte[] bPro = FeHexConvert.HexStringToByteArray(hexProtocol);
                            protocol = "";
                            for (int i = 0; i < bPro.Length; i++)
                            {
                                protocol += ((char)bPro[i]);
                            }
                            tmp.OnSendProtocol(this, protocol + "\r\n");
                        }
                        catch (ArgumentException)
                        {
                            tmp.OnSendProtocol(this, (string)null);
                        }
                    }
                    else if (evt == 3)
                    {
                        try
                        {
                            byte[] bPro = FeHexConvert.HexStringToByteArray(hexProtocol);
                            protocol = "";
                            for (int i = 0; i < bPro.Length; i++)
                            {
                                protocol += ((char)bPro[i]);
                            }
                            tmp.OnReceiveProtocol(this, protocol + "\r\n");
                        }
                        catch (ArgumentException)
                        {
                            tmp.OnReceiveProtocol(this, (string)null);
                        }
                    }
                }
                // Flag 2 is a send-only text subscription, so it reacts to evt 2 only.
                if (((bool[])readerEventID[index])[2] == true)
                {
                    if (evt == 2)
                    {
                        try
                        {
                            byte[] bPro = FeHexConvert.HexStringToByteArray(hexProtocol);
                            protocol = "";
                            for (int i = 0; i < bPro.Length; i++)
                            {
                                protocol += ((char)bPro[i]);
                            }
                            tmp.OnSendProtocol(this, protocol + "\r\n");
                        }
                        catch (ArgumentException)
                        {
                            tmp.OnSendProtocol(this, (string)null);
                        }
                    }
                }
                if (((bool[])readerEventID[index])[5] == true)
                {
                    if (evt == 5)
                    {
                        try
                        {
                            // Byte-array branches pass the decoded bytes without conversion. Here
                            // protocol still holds the original hex, because it is overwritten
                            // only when evt is 2 or 3.
                            byte[] bPro = FeHexConvert.HexStringToByteArray(protocol);
                            tmp.OnSendProtocol(this, bPro);
                        }
                        catch (ArgumentException)
                        {
                            tmp.OnSendProtocol(this, (byte[])null);
                        }
                    }
                }
                // Flag 3 is the receive-only text subscription, so it reacts to evt 3 only.
                if (((bool[])readerEventID[index])[3] == true)
                {
                    if (evt == 3)
                    {
                        try
                        {
                            byte[] bPro = FeHexConvert.HexStringToByteArray(hexProtocol);
                            protocol = "";
                            for (int i = 0; i < bPro.Length; i++)
                            {
                                protocol += ((char)bPro[i]);
                            }
                            tmp.OnReceiveProtocol(this, protocol + "\r\n");
                        }
                        catch (ArgumentException)
                        {
                            tmp.OnReceiveProtocol(this, (string)null);
                        }
                    }
                }
                // Flags 4 and 6 share one branch: a listener with either flag receives byte arrays
                // for both evt 4 and evt 6.
                if (((bool[])readerEventID[index])[6] == true ||
                    ((bool[])readerEventID[index])[4] == true)
                {
                    if (evt == 6 || 
                        evt == 4)
                    {
                        try
                        {
                            byte[] bPro = FeHexConvert.HexStringToByteArray(protocol);
                            tmp.OnReceiveProtocol(this, bPro);
                        }
                        catch (ArgumentException)
                        {
                            tmp.OnSendProtocol(this, (byte[])null);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds an eventhandler for all supported events for an USB reader.
        /// </summary>
        public void AddEventListener(FeUsbListener l, int evt)
        {
            mutex.WaitOne();
            logger.TraceWPara(131088u, this.GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 32u, "FEUSB, EventID=" + evt);
            int ret = 0;
            // USB registration follows the FeIscListener overload, but with three flags per
            // listener, separate connect and disconnect delegates, and handle 0 passed to the
            // driver in place of a reader handle.
            IEnumerator e = usbListenerList.GetEnumerator();
            while (e.MoveNext())
            {
                int index = usbListenerList.IndexOf(e.Current);
                FeUsbListener tmp = (FeUsbListener)usbListenerList[index];
                if (tmp.Equals(l))
                {
                    if (((bool[])usbEventID[index])[evt] == true)
                    {
                        mutex.ReleaseMutex();
                        return;
                    }
                    ((bool[])usbEventID[index])[evt] = true;
                    // In this path the flag is set before the driver call, and only evt 1 and evt
                    // 2 make one.
                    if (evt == 1)
                    {
                        ret = FEUSB_AddEventHandler4DotNet(0, connectDelegate, evt);
                    }
                    else if (evt == 2)
                    {
                        ret = FEUSB_AddEventHandler4DotNet(0, disConnectDelegate, evt);
                    }
                    // For USB calls, reader driver exceptions come from the range -1199 to -1101
                    // rather than the -4099 to -4001 used by the ISC methods; any other negative
                    // value becomes a Nortavio exception.
                    if (ret > -1000 && ret <= -100)
                    {
                        mutex.ReleaseMutex();
                        ExecuteNortavioException(ret, "AddEventListener");
                    }
                    else if (ret > -1200 && ret < -1100)
                    {
                        mutex.ReleaseMutex();
                        ExecuteReaderDriverException(ret, "AddEventListener");
                    }
                    else if (ret < 0)
                    {
                        mutex.ReleaseMutex();
                        ExecuteNortavioException(ret, "AddEventListener");
                    }
                    mutex.ReleaseMutex();
                    return;
                }
            }
            // A new listener is added to both lists only when the driver returns 0, so a failed
            // registration leaves the lists unchanged.
            if (evt == 1)
            {
                ret = FEUSB_AddEventHandler4DotNet(0, connectDelegate, evt);
                if(ret == 0)
                {
                    try
                    {
                        usbListenerList.Add(l);
                        // Index 1 marks connect and index 2 marks disconnect, which matches the
                        // indexes that OnConnectEvent and OnDisConnectEvent test.
                        bool[] eventBool = new bool[3]; //Lenght specification equals quantity of UsbEvents
                        eventBool[evt] = true;
                        usbEventID.Add(eventBool);
                    }
                    catch (Exception ex)
                    {
                        mutex.ReleaseMutex();
                        throw (ex);
                    }
                }
            }
            else if (evt == 2)
            {
                ret = FEUSB_AddEventHandler4DotNet(0, disConnectDelegate, evt);
                if (ret == 0)
                {
                    try
                    {
                        usbListenerList.Add(l);
                        bool[] eventBool = new bool[3]; //Lenght specification equals quantity of UsbEvents
                        eventBool[evt] = true;
                        usbEventID.Add(eventBool);
                    }
                    catch (Exception ex)
                    {
                        mutex.ReleaseMutex();
                        throw (ex);
                    }
                }
            }
            else
            {
                // Any other event ID gets -106 without a driver call.
                mutex.ReleaseMutex();
                ExecuteNortavioException(-106, "AddEventListener");
            }
            if (ret > -1000 && ret <= -100)
            {
                mutex.ReleaseMutex();
                ExecuteNortavioException(ret, "AddEventListener");
            }
            else if (ret > -1200 && ret < -1100)
            {
                mutex.ReleaseMutex();
                ExecuteReaderDriverException(ret, "AddEventListener");
            }
            else if (ret < 0)
            {
                mutex.ReleaseMutex();
                ExecuteNortavioException(ret, "AddEventListener");
            }
            mutex.ReleaseMutex();
        }
        /// <summary>
        /// Removes an eventhandler for all supported events.
        /// </summary>
        public void RemoveEventListener(FeUsbListener l, int evt)
        {
            mutex.WaitOne();
            logger.TraceWPara(131088u, this.GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 32u, "FEUSB, EventID=" + evt);
            if (usbEventID.Count == 0)
            {
                mutex.ReleaseMutex();
                return;
            }
            IEnumerator e = usbListenerList.GetEnumerator();
            int i = 0, ret = 0;
            while (e.MoveNext())
            {
                i = usbListenerList.IndexOf(e.Current);
                FeUsbListener tmp = (FeUsbListener)usbListenerList[i];
                // Only a listener that has this flag set is unregistered, and the first match
                // leaves i at its index.
                if (tmp.Equals(l) && ((bool[])usbEventID[i])[evt] == true)
                {
                    if (evt == 1)
                    {
                        ret = FEUSB_DelEventHandler4DotNet(0, connectDelegate, evt);
                    }
                    else if (evt == 2)
                    {
                        ret = FEUSB_DelEventHandler4DotNet(0, disConnectDelegate, evt);
                    }
                    if (ret > -1000 && ret <= -100)
                    {
                        mutex.ReleaseMutex();
                        ExecuteNortavioException(ret, "RemoveEventListener");
                    }
                    else if (ret > -1200 && ret < -1100)
                    {
                        mutex.ReleaseMutex();
                        ExecuteReaderDriverException(ret, "RemoveEventListener");
                    }
                    else if (ret < 0)
                    {
                        mutex.ReleaseMutex();
                        ExecuteNortavioException(ret, "RemoveEventListener");
                    }
                    ((bool[])usbEventID[i])[evt] = false;
                    break;
                }
            }
            //falls kein Event mehr angemeldet ist muss aus Arraylist gelöscht werden
            bool isEventSelected = false;
            // The three flags are scanned like the seven ISC flags. An entry with none left set is
            // removed from both USB lists at the same index.
            for (int j = 0; j < 3; j++)
            {
                if (((bool[])usbEventID[i])[j] == true)
                {
                    isEventSelected = true;
                }
            }
            if (!isEventSelected)
            {
                try
                {
                    usbListenerList.RemoveAt(i);
                    usbEventID.RemoveAt(i);
                }
                catch (Exception ex)
                {
                    mutex.ReleaseMutex();
                    throw (ex);
                }
            }
            mutex.ReleaseMutex();
        }

        /// <summary>
        /// Called by Event.
        /// </summary> 
        public void OnConnectEvent(int deviceHandle, long deviceID)
        {
            // Each listener with flag 1 set receives the device handle and ID of the connected
            // device.
            for (int index = 0; index < usbListenerList.Count; index++)
            {
                FeUsbListener tmp = ((FeUsbListener)usbListenerList[index]);
                if (((bool[])usbEventID[index])[1] == true)
                {
                    tmp.OnConnectReader(deviceHandle, deviceID);
                }
            }
        }
        /// <summary>
        /// Called by Event.
        /// </summary>
        public void OnDisConnectEvent(int deviceHandle, long deviceID)
        {
            // Each listener with flag 2 set receives the device handle and ID of the disconnected
            // device.
            for (int index = 0; index < usbListenerList.Count; index++)
            {
                FeUsbListener tmp = ((FeUsbListener)usbListenerList[index]);
                if (((bool[])usbEventID[index])[2] == true)
                {
                    tmp.OnDisConnectReader(deviceHandle, deviceID);
                }
            }
        }

        /// <summary>
        /// Retrieves the reader handle.
        /// </summary>
        public int GetReaderHandle()
        {
            // This is the same handle that every FEISC registration call in this class passes to
            // the driver.
            return reader.GetReaderHnd();
        }

        /// <summary>
        /// Gives other classes in the assembly the logger this reader traces to.
        /// </summary>
        internal NORTAVIO_Logger_MC GetLogger()
        {
            return logger;
        } 
    }
}

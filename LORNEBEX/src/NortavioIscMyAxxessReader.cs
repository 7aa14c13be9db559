/*
 * Wraps a reader handle and a table-and-event object built on that handle. Table calls (read,
 * write, clear, serialize, add, get, modify, remove) and the IDD and date-format accessors pass
 * straight through and return the underlying int status. StartEventHandler registers two delegates
 * bound to this object's callback methods and stores a TaskListener. Incoming access events are
 * converted from the _MC event type into NortavioIscMyAxxessEvent, with Date and Time built as
 * strings, and the list goes to that listener; keep-alive data is forwarded unchanged. The
 * listener is stored after a start and cleared only when a stop returns 0.
 */
using System;
using System.Collections.Generic;

namespace LORNEBEX
{ 
    namespace myAXXESS
    {

        /// <summary>
        /// Data holder for one access event as handed to the listener; the constructor sets all
        /// four string fields to "", so an event with no data has empty strings rather than null.
        /// </summary>
        public class NortavioIscMyAxxessEvent
        {
            public byte EventID;
            public String Date;
            public String Time;
            public byte Action;
            public UInt32 Error;
            public String IDD;
            public byte Input;
            public String SourceIP;

            public NortavioIscMyAxxessEvent()
            {
                IDD = "";
                Date = "";
                Time = "";
                SourceIP = "";
            }
        }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public class NortavioIscMyAxxessReader
        {
            public const UInt32 TIMEZONE_TABLE = 2;
            public const UInt32 HOLIDAY_TABLE = 3;
            public const UInt32 ACCESS_TABLE = 4;
            public const UInt32 EVENT_TABLE = 5;

            public const UInt32 IDD_FORMAT_ASCII = 1;
            public const UInt32 IDD_FORMAT_NUM = 2;
            public const UInt32 IDD_FORMAT_HEX = 3;

            public const UInt32 IDD_Source_Serial = 1;
            public const UInt32 IDD_Source_Data = 2;

            /// <summary>
            /// These constants are UInt32 while SetDateFormat takes a byte, so passing one there
            /// needs an explicit cast.
            /// </summary>
            public const UInt32 DATE_FORMAT_ISO8601 = 1;
            public const UInt32 DATE_FORMAT_GER = 2;
            public const UInt32 DATE_FORMAT_US = 3;

            /// <summary>
            /// Every table, format and event-handler call on this class is delegated to this
            /// object, which is created on the reader's handle in the constructor.
            /// </summary>
            private NortavioIscMyAxxessReader_MC maxReader;
            private NortavioIscReader reader;
            private System.Threading.Mutex mutex;
            /// <summary>
            /// Non-null while an event handler is considered running; both callbacks forward to it,
            /// and StartEventHandler checks it to detect a second start.
            /// </summary>
            private TaskListener taskListener;
            /// <summary>
            /// Kept as fields so both delegates stay referenced as long as this object, and every
            /// StartEventHandler call passes the same two instances.
            /// </summary>
            NortavioNewMaxAccessEventDelegate newAccessEventDelegate;
            NortavioNewMaxKeepAliveEventDelegate newKeepAliveEventDelegate;

            /// <summary>
            /// Fails with NortavioException (-139) if the underlying reader has no handle; the table
            /// object is built on that handle, so the reader must exist first.
            /// </summary>
            public NortavioIscMyAxxessReader(UInt32 IDDLength, UInt32 IDDFormat)
            {
                reader = new NortavioIscReader();
                if (reader == null)
                {
                    throw new NortavioException("No reader object created!", -121);
                }

                if (reader.GetHandle() == 0)
                {
                    throw new NortavioException("No reader object created!", -139);
                }

                maxReader = new LORNEBEX.myAXXESS.NortavioIscMyAxxessReader_MC(reader.GetHandle(), IDDLength, IDDFormat);
                if (maxReader == null)
                {
                    throw new NortavioException("No reader object created!", -121);
                }

                mutex = new System.Threading.Mutex();
                taskListener = null;

                newAccessEventDelegate = new NortavioNewMaxAccessEventDelegate(this.OnNortavioNewMaxAccessEvent);
                newKeepAliveEventDelegate = new NortavioNewMaxKeepAliveEventDelegate(this.OnNortavioNewMaxKeepAliveEvent);
            }

            public byte GetIDDLength()
            {
                return maxReader.GetIDDLength();
            }

            public byte GetIDDFormat()
            {
                return maxReader.GetIDDFormat();
            }

            public int SetDateFormat(byte ucDateType)
            {
                return maxReader.SetDateFormat(ucDateType);
            }

            public byte GetDateFormat()
            {
                return maxReader.GetDateFormatA();
            }

            public int ReadTable(UInt32 uiTableID)
            {
                return maxReader.ReadTable(uiTableID);
            }

            public int WriteTables()
            {
                return maxReader.WriteTables();
            }

            public int ClearTable(UInt32 uiTableID)
            {
                return maxReader.ClearTable(uiTableID);
            }

            public int SerializeTableIn(System.String szFilename, UInt32 uiFileType)
            {
                return maxReader.SerializeTableIn(szFilename, uiFileType);
            }

            public int SerializeTableOut(UInt32 uiTableID, System.String szFilename, UInt32 uiFileType)
            {
                return maxReader.SerializeTableOut(uiTableID, szFilename, uiFileType);
            }

            public int AddTableItem(UInt32 uiTableID, System.String sItem)
            {
                return maxReader.AddTableItem(uiTableID, sItem);
            }

            public int GetTableItem(UInt32 uiTableID, UInt32 uiIndex, out System.String sItem)
            {
                // An out parameter must be assigned before it is passed by ref, so the caller
                // receives null if the underlying call leaves the string untouched.
                sItem = null;
                return maxReader.GetTableItem(uiTableID, uiIndex, ref sItem);
            }

            public int RemoveTableItem(UInt32 uiTableID, UInt32 uiIndex)
            {
                return maxReader.RemoveTableItem(uiTableID, uiIndex);
            }

            public int StartEventHandler(UInt32 ipPort, TaskListener l)
            {
                Int32 retCode = 0;

                // A stored listener means a handler was already started, so -4080 is reported
                // through the reader before any new start is attempted.
                if (taskListener != null)
                {
                    reader.ExecuteNortavioException(-4080,
                        "StartEventHandler");
                }

                retCode = maxReader.StartEventHandler(ipPort, newAccessEventDelegate, newKeepAliveEventDelegate);

                // Codes from -100 down to -999 and anything else negative are raised as
                // NortavioException; -4001 to -4099 go out as reader-driver errors.
                if (retCode > -1000 &&
                    retCode <= -100)
                {
                    reader.ExecuteNortavioException(retCode, "StartEventHandler");
                }
                else if (retCode > -4100 &&
                         retCode < -4000)
                {
                    reader.ExecuteReaderDriverException(retCode, "StartEventHandler");

                }
                else if (retCode < 0)
                {
                    reader.ExecuteNortavioException(retCode, "StartEventHandler");
                }

                // The listener is assigned only after the underlying start call, so a callback
                // that arrives before this line finds it null and is reported as -121.
                taskListener = l;
                return retCode;
            }

            public int StopEventHandler()
            {
                Int32 retCode = 0;

                retCode = maxReader.StopEventHandler();

                // On a nonzero stop code the listener is kept, so the handler still counts as
                // running and a later StartEventHandler reports -4080.
                if (retCode == 0)
                {
                    taskListener = null;
                }

                return retCode;
            }

            public int ModifyTableItem(UInt32 uiTableID, UInt32 uiIndex, System.String sItem)
            {
                return maxReader.ModifyTableItem(uiTableID, uiIndex, sItem);
            }

            public NortavioIscReader GetReaderObject()
            {
                return reader;
            }

            /// <summary>
            /// Converts each incoming event to NortavioIscMyAxxessEvent and forwards the whole list to
            /// the listener; its return value is passed back.
            /// </summary>
            public int OnNortavioNewMaxAccessEvent(Int32 error, List<NortavioIscMyAxxessEvent_MC> mcEventList, String ip, UInt32 portNr)
            {
                // Events with no stored listener are reported as -121, because the list would have
                // nowhere to go.
                if(taskListener == null)
                {
                    reader.ExecuteNortavioException(-121, "OnNortavioNewMaxAccessEvent");
                }

                // An empty list returns -109 without calling the listener.
                if (mcEventList.Count == 0)
                {
                    return -109;
                }

                List<NortavioIscMyAxxessEvent> eventList = new List<NortavioIscMyAxxessEvent>();

                for (int i = 0; i < mcEventList.Count; i++)
                {
                    NortavioIscMyAxxessEvent nortavioIscMyAxxessEvent = new NortavioIscMyAxxessEvent();
                    nortavioIscMyAxxessEvent.EventID = mcEventList[i].ucEventID;
                    nortavioIscMyAxxessEvent.Error = mcEventList[i].uiError;
                    nortavioIscMyAxxessEvent.Action = mcEventList[i].ucAction;
                    nortavioIscMyAxxessEvent.IDD = mcEventList[i].sIDD;
                    nortavioIscMyAxxessEvent.Input = mcEventList[i].ucInput;
                    nortavioIscMyAxxessEvent.SourceIP = mcEventList[i].sSourceIP;
                    // The year byte is appended after the literal "20", and no part is
                    // zero-padded, so hour 9, minute 5, second 7 becomes "9:5:7".
                    nortavioIscMyAxxessEvent.Date = "20" + mcEventList[i].ucYear.ToString() + "-" +
                                                        mcEventList[i].ucMonth.ToString() + "-" +
                                                        mcEventList[i].ucDay.ToString();
                    nortavioIscMyAxxessEvent.Time = mcEventList[i].ucHour.ToString() + ":" +
                                                        mcEventList[i].ucMinute.ToString() + ":" +
                                                        mcEventList[i].ucSecond.ToString();

                    eventList.Add(nortavioIscMyAxxessEvent);
                }

                // The listener's return value becomes the callback's result for the underlying
                // event handler.
                return taskListener.OnNewMaxAccessEvent(error, eventList, ip, portNr);
            }

            /// <summary>
            /// Keep-alive data is passed to the listener field for field with no conversion, and
            /// its return value is discarded.
            /// </summary>
            public void OnNortavioNewMaxKeepAliveEvent(Int32 error, UInt32 uiErrorFlags,
                   UInt32 TableSize, UInt32 uiTableLength, String ip, UInt32 portNr)
            {
                // As with access events, a missing listener is reported as -121 before the
                // forward.
                if (taskListener == null)
                {
                    reader.ExecuteNortavioException(-121, "OnNortavioNewMaxKeepAliveEvent");
                }

                taskListener.OnNewMaxKeepAliveEvent(error, uiErrorFlags, TableSize, uiTableLength,
                                                    ip, portNr);
            }
        }
    }
}

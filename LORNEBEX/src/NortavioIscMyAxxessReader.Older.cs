/*
 * Wraps a reader driver object and a table object built on that reader's handle. It forwards
 * environment, table and debug calls to the table object and returns its integer status codes
 * unchanged. The constructor creates the reader, requires a nonzero handle, then builds the table
 * object with the ID-drive length and format. StartEventHandler registers two delegates bound to
 * this instance and stores a listener. Incoming access and keep-alive notifications then reach
 * that listener until StopEventHandler succeeds.
 */
using System;
using System.Threading;

namespace LORNEBEX
{
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class NortavioIscMyAxxessReader
    {
       #region Defines

        /* Table IDs */
        public const uint TIMEZONE_TABLE                           = 2;
        public const uint HOLIDAY_TABLE                            = 3;
        public const uint ACCESS_TABLE                             = 4;
        public const uint EVENT_TABLE                              = 5;

		/* ID-Drive formats */
        public const uint IDD_FORMAT_ASCII                         = 1;
        public const uint IDD_FORMAT_NUM                           = 2;
        public const uint IDD_FORMAT_HEX                           = 3;

        public const uint IDD_Source_Serial                        = 1;
        public const uint IDD_Source_Data                          = 2;

        /* Date format defines */
        public const uint DATE_FORMAT_ISO8601                      = 1;
        public const uint DATE_FORMAT_GER                          = 2;
        public const uint DATE_FORMAT_US                           = 3;

        #endregion


        // Attributes

        private NortavioIscMyAxxessReader_MC maxReader;
        private NortavioIscReader reader;
        private Mutex mutex;
        private NortavioTaskListener taskListener;

        /// <summary>
        /// Both delegates are created once in the constructor, so every StartEventHandler call
        /// registers the same two instances, each bound to this object's callback methods.
        /// </summary>
        private NortavioNewMaxAccessEventDelegate newAccessEventDelegate;
        private NortavioNewMaxKeepAliveEventDelegate newKeepAliveEventDelegate;

        // Constructor

        public NortavioIscMyAxxessReader(uint IDDLength, uint IDDFormat)
        {
            reader = new NortavioIscReader();
            if (reader == null)
            {
                throw new NortavioException("No reader object created!", -121);
            }

            // A zero handle is rejected with code -139 before it can be handed to the table object
            // below.
            if (reader.GetHandle() == 0)
            {
                throw new NortavioException("No reader object created!", -139);
            }

            // The table object receives the reader's handle value. Table and event calls made
            // through it therefore go to the same driver instance that GetReaderObject returns.
            maxReader = new NortavioIscMyAxxessReader_MC(reader.GetHandle(), IDDLength, IDDFormat);
            if (maxReader == null)
            {
                throw new NortavioException("No reader object created!", -121);
            }

            mutex = new Mutex();
            taskListener = null;
            newAccessEventDelegate = new NortavioNewMaxAccessEventDelegate(OnNortavioNewMaxAccessEvent);
            newKeepAliveEventDelegate = new NortavioNewMaxKeepAliveEventDelegate(OnNortavioNewMaxKeepAliveEvent);
        }

        #region Environment methods

        public byte GetIDDLength()
        {
            return maxReader.GetIDDLength();
        }

        public byte GetIDDFormat()
        {
            return maxReader.GetIDDFormat();
        }

        /// <summary>
        /// The value passed in is not checked here. The DATE_FORMAT constants above are the values
        /// defined for it.
        /// </summary>
        public int SetDateFormat(byte ucDateType)
        {
            return maxReader.SetDateFormat(ucDateType);
        }

        public byte GetDateFormat()
        {
            return maxReader.GetDateFormatA();
        }

        #endregion

        #region Test/Debug methods

        public int ReadTable(uint uiTableID)
        {
            return maxReader.ReadTable(uiTableID);
        }

        public int WriteTables()
        {
            return maxReader.WriteTables();
        }

        public int ClearTable(uint uiTableID)
        {
            return maxReader.ClearTable(uiTableID);
        }

        public int SerializeTableIn(String szFilename, uint uiFileType)
        {
            return maxReader.SerializeTableIn(szFilename, uiFileType);
        }

        public int SerializeTableOut(uint uiTableID, String szFilename, uint uiFileType)
        {
            return maxReader.SerializeTableOut(uiTableID, szFilename, uiFileType);
        }

        #endregion

        #region Table methods

        public int AddTableItem(uint uiTableID, String sItem)
        {
            return maxReader.AddTableItem(uiTableID, sItem);
        }

        public int GetTableItem(uint uiTableID, uint uiIndex, out String sItem)
        {
            return maxReader.GetTableItem(uiTableID, uiIndex, out sItem);
        }

        public int RemoveTableItem(uint uiTableID, uint uiIndex)
        {
            return maxReader.RemoveTableItem(uiTableID, uiIndex);
        }

        #endregion

        #region Event methods

        /// <summary>
        /// A listener that is still set, because StartEventHandler was not followed by a successful
        /// StopEventHandler, is reported with code -4080 before registration is attempted again.
        /// </summary>
        public int StartEventHandler(uint ipPort, NortavioTaskListener l)
        {
            int ret = 0;

            if (taskListener != null)
            {
                reader.ExecuteNortavioException(-4080, "StartEventHandler");
            }

            ret = maxReader.StartEventHandler(ipPort, newAccessEventDelegate, newKeepAliveEventDelegate);
            // Error codes are sorted by range: -100 to -999 and any other negative value are
            // raised as Nortavio exceptions, while -4001 to -4099 are raised as reader driver
            // exceptions. Zero and positive values are returned unchanged.
            if ((ret > -1000) && (ret <= -100))
                reader.ExecuteNortavioException(ret, "StartEventHandler");
            else if ((ret > -4100) && (ret < -4000))
                reader.ExecuteReaderDriverException(ret, "StartEventHandler");
            else if (ret < 0)
                reader.ExecuteNortavioException(ret, "StartEventHandler");

            // The listener is stored only after the status has been sorted. For example, -250
            // falls in the first range, -4050 in the second, and -2000 reaches the final branch.
            // Zero is returned with the listener set.
            taskListener = l;
            return ret;
        }

        /// <summary>
        /// The listener is cleared only when the stop call returns zero. On any other result,
        /// callbacks keep reaching the listener, and a later StartEventHandler still sees it as
        /// set.
        /// </summary>
        public int StopEventHandler()
        {
            int ret = maxReader.StopEventHandler();
            if (ret == 0)
            {
                taskListener = null;
            }
            return ret;
        }

        #endregion

        public int ModifyTableItem(uint uiTableID, uint uiIndex, String sItem)
        {
            return maxReader.ModifyTableItem(uiTableID, uiIndex, sItem);
        }

        /// <summary>
        /// Returns the shared reader instance itself, so calls made on it act on the same handle
        /// used by the table object.
        /// </summary>
        public NortavioIscReader GetReaderObject()
        {
            return reader;
        }

        /// <summary>
        /// Relays an access notification to the listener and passes the listener's integer result
        /// back to whoever invoked the delegate. A missing listener is reported with code -121
        /// first.
        /// </summary>
        public int OnNortavioNewMaxAccessEvent(int error, String maxEvent, String ip, uint portNr)
        {
            if (taskListener == null)
            {
                reader.ExecuteNortavioException(-121, "OnNortavioNewMaxAccessEvent");
            }

            return taskListener.OnNewMaxAccessEvent(error, maxEvent, ip, portNr);
        }

        /// <summary>
        /// Relays a keep-alive notification with its error flags and table size and length values.
        /// A missing listener is reported with code -121 before the listener call, and nothing is
        /// returned to the caller.
        /// </summary>
        public void OnNortavioNewMaxKeepAliveEvent(int error, uint uiErrorFlags, uint TableSize, uint uiTableLength, String ip, uint portNr)
        {
            if (taskListener == null)
            {
                reader.ExecuteNortavioException(-121, "OnNortavioNewMaxAccessEvent");
            }

            taskListener.OnNewMaxKeepAliveEvent(error, uiErrorFlags, TableSize, uiTableLength, ip, portNr);
        }
    }
}

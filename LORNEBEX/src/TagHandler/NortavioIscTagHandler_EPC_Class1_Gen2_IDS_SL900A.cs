/*
 * Drives a tag's custom command set through an ISC reader. Each command method stages its request
 * as a series of iscReader.SetData writes: the command code, the addressing, an optional access
 * password and the command's own fields. It then sends the request with SendProtocol(0xB4) and
 * returns the reader's status. Setters pack the nested data classes into bit words, and the query
 * methods unpack the same layouts from the response into the public m_* fields, but only when the
 * status is zero. On the ISO18000 response error the tag's error byte is saved in ISOErrorCode for
 * GetTagError, and queries write into objects created by Init, so Init must have run first.
 */
namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Extends the Gen2 tag handler with one method per command code from 0xA0 to 0xAF. Errors come
    /// back through the returned status. The only exceptions this class raises itself are the
    /// argument and table checks in SetLogLimits and AccessFIFO.
    /// </summary>
    public class NortavioIscTagHandler_EPC_Class1_Gen2_IDS_SL900A : NortavioIscTagHandler_EPC_Class1_Gen2
    {
        #region embedded classes
        /// <summary>
        /// StartLog keeps 6 bits of second and minute, 5 of hour and day, 4 of month and 6 of year.
        /// Each field therefore ranges 0 to 63, 0 to 31 or 0 to 15, and higher bits are dropped.
        /// </summary>
        public class START_TIME
        {
            public byte year;
            public byte month;
            public byte day;
            public byte hour;
            public byte minute;
            public byte second;
        }

        /// <summary>
        /// SetCalibrationData packs these fields into one long using bits 3 to 55, with bits 0 to 2
        /// left zero, and GetCalibrationData unpacks them with matching masks. Widths run from 1
        /// bit for the two bools to 8 bits for df, and bits beyond a field's width are lost.
        /// </summary>
        public class CALIBRATION
        {
            public byte refTc;
            public byte offInt;
            public byte ringCall;
            public byte irLev;
            public byte selp22;
            public byte df;
            public byte adf;
            public byte selp12;
            public byte coars2;
            public byte ad2;
            public byte coars1;
            public byte ad1;
            public bool swExtEn;
            public bool gndSwitch;
        }

        /// <summary>
        /// Packed into a 16-bit word: verifySensorID in bits 0 to 1, autoRangePreset in bit 2,
        /// sext2 in bit 3, sext1 in bits 4 to 5, seti in bits 6 to 10 and rang in bits 11 to 15.
        /// SetSFEData writes this layout and GetCalibrationData reads it back.
        /// </summary>
        public class SFE_PARAMETERS
        {
            public byte verifySensorID;
            public byte sext2;
            public byte sext1;
            public byte seti;
            public byte rang;
            public bool autoRangePreset;
        }

        /// <summary>
        /// Four 10-bit thresholds packed together into 5 bytes. Although they are ints, only the
        /// low 10 bits of each survive SetLogLimits, and GetMeasurementSetup returns values from 0
        /// to 1023.
        /// </summary>
        public class LIMITS
        {
            public int extremeUpperLimit;
            public int upperLimit;
            public int lowerLimit;
            public int extremeLowerLimit;
        }

        /// <summary>
        /// One byte per counter, decoded by GetLogState from a 32-bit word with extremeUpper in the
        /// lowest byte and extremeLower in the highest.
        /// </summary>
        public class LIMITS_COUNTER
        {
            public byte extremeUpperLimitsCounter;
            public byte upperLimitsCounter;
            public byte lowerLimitsCounter;
            public byte extremeLowerLimitsCounter;
        }

        /// <summary>
        /// The field widths set the ranges: noOfMeasurements 0 to 32767, noOfMemoryReplacements 0
        /// to 63 and measurementAddressPointer 0 to 1023.
        /// </summary>
        public class SYSTEM_STATUS
        {
            public bool active;
            public uint noOfMeasurements;
            public byte noOfMemoryReplacements;
            public uint measurementAddressPointer;
        }

        /// <summary>
        /// Each bool is one bit and logginForm is three bits (0 to 7). SetLogMode places them at
        /// bits 16 to 23 of its mode word, the same order GetMeasurementSetup reads from its
        /// one-byte config field.
        /// </summary>
        public class LOG_MODE
        {
            public bool batteryCheck;
            public bool temperatureSensor;
            public bool externalSensor1;
            public bool externalSensor2;
            public bool storageRule;
            public byte logginForm;
        }

        /// <summary>
        /// Only 15 bits are sent because SetLogMode masks with 0x7FFF, so 40000 becomes 7232.
        /// GetMeasurementSetup decodes values from 0 to 32767.
        /// </summary>
        public class LOG_INTERVAL
        {
            public uint logInterval;
        }

        /// <summary>
        /// Initialize packs these into 16 bits: timer in bit 0, delayMode_External in bit 1 and
        /// delayTime in bits 4 to 15 (0 to 4095). Bits 2 and 3 stay zero.
        /// </summary>
        public class DELAY_TIME
        {
            public bool timer;
            public bool delayMode_External;
            public uint delayTime;
        }

        /// <summary>
        /// Initialize packs these into 16 bits: brokenWordPointer in bits 0 to 2 (0 to 7) and
        /// noOfWordsForAppData in bits 7 to 15 (0 to 511).
        /// </summary>
        public class APP_DATA
        {
            public byte brokenWordPointer;
            public uint noOfWordsForAppData;
        }

        /// <summary>
        /// Four whole bytes that SetShelfLife sends as one 32-bit word, with activationEnergy in
        /// the lowest byte and maximalTemperature in the highest. GetLogState reads them back in
        /// the same order.
        /// </summary>
        public class SHELF_LIFE_0
        {
            public byte activationEnergy;
            public byte normalTemperature;
            public byte minimalTemperature;
            public byte maximalTemperature;
        }

        /// <summary>
        /// One 32-bit word: skipLog in bits 0 to 1, the two bools in bits 2 and 3, sensorID in bits
        /// 4 to 5, Tinit in bits 6 to 15 and SLinit in bits 16 to 31.
        /// </summary>
        public class SHELF_LIFE_1
        {
            public byte skipLog;
            public bool enableAlgorithm;
            public bool enableNegativeShelfLife;
            public byte sensorID;
            /// <summary>
            /// Only 10 bits are kept, so values 0 to 1023 round-trip and a negative value is
            /// reduced to its low 10 bits.
            /// </summary>
            public int Tinit;
            /// <summary>
            /// Sixteen bits are kept and GetLogState returns 0 to 65535, so -1 written by
            /// SetShelfLife comes back as 65535.
            /// </summary>
            public int SLinit;
        }
        #endregion

        #region constants
        /// <summary>
        /// Declared static but not const or readonly, so any code can reassign them. The methods in
        /// this class use numeric literals and never read these fields.
        /// </summary>
        public static int PW_LEVEL_SYSTEM = 1;
        public static int PW_LEVEL_USER = 2;
        public static int PW_LEVEL_MEASUREMENT = 3;
        public static int LOG_MODE_DENSE = 0;
        public static int LOG_MODE_ALL_VALUES_OUT_OF_LIMITS = 1;
        public static int LOG_MODE_LIMITS_CROSSING = 3;
        public static int LOG_MODE_IRQ_EXT1 = 5;
        public static int LOG_MODE_IRQ_EXT2 = 6;
        public static int LOG_MODE_IRQ_EXT1_EXT2 = 7;
        /// <summary>
        /// These three values equal the literals 4, 5 and 6 that AccessFIFO compares subCommand
        /// against.
        /// </summary>
        public static int SUB_CMD_READ_FIFO = 4;
        public static int SUB_CMD_WRITE_FIFO = 5;
        public static int SUB_CMD_READ_STATUS = 6;
        #endregion

        #region memberVariables
        /// <summary>
        /// Filled by GetMeasurementSetup on a zero status. The setter methods work from their own
        /// arguments and never update these fields.
        /// </summary>
        public START_TIME m_startTime;
        public LIMITS m_logLimits;
        public LOG_MODE m_logMode;        
        public LOG_INTERVAL m_logInterval;
        public DELAY_TIME m_delayTime;
        public APP_DATA m_appData;

        /// <summary>
        /// Filled by GetLogState, together with m_currentShelfLife and m_statusFlags.
        /// </summary>
        public LIMITS_COUNTER m_limitsCounter;
        public SYSTEM_STATUS m_systemStatus;
        public SHELF_LIFE_0 m_SF0;
        public SHELF_LIFE_1 m_SF1;

        /// <summary>
        /// Filled by GetCalibrationData from its two response fields.
        /// </summary>
        public CALIBRATION m_calData;
        public SFE_PARAMETERS m_sfeData;

        /// <summary>
        /// GetLogState stores the response field here as returned, with no bit decoding, and does
        /// the same for m_statusFlags.
        /// </summary>
        public uint m_currentShelfLife;
        public byte m_statusFlags;
        /// <summary>
        /// Shared by GetBatteryLevel and GetSensorValue: each sets it from bit 15 of its own
        /// response word, so it reflects whichever of the two last succeeded.
        /// </summary>
        public bool m_error;
        /// <summary>
        /// m_batteryType and m_batteryLevel come from GetBatteryLevel, and the level keeps 10 bits
        /// (0 to 1023).
        /// </summary>
        public byte m_batteryType;
        public int m_batteryLevel;
        /// <summary>
        /// m_rangeOrLimit (5 bits) and m_sensorValue (10 bits) come from GetSensorValue.
        /// </summary>
        public byte m_rangeOrLimit;
        public int m_sensorValue;
        /// <summary>
        /// Set by AccessFIFO with sub-command 6 from the first byte of the response field.
        /// </summary>
        public byte m_fifoStatusRegister;       
        /// <summary>
        /// Set by AccessFIFO with sub-command 4, and stays null after Init until such a read
        /// succeeds.
        /// </summary>
        public byte[] m_payload;
        #endregion

        #region constructor
        /// <summary>
        /// Passes handler type 11 to the base and then calls Init, so every nested state object
        /// exists once construction finishes.
        /// </summary>
        public NortavioIscTagHandler_EPC_Class1_Gen2_IDS_SL900A(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 11u, tabItem)
        {
            tagName = "EPC Class1 Gen2 : IDS SL900A";
            Init();
        }
        #endregion

        #region constructor
        /// <summary>
        /// Same as the public constructor but takes the handler type as an argument. Being private,
        /// it can only be called from inside this class.
        /// </summary>
        private NortavioIscTagHandler_EPC_Class1_Gen2_IDS_SL900A(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "EPC Class1 Gen2 : IDS SL900A";
            Init();
        }
        #endregion

        #region Init

        /// <summary>
        /// Resets the handler: calls base.Init, clears ISOErrorCode and replaces every nested
        /// object with a new zeroed instance. References a caller kept to the old objects no longer
        /// follow later queries.
        /// </summary>
        public override void Init()
        {
            base.Init();
            ISOErrorCode = 0;

            m_startTime = new START_TIME();
            m_logLimits = new LIMITS();
            m_logMode = new LOG_MODE();
            m_logInterval = new LOG_INTERVAL();
            m_delayTime = new DELAY_TIME();
            m_appData = new APP_DATA();

            m_limitsCounter = new LIMITS_COUNTER();
            m_systemStatus = new SYSTEM_STATUS();
            m_SF0 = new SHELF_LIFE_0();
            m_SF1 = new SHELF_LIFE_1();

            m_calData = new CALIBRATION();
            m_sfeData = new SFE_PARAMETERS();

            m_currentShelfLife = 0;
            m_statusFlags = 0;
            m_error = false;
            m_batteryType = 0;
            m_batteryLevel = 0;
            m_rangeOrLimit = 0;
            m_sensorValue = 0;
            m_fifoStatusRegister = (byte)0;           
            m_payload = null;
        }
        #endregion

        /// <summary>
        /// Returns the tag error byte saved by the last command that ended with the ISO18000
        /// response error. Other outcomes leave it untouched, so it can predate a later successful
        /// call.
        /// </summary>
        public byte GetTagError() { return ISOErrorCode; }
        #region SetPassword

        /// <summary>
        /// Sends command 0xA0 carrying a password level and a password. accessPassword must be
        /// non-null because its Length is read; an empty string sends the command without an access
        /// password.
        /// </summary>
        public int SetPassword (string accessPassword,
                                int passwordLevel,
                                string password)
        {
            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xA0);

            // access password (32 bits)
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);
            // In non-addressed mode this field is 0 and no UID is sent. Otherwise it is 1, a flag
            // is set, and tabItem.uid (which must then be non-null) follows with its length. The
            // other commands repeat this block.
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                // The count comes from the array itself, so it always matches the UID written on
                // the next line.
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);
            
            // A non-empty access password sets both flags and writes a byte count plus the string.
            // The count is Length / 2, two characters per byte: an 8-character string gives 4 and
            // a 7-character one gives 3.
            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }
            // set password level and password
            iscReader.SetData("03 10 82 00 01 00 00", passwordLevel);
            // The password is staged after its level. PW_LEVEL_SYSTEM, PW_LEVEL_USER and
            // PW_LEVEL_MEASUREMENT hold 1, 2 and 3, but passwordLevel is passed on without any
            // range check.
            iscReader.SetData("03 10 82 01 04 00 00", password);

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            int iError = iscReader.SendProtocol((byte)0xB4);

            // check result
            if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                // Only this error code triggers the extra read. Any other non-zero status is
                // returned with ISOErrorCode left as it was.
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            // The status is returned unchanged; the query methods treat zero as success and decode
            // the response only then.
            return iError;
        }

        #endregion

        #region SetLogMode
        
        /// <summary>
        /// Sends command 0xA1 with one mode word built from logMode and logInterval. Neither
        /// argument is stored, so m_logMode and m_logInterval change only after
        /// GetMeasurementSetup.
        /// </summary>
        public int SetLogMode(  string accessPassword,
                                LOG_MODE logMode,        
                                LOG_INTERVAL logInterval)
        {
            // Layout of mode: bit 0 zero, bits 1 to 15 the interval, bits 16 to 20 the five flags
            // and bits 21 to 23 logginForm.
            uint mode = 0;

            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xA1);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }

            // build log mode word
            mode = (logInterval.logInterval & 0x7FFF) << 1;
            // Example: interval 10 gives 20 (0x14). batteryCheck adds 0x10000 and logginForm 3
            // adds 3 << 21 = 0x600000, giving 0x610014.
            if (logMode.batteryCheck)
                mode |= 0x00010000;
            if (logMode.temperatureSensor)
                mode |= 0x00020000;
            if (logMode.externalSensor1)
                mode |= 0x00040000;
            if (logMode.externalSensor2)
                mode |= 0x00080000;
            if (logMode.storageRule)
                mode |= 0x00100000;
            // logginForm is masked to three bits, so 9 is sent as 1.
            mode |= (logMode.logginForm & 0x07u) << 21;

            // set log mode
            iscReader.SetData("03 10 82 05 03 00 00", mode);

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            int iError = iscReader.SendProtocol((byte)0xB4);

            // check result
            if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion

        #region SetLogLimits

        /// <summary>
        /// Sends command 0xA2 with the four 10-bit thresholds packed into 5 bytes, a packing
        /// GetMeasurementSetup reverses. In addressed mode it first checks a flag on the table
        /// item.
        /// </summary>
        public int SetLogLimits(string accessPassword,
                                LIMITS logLimits)
        {
            // Read as a 40-bit number with byte 4 least significant: bits 0 to 9 hold
            // extremeUpperLimit, 10 to 19 upperLimit, 20 to 29 lowerLimit and 30 to 39
            // extremeLowerLimit.
            byte[] limitsArray = new byte[5];

            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xA2);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                bool isSelected;
                // The table item reports a bool under key 0x80000002L. No other method in this
                // class checks it.
                tabItem.GetData(0x80000002L, out isSelected);

                if (isSelected)
                {//message: tag handler type doesn't support multiple-sensor tags
                    // Throwing here skips SendProtocol, so no limits are sent and ISOErrorCode
                    // keeps its previous value.
                    throw new NortavioException(iscReader.GetErrorText(-118), -118);
                }

                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }

            // build limits bit field
            limitsArray[4] = (byte)(logLimits.extremeUpperLimit & 0xFF);
            // Example: extremeUpperLimit 0x2AB puts 0xAB in byte 4 and 2 in the low two bits of
            // byte 3.
            limitsArray[3] = (byte)((logLimits.extremeUpperLimit & 0x300) >> 8);
            // upperLimit 0x155 adds (0x15 << 2) = 0x54 to byte 3, and the next line puts its top
            // four bits, 5, in byte 2.
            limitsArray[3] |= (byte)((logLimits.upperLimit & 0x3F) << 2);
            limitsArray[2] = (byte)((logLimits.upperLimit & 0x3C0) >> 6);
            limitsArray[2] |= (byte)((logLimits.lowerLimit & 0x0F) << 4);
            // lowerLimit bits 4 to 9 fill the low six bits of byte 1, above its low nibble stored
            // in byte 2.
            limitsArray[1] = (byte)((logLimits.lowerLimit & 0x3F0) >> 4);
            limitsArray[1] |= (byte)((logLimits.extremeLowerLimit & 0x03) << 6);
            // For extremeLowerLimit 0x2AB the low two bits (3) become 0xC0 at the top of byte 1,
            // and bits 2 to 9 give byte 0 = 0xAA.
            limitsArray[0] = (byte)((logLimits.extremeLowerLimit & 0x3FC) >> 2);

            // set log limits
            iscReader.SetData("03 10 82 08 05 00 00", limitsArray);

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            int iError = iscReader.SendProtocol((byte)0xB4);

            // check result
            if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion

        #region GetMeasurementSetup

        /// <summary>
        /// Sends command 0xA3 and, on a zero status, decodes six response fields into m_startTime,
        /// m_logLimits, m_logMode, m_logInterval, m_delayTime and m_appData. On any other status
        /// those objects keep their previous values.
        /// </summary>
        public int GetMeasurementSetup(string accessPassword)
        {
            int iError = 0;
            uint startTime = 0;
            byte[] limitsArray = new byte[5];
            byte config = 0;
            uint interval = 0;
            uint delay = 0;
            uint appData = 0;

            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xA3);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }             

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            iError = iscReader.SendProtocol((byte)0xB4);

            // process result
            if (iError == 0)
            {
                // get log start time
                iscReader.GetData("03 10 84 00 04 00 00", out startTime);
                // Five bytes in the order SetLogLimits writes them, with byte 4 least significant.
                iscReader.GetData("03 10 84 04 05 00 00", out limitsArray);
                // One byte holding the log flags in bits 0 to 4 and logginForm in bits 5 to 7, the
                // same as the top byte of SetLogMode's mode word.
                iscReader.GetData("03 10 84 09 01 00 00", out config);
                iscReader.GetData("03 10 84 10 02 00 00", out interval);
                iscReader.GetData("03 10 84 12 02 00 00", out delay);
                iscReader.GetData("03 10 84 14 02 00 00", out appData);

                // Mirrors StartLog: second in bits 0 to 5, minute 6 to 11, hour 12 to 16, day 17
                // to 21, month 22 to 25 and year 26 to 31.
                m_startTime.second = (byte)(startTime & 0x3F);
                m_startTime.minute = (byte)((startTime >> 6) & 0x3F);
                m_startTime.hour = (byte)((startTime >> 12) & 0x1F);
                m_startTime.day = (byte)((startTime >> 17) & 0x1F);
                m_startTime.month = (byte)((startTime >> 22) & 0x0F);
                m_startTime.year = (byte)((startTime >> 26) & 0x3F);

                // Reverses SetLogLimits: bytes 0xAB and 2 give 0xAB | (2 << 8) = 0x2AB.
                m_logLimits.extremeUpperLimit = limitsArray[4];
                m_logLimits.extremeUpperLimit |= ((int)(limitsArray[3] & 0x03) << 8);
                m_logLimits.upperLimit = (byte)((limitsArray[3] & 0xFC) >> 2);
                // For upperLimit, byte 3 = 0x54 and a low nibble of 5 in byte 2 give (0x54 >> 2) |
                // (5 << 6) = 0x15 | 0x140 = 0x155.
                m_logLimits.upperLimit |= ((int)(limitsArray[2] & 0x0F) << 6);
                m_logLimits.lowerLimit = (byte)((limitsArray[2] & 0xF0) >> 4);
                m_logLimits.lowerLimit |= ((int)(limitsArray[1] & 0x3F) << 4);
                m_logLimits.extremeLowerLimit = (byte)((limitsArray[1] & 0xC0) >> 6);
                // extremeLowerLimit takes bits 0 to 1 from the top of byte 1 and bits 2 to 9 from
                // byte 0, so 0xC0 and 0xAA give 0x2AB.
                m_logLimits.extremeLowerLimit |= ((int)(limitsArray[0]) << 2);

                // Each of the five flags is one bit of config, tested on its own.
                if ((config & 0x01) != 0)
                    m_logMode.batteryCheck = true;
                else
                    m_logMode.batteryCheck = false;

                if ((config & 0x02) != 0)
                    m_logMode.temperatureSensor = true;
                else
                    m_logMode.temperatureSensor = false;

                if ((config & 0x04) != 0)
                    m_logMode.externalSensor1 = true;
                else
                    m_logMode.externalSensor1 = false;

                if ((config & 0x08) != 0)
                    m_logMode.externalSensor2 = true;
                else
                    m_logMode.externalSensor2 = false;

                if ((config & 0x10) != 0)
                    m_logMode.storageRule = true;
                else
                    m_logMode.storageRule = false;

                // The top three bits give logginForm, 0 to 7.
                m_logMode.logginForm = (byte)((config & 0xE0) >> 5);

                // Dropping bit 0 and shifting right undoes the << 1 in SetLogMode, so 20 decodes
                // back to 10.
                m_logInterval.logInterval = (interval & 0xFFFE) >> 1;

                // Bit 0 of delay is timer, bit 1 delayMode_External and bits 4 to 15 delayTime,
                // the word Initialize sends.
                if ((delay & 0x0001) != 0)
                    m_delayTime.timer = true;
                else
                    m_delayTime.timer = false;

                if ((delay & 0x0002) != 0)
                    m_delayTime.delayMode_External = true;
                else
                    m_delayTime.delayMode_External = false;

                // Example: 4801 (0x12C1) gives timer true, delayMode_External false and delayTime
                // 0x12C = 300.
                m_delayTime.delayTime = (delay & 0xFFF0) >> 4;

                // brokenWordPointer is bits 0 to 2 and noOfWordsForAppData bits 7 to 15; bits 3 to
                // 6 are not read.
                m_appData.brokenWordPointer = (byte)(appData & 0x00000007);
                m_appData.noOfWordsForAppData = (appData & 0x0000FF80) >> 7;               
            }
            else if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }

        #endregion

        #region SetSFEData
        
        /// <summary>
        /// Sends command 0xA4 with one 16-bit sensor front end word, whose layout
        /// GetCalibrationData reads back into m_sfeData.
        /// </summary>
        public int SetSFEData(string accessPassword,
                              SFE_PARAMETERS sfeData)

        {
            // Built in an int, of which only bits 0 to 15 are filled.
            int sendData = 0;

            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xA4);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }
            
            // build word
            sendData = sfeData.verifySensorID & 0x03;
            if (sfeData.autoRangePreset)
                sendData |= 0x04;
            // sext2 keeps a single bit, so any odd value sends 1 and any even value sends 0.
            sendData |= (sfeData.sext2 & 0x01) << 3;
            sendData |= (sfeData.sext1 & 0x03) << 4;
            sendData |= (sfeData.seti & 0x1F) << 6;
            // Example: verifySensorID 1, autoRangePreset true, sext1 2, seti 1 and rang 3 give 1 |
            // 4 | 32 | 64 | 6144 = 6245.
            sendData |= (sfeData.rang & 0x1F) << 11;
            
            // set Sensor front end parameters
            iscReader.SetData("03 10 82 13 02 00 00", sendData);

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            int iError = iscReader.SendProtocol((byte)0xB4);

            // check result
            if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion

        #region SetCalibrationData
        
        /// <summary>
        /// Sends command 0xA5 with the calibration fields packed into bits 3 to 55 of a long.
        /// GetCalibrationData unpacks the same bit positions.
        /// </summary>
        public int SetCalibrationData(string accessPassword,
                                      CALIBRATION calData)

        {
            // A long is needed because fields reach bit 55, beyond the 32 bits of an int.
            long sendData = 0;

            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xA5);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {              
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }

            // build calibration word
            sendData = ((long)calData.refTc & 0x0F) << 3;
            // refTc fills bits 3 to 6, offInt 7 to 13 and ringCall 14 to 18. Each is masked to its
            // width first, so an oversize value cannot spill into its neighbour.
            sendData |= ((long)calData.offInt & 0x7F) << 7;
            sendData |= ((long)calData.ringCall & 0x1F) << 14;
            sendData |= ((long)calData.irLev & 0x03) << 19;
            sendData |= ((long)calData.selp22 & 0x03) << 21;
            // swExtEn is bit 23, between selp22 (bits 21 to 22) and df (bits 24 to 31).
            if (calData.swExtEn)
                sendData |= 0x00800000;
            sendData |= ((long)calData.df & 0xFF) << 24;
            // From here the shifts pass bit 31, so each field is cast to long before shifting; adf
            // 1 sets 0x100000000.
            sendData |= ((long)calData.adf & 0x1F) << 32;
            sendData |= ((long)calData.selp12 & 0x03) << 37;
            // gndSwitch is bit 39, just above selp12 at bits 37 to 38.
            if(calData.gndSwitch)
                sendData |= 0x8000000000;
            sendData |= ((long)calData.coars2 & 0x07) << 40;
            sendData |= ((long)calData.ad2 & 0x1F) << 43;
            sendData |= ((long)calData.coars1 & 0x07) << 48;
            // ad1 at bits 51 to 55 is the highest field: ad1 1 adds 0x8000000000000 and coars1 1
            // adds 0x1000000000000.
            sendData |= ((long)calData.ad1 & 0x1F) << 51;

            // set calibration data
            iscReader.SetData("03 10 82 15 07 00 00", sendData);

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            int iError = iscReader.SendProtocol((byte)0xB4);

            // check result
            if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion

        #region EndLog
        
        /// <summary>
        /// Sends command 0xA6 with nothing beyond the addressing and the optional access password.
        /// Nothing is decoded, so only the status and ISOErrorCode report the outcome.
        /// </summary>
        public int EndLog(string accessPassword)
        {
            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xA6);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            // An empty access password clears the first flag and sends no password bytes, as in
            // the other commands.
            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }
            
            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            int iError = iscReader.SendProtocol((byte)0xB4);

            // check result
            if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion

        #region StartLog
        
        /// <summary>
        /// Sends command 0xA7 with the start time packed into one 32-bit word, which
        /// GetMeasurementSetup decodes into m_startTime.
        /// </summary>
        public int StartLog(string accessPassword,
                            START_TIME startTime)

        {
            // Bits: second 0 to 5, minute 6 to 11, hour 12 to 16, day 17 to 21, month 22 to 25 and
            // year 26 to 31.
            int sendData = 0;

            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xA7);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }  
          
            // build start time
            sendData = (startTime.second & 0x3F);
            // Example: second 5, minute 2 and hour 1 give 5 | 128 | 4096 = 4229.
            sendData |= ((startTime.minute & 0x3F) << 6);
            sendData |= ((startTime.hour & 0x1F) << 12);
            sendData |= ((startTime.day & 0x1F) << 17);
            sendData |= ((startTime.month & 0x0F) << 22);
            // year fills bits 26 to 31, so 32 or more sets bit 31 and sendData becomes a negative
            // int with the same bits.
            sendData |= ((startTime.year & 0x3F) << 26);

            // set start time
            iscReader.SetData("03 10 82 22 04 00 00", sendData);
            
            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            int iError = iscReader.SendProtocol((byte)0xB4);

            // check result
            if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion

        #region GetLogState

        /// <summary>
        /// Sends command 0xA8 and, on a zero status, fills m_limitsCounter, m_systemStatus, m_SF0,
        /// m_SF1, m_currentShelfLife and m_statusFlags from six response fields.
        /// </summary>
        public int GetLogState(string accessPassword)
        {
            int iError = 0;
            uint systemStatus = 0;
            uint shelfLife0 = 0;
            uint limitsCounter = 0;
            uint shelfLife1 = 0;

            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xA8);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }            

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            iError = iscReader.SendProtocol((byte)0xB4);

            // process result
            if (iError == 0)
            {
                // The first four fields are 32-bit words decoded below, and the last two go
                // straight into member fields.
                iscReader.GetData("03 10 84 16 04 00 00", out limitsCounter);
                iscReader.GetData("03 10 84 20 04 00 00", out systemStatus);
                iscReader.GetData("03 10 84 24 04 00 00", out shelfLife0);
                iscReader.GetData("03 10 84 28 04 00 00", out shelfLife1);
                iscReader.GetData("03 10 85 00 03 00 00", out m_currentShelfLife);
                iscReader.GetData("03 10 85 03 01 00 00", out m_statusFlags);

                // Counters are taken lowest byte first: 0x04030201 gives extremeUpper 1, upper 2,
                // lower 3 and extremeLower 4.
                m_limitsCounter.extremeUpperLimitsCounter = (byte)(limitsCounter & 0x000000FF);
                m_limitsCounter.upperLimitsCounter = (byte)((limitsCounter & 0x0000FF00) >> 8);
                m_limitsCounter.lowerLimitsCounter = (byte)((limitsCounter & 0x00FF0000) >> 16);
                m_limitsCounter.extremeLowerLimitsCounter = (byte)((limitsCounter & 0xFF000000) >> 24);

                if ((systemStatus & 0x00000001) != 0)
                    m_systemStatus.active = true;
                else
                    m_systemStatus.active = false;
                // Layout: bit 0 active, bits 1..15 measurement count, bits 16..21 memory
                // replacements, bits 22..31 address pointer.
                m_systemStatus.noOfMeasurements = (systemStatus & 0x0000FFFE) >> 1;
                // Six bits hold up to 63 replacements.
                m_systemStatus.noOfMemoryReplacements = (byte)((systemStatus & 0x003F0000) >> 16);
                // The pointer is the top ten bits, 0 to 1023.
                m_systemStatus.measurementAddressPointer = (systemStatus & 0xFFC00000) >> 22;

                // Mirrors the second word that SetShelfLife builds.
                m_SF1.skipLog = (byte)(shelfLife1 & 0x00000003);
                if ((shelfLife1 & 0x00000004) != 0)
                    m_SF1.enableAlgorithm = true;
                else
                    m_SF1.enableAlgorithm = false;
                if ((shelfLife1 & 0x00000008) != 0)
                    m_SF1.enableNegativeShelfLife = true;
                else
                    m_SF1.enableNegativeShelfLife = false;
                m_SF1.sensorID = (byte)((shelfLife1 & 0x00000030) >> 4);
                // Masking with 0xFFC0 keeps only bits 6 to 15, so Tinit ends in 0 to 1023.
                m_SF1.Tinit = ((int)shelfLife1 & 0x0000FFC0) >> 6;
                // The shift is done on the uint before the cast, so SLinit ends in 0 to 65535 and
                // is never negative.
                m_SF1.SLinit = (int)((shelfLife1 & 0xFFFF0000) >> 16);

                // Example: 0x64503214 gives activationEnergy 0x14, normalTemperature 0x32,
                // minimalTemperature 0x50 and maximalTemperature 0x64.
                m_SF0.activationEnergy = (byte)(shelfLife0 & 0x000000FF);
                m_SF0.normalTemperature = (byte)((shelfLife0 & 0x0000FF00) >> 8);
                m_SF0.minimalTemperature = (byte)((shelfLife0 & 0x00FF0000) >> 16);
                m_SF0.maximalTemperature = (byte)((shelfLife0 & 0xFF000000) >> 24);
            }
            else if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion

        #region GetCalibrationData

        /// <summary>
        /// Sends command 0xA9 and, on a zero status, unpacks the calibration long into m_calData
        /// and the 16-bit sensor word into m_sfeData. The layouts match SetCalibrationData and
        /// SetSFEData.
        /// </summary>
        public int GetCalibrationData(string accessPassword)
        {
            int iError = 0;
            uint sensor = 0;
            // Held as a long because calibration fields reach bit 55.
            long calibration = 0;

            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xA9);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }            

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            iError = iscReader.SendProtocol((byte)0xB4);

            // process result
            if (iError == 0)
            {
                iscReader.GetData("03 10 85 04 07 00 00", out calibration);
                iscReader.GetData("03 10 85 11 02 00 00", out sensor);

                // Each mask is the field width shifted into place: 0x78 is four bits at bit 3 and
                // 0x3F80 seven bits at bit 7.
                m_calData.refTc = (byte)((calibration & 0x00000078) >> 3);
                m_calData.offInt = (byte)((calibration & 0x00003F80) >> 7);
                m_calData.ringCall = (byte)((calibration & 0x0007C000) >> 14);                
                m_calData.irLev = (byte)((calibration & 0x00180000) >> 19);
                m_calData.selp22 = (byte)((calibration & 0x00600000) >> 21);
                if( (calibration & 0x00800000) != 0 )
                    m_calData.swExtEn = true;
                else
                    m_calData.swExtEn = false;
                // df is the full byte at bits 24 to 31; from here the masks exceed 32 bits and
                // need long arithmetic.
                m_calData.df = (byte)((calibration & 0x0000FF000000) >> 24);
                m_calData.adf = (byte)((calibration & 0x001F00000000) >> 32);
                // 0x06000000000 covers bits 37 to 38, and the next mask 0x08000000000 is bit 39.
                m_calData.selp12 = (byte)((calibration & 0x06000000000) >> 37);
                if( (calibration & 0x08000000000) != 0 )
                    m_calData.gndSwitch = true;
                else
                    m_calData.gndSwitch = false;
                m_calData.coars2 = (byte)((calibration & 0x70000000000) >> 40);
                m_calData.ad2 = (byte)((calibration & 0xF80000000000) >> 43);
                m_calData.coars1 = (byte)((calibration & 0x7000000000000) >> 48);
                // Example: a value with only bit 51 set yields ad1 1 and every other field zero.
                m_calData.ad1 = (byte)((calibration & 0xF8000000000000) >> 51);

                // Same layout SetSFEData writes: 6245 gives verifySensorID 1, autoRangePreset
                // true, sext2 0, sext1 2, seti 1 and rang 3.
                m_sfeData.verifySensorID = (byte)(sensor & 0x00000003);
                if ((sensor & 0x00000004) != 0)
                    m_sfeData.autoRangePreset = true;
                else
                    m_sfeData.autoRangePreset = false;
                m_sfeData.sext2 = (byte)((sensor & 0x00000008) >> 3);
                m_sfeData.sext1 = (byte)((sensor & 0x00000030) >> 4);
                m_sfeData.seti = (byte)((sensor & 0x000007C0) >> 6);
                m_sfeData.rang = (byte)((sensor & 0x0000F800) >> 11);
            }
            else if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion

        #region GetBatteryLevel
        
        /// <summary>
        /// Sends command 0xAA with the batteryRetrigger byte. On a zero status it decodes one
        /// 16-bit response word into m_error, m_batteryType and m_batteryLevel.
        /// </summary>
        public int GetBatteryLevel(string accessPassword,
                                   byte batteryRetrigger)

        {
            int iError = 0;
            uint batLevelWord = 0;

            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xAA);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }

            // set batterie retrigger
            iscReader.SetData("03 10 82 26 01 00 00", batteryRetrigger);

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            iError = iscReader.SendProtocol((byte)0xB4);

            // process result
            if (iError == 0)
            {
                // The word holds the error flag in bit 15, the battery type in bit 14 and the
                // level in bits 0 to 9; bits 10 to 13 are not read.
                iscReader.GetData("03 10 85 13 02 00 00", out batLevelWord);

                if((batLevelWord & 0x00008000) != 0)
                    m_error = true;
                else
                    m_error = false;
                // Example: 0x4123 gives m_error false, m_batteryType 1 and m_batteryLevel 0x123 =
                // 291.
                m_batteryType = (byte)((batLevelWord & 0x00004000) >> 14);
                // The 10-bit mask keeps the level in 0 to 1023, so the int result is never
                // negative.
                m_batteryLevel = unchecked((int)batLevelWord & 0x000003FF);
            }
            else if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion

        #region SetShelfLife
        
        /// <summary>
        /// Sends command 0xAB carrying one 32-bit word from sf0 and one from sf1. GetLogState
        /// decodes the same layouts into m_SF0 and m_SF1.
        /// </summary>
        public int SetShelfLife(string accessPassword,
                                SHELF_LIFE_0 sf0,
                                SHELF_LIFE_1 sf1)

        {
            int sendData0 = 0;
            int sendData1 = 0;

            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xAB);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }

            // build config words
            sendData0 = sf0.activationEnergy;
            // Byte fields need no mask since each lands in its own byte: 0x14, 0x32, 0x50 and 0x64
            // build 0x64503214.
            sendData0 |= (sf0.normalTemperature << 8);
            sendData0 |= (sf0.minimalTemperature << 16);
            // A maximalTemperature of 128 or more sets bit 31, making sendData0 negative as an int
            // with its bits unchanged.
            sendData0 |= (sf0.maximalTemperature << 24);

            // The second word holds skipLog in bits 0 to 1, the flags in bits 2 and 3, sensorID in
            // 4 to 5, Tinit in 6 to 15 and SLinit in 16 to 31.
            sendData1 = sf1.skipLog & 0x03;
            if (sf1.enableAlgorithm)
                sendData1 |= 0x00000004;
            if (sf1.enableNegativeShelfLife)
                sendData1 |= 0x00000008;
            sendData1 |= (sf1.sensorID & 0x03) << 4;
            sendData1 |= (sf1.Tinit & 0x3FF) << 6;
            // Example: skipLog 1, enableAlgorithm, sensorID 2, Tinit 100 and SLinit 500 give 1 | 4
            // | 32 | 6400 | 32768000 = 32774437.
            sendData1 |= (sf1.SLinit & 0xFFFF) << 16;

            // set shelf life data
            iscReader.SetData("03 10 83 00 04 00 00", sendData0);
            // Both words are staged before the single send, so they reach the tag in one command.
            iscReader.SetData("03 10 83 04 04 00 00", sendData1);

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            int iError = iscReader.SendProtocol((byte)0xB4);

            // check result
            if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion

        #region Initialize
        
        /// <summary>
        /// Sends command 0xAC with a delay word and an application-data word, which
        /// GetMeasurementSetup decodes into m_delayTime and m_appData.
        /// </summary>
        public int Initialize(  string accessPassword,
                                DELAY_TIME delayTime,
                                APP_DATA appData)

        {
            // The delay word holds timer in bit 0, delayMode_External in bit 1 and delayTime in
            // bits 4 to 15.
            int sendData0 = 0;
            int sendData1 = 0;

            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xAC);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }

            // build config words
            if (delayTime.timer)
                sendData0 |= 0x0001;
            if (delayTime.delayMode_External)
                sendData0 |= 0x0002;
            // delayTime keeps 12 bits: timer with delayTime 300 gives 1 | (300 << 4) = 4801.
            sendData0 |= ((int)delayTime.delayTime & 0x0FFF) << 4;
            // The application-data word holds brokenWordPointer in bits 0 to 2 and
            // noOfWordsForAppData in bits 7 to 15, at most 511; bits 3 to 6 stay zero.
            sendData1 = appData.brokenWordPointer & 0x07;
            // Example: pointer 2 and 100 words give 2 | (100 << 7) = 12802.
            sendData1 |= ((int)appData.noOfWordsForAppData & 0x1FF) << 7;

            // set delay time and application data
            iscReader.SetData("03 10 83 08 02 00 00", sendData0);
            iscReader.SetData("03 10 83 10 02 00 00", sendData1);

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            int iError = iscReader.SendProtocol((byte)0xB4);

            // check result
            if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion

        #region GetSensorValue

        /// <summary>
        /// Sends command 0xAD with only the low two bits of ucSensorType, so 4 selects the same as
        /// 0. On a zero status it decodes one 16-bit word into m_error, m_rangeOrLimit and
        /// m_sensorValue.
        /// </summary>
        public int GetSensorValue(  string accessPassword,
                                    byte ucSensorType)
        {
            int iError = 0;
            uint sensorWord = 0;

            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xAD);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }

            // set sensor type
            iscReader.SetData("03 10 83 12 01 00 00", (byte)(ucSensorType & 0x03));

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            iError = iscReader.SendProtocol((byte)0xB4);

            // process result
            if (iError == 0)
            {
                // The word holds the error flag in bit 15, the range or limit in bits 10 to 14 and
                // the value in bits 0 to 9.
                iscReader.GetData("03 10 85 15 02 00 00", out sensorWord);

                if ((sensorWord & 0x00008000) != 0)
                    m_error = true;
                else
                    m_error = false;
                // Example: 0x8805 gives m_error true, m_rangeOrLimit 2 and m_sensorValue 5.
                m_rangeOrLimit = (byte)((sensorWord & 0x00007C00) >> 10);
                // m_error is shared with GetBatteryLevel, so after this it reflects the sensor
                // read.
                m_sensorValue = unchecked((int)sensorWord & 0x000003FF);
            }
            else if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion

        #region OpenArea
        
        /// <summary>
        /// Sends command 0xAE with a password level and password, staged in the same fields and
        /// order as SetPassword. Nothing is decoded from the response.
        /// </summary>
        public int OpenArea(    string accessPassword,
                                byte passwordLevel,
                                string password)
        {
            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xAE);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }

            // set password level and password
            iscReader.SetData("03 10 82 00 01 00 00", passwordLevel);
            iscReader.SetData("03 10 82 01 04 00 00", password);

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            int iError = iscReader.SendProtocol((byte)0xB4);

            // check result
            if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion

        #region AccessFIFO
        
        /// <summary>
        /// Sends command 0xAF with a sub-command in bits 5 to 7 of one byte. Sub-command 5 writes
        /// up to 8 payload bytes, 4 reads into m_payload with payload.Length as the count, and 6
        /// reads a status byte into m_fifoStatusRegister.
        /// </summary>
        public int AccessFIFO(string accessPassword,
                              byte subCommand,
                              byte[] payload)

        {
            // payload is required for every sub-command, including 6, which never uses it. Null
            // throws code -121 before anything is staged.
            if (payload == null)
                throw new NortavioException(iscReader.GetErrorText(-121), -121);

            if (subCommand == 4 || subCommand == 5)
            {
                // Reads and writes are limited to 8 bytes; a longer array throws -105, also before
                // any SetData call.
                if(payload.Length > 8)
                    throw new NortavioException(iscReader.GetErrorText(-105), -105);
            }

            int iError = 0;
            // The bitfield holds the sub-command in bits 5 to 7 and the byte count in bits 0 to 3.
            byte bitfield = 0;

            // set command code
            iscReader.SetData("03 10 37 00 01 00 00", (byte)0xAF);

            // set config
            iscReader.SetData("03 10 37 02 01 00 00", (byte)0x00);

            // access password (32 bits)
            if (this.nonAddressedMode)
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x00);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 37 02 01 04 01", true);
                iscReader.SetData("03 10 37 03 01 00 00", tabItem.uid.Length);
                iscReader.SetData("03 10 116 00 96 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 37 04 01 00 00", (byte)0x00);

            if (accessPassword.Length > 0)
            {
                iscReader.SetData("03 10 37 02 01 05 01", true);    // Flag 3 : read/write
                iscReader.SetData("03 10 37 04 01 07 01", true);    // Flag 4 : accesspassword
                iscReader.SetData("03 10 39 00 01 00 00", (byte)(accessPassword.Length / 2));
                iscReader.SetData("03 10 39 01 31 00 00", accessPassword);
            }
            else
            {
                iscReader.SetData("03 10 37 02 01 05 01", false);       // Flag 3 : read/write
            }

            // set payload and subcommand
            bitfield |= (byte)((subCommand & 0x07) << 5);
            // Example: sub-command 5 with a 3-byte payload gives (5 << 5) | 3 = 0xA3.
            if (subCommand == 4 || subCommand == 5)
            {
                // For sub-command 4 only the length is used; the array's contents are not sent.
                bitfield |= (byte)(payload.Length & 0x0F);
            }
            iscReader.SetData("03 10 83 13 01 00 00", bitfield);

            // Only a write carries payload data.
            if (subCommand == 5)
                iscReader.SetData("03 10 83 14 08 00 00", payload);

            // use FIFO
            iscReader.SetData("03 10 37 01 01 00 00", (byte)0x36);

            // call reader function to send command protocol
            iError = iscReader.SendProtocol((byte)0xB4);

            // process result
            if (iError == 0)
            {
                // m_payload is replaced by the returned array; other sub-commands leave it as it
                // was.
                if (subCommand == 4)
                    iscReader.GetData("03 10 85 17 08 00 00", out m_payload);
                else if (subCommand == 6)
                {
                    byte[] status;
                    iscReader.GetData("03 10 85 17 08 00 00", out status);
                    // Only the first byte of the returned field is kept as the status register.
                    m_fifoStatusRegister = status[0];
                }
            }
            else if (iError == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
            {
                iscReader.GetData("03 10 11 29 01 00 00", out ISOErrorCode);
            }

            return iError;
        }
        #endregion
    }
}

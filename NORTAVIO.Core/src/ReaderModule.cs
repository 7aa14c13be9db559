/*
 * Creates one LORNEBEX reader and shares it with twelve group objects exposed as public fields;
 * IAsync, IBrmTable, IExtDev and IKeyMng also receive the module itself. The module's own methods
 * mostly first check IPort.IsConnected and throw FeException NOT_CONNECTED when the port is down.
 * They then stage parameters with ICmd.SetCommandPara, send a protocol byte with ICmd.SendProtocol
 * and read replies with ICmd.GetCommandPara only after a zero return. SetOutput is different and
 * calls the native feisc library directly with the reader's handle and bus address. Reboot and the
 * two clock methods choose their command from IInfo.GetReaderType, and LRU1002 readers are further
 * split by a hardware type bit.
 */
using System;
using System.Runtime.InteropServices;

using LORNEBEX.TagHandler;

using NORTAVIO.Core.TagHandler;
using NORTAVIO.Core.Utility;

namespace NORTAVIO.Core
{
    /// <summary>
    /// Entry point for applications: one instance per physical reader, holding that reader's
    /// library object for its whole life.
    /// </summary>
    public class ReaderModule
    {
        /// <summary>
        /// Public, assignable fields rather than properties; they are all set in the constructor
        /// and hold the same reader.
        /// </summary>
        public IPortGroup IPort;
        public IAsyncGroup IAsync;
        public IBrmTableGroup IBrmTable;
        public IHmTableGroup IHmTable;
        public ICommandGroup ICmd;
        public IConfigGroup ICfg;
        public IInfoGroup IInfo;
        public ITagGroup ITag;
        public IFwUpdGroup IFwUpd;
        public IExtDeviceGroup IExtDev;
        public ILogGroup ILog;
        public IKeyMngGroup IKeyMng;

        /// <summary>
        /// Owned by this module: created in the constructor and released in Dispose.
        /// </summary>
        private LORNEBEX.NortavioIscReader m_Reader;

        public ReaderModule()
        {
            try
            {

                // Created before any group because every group constructor takes it.
                m_Reader = new LORNEBEX.NortavioIscReader();

                IPort = new IPortGroup(m_Reader);
                // Groups that get the module do so while the fields assigned after them are still
                // null, so a group constructor that reads the module's group fields would see only
                // those already set.
                IAsync = new IAsyncGroup(this, m_Reader);
                IBrmTable = new IBrmTableGroup(this, m_Reader);
                IHmTable = new IHmTableGroup(m_Reader);
                ICmd = new ICommandGroup(m_Reader);
                ICfg = new IConfigGroup(m_Reader);
                IInfo = new IInfoGroup(m_Reader);
                ITag = new ITagGroup(m_Reader);
                IFwUpd = new IFwUpdGroup(m_Reader);
                IExtDev = new IExtDeviceGroup(this, m_Reader);
                ILog = new ILogGroup(m_Reader);
                IKeyMng = new IKeyMngGroup(this, m_Reader);

            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (System.Exception ex) { throw ex; }
        }

        /// <summary>
        /// Only the reader is disposed; the group objects still hold that same reader and are not
        /// cleared.
        /// </summary>
        public void Dispose()
        {
            m_Reader.Dispose();
        }

        /// <summary>
        /// No connection check: the type is set on the library object and its int result is
        /// returned unchanged.
        /// </summary>
        public int SetReaderType(uint readerType)
        {
            int retFunction = 0;

            try
            {
                retFunction = m_Reader.SetReaderType(readerType);
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (System.Exception ex) { throw ex; }

            return retFunction;
        }

        /// <summary>
        /// Gives direct access to the library reader that every group shares.
        /// </summary>
        public LORNEBEX.NortavioIscReader GetReaderImpl()
        {
            return m_Reader;
        }

        public int GetLastError()
        {
            return m_Reader.GetLastError();
        }

        public int GetLastStatus()
        {
            return m_Reader.GetLastStatus();
        }

        /// <summary>
        /// The status is cut to a byte, so 0x101 is looked up as 0x01.
        /// </summary>
        public string GetStatusText(int status)
        {
            return m_Reader.GetStatusText((byte)status);
        }

        /// <summary>
        /// Needs a connected port and a known reader type; the type decides which protocol is sent
        /// and which parameter byte goes with it.
        /// </summary>
        public int Reboot()
        {
            // Port must be connected
            if (IPort.IsConnected() == false)
            {
                // Checked before the reader type is asked for.
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.NOT_CONNECTED), ErrorCode.NOT_CONNECTED);
            }

            switch (IInfo.GetReaderType())
            {
                case Const.ReaderType.ID_ISC_M02:
                case Const.ReaderType.ID_ISC_M02_M8:
                case Const.ReaderType.ID_ISC_MU02:
                case Const.ReaderType.ID_ISC_PRH101:
                case Const.ReaderType.ID_ISC_PRHD102:
                case Const.ReaderType.ID_ISC_MR101:
                case Const.ReaderType.ID_ISC_MR101_U:
                case Const.ReaderType.ID_CPRM02:
                case Const.ReaderType.ID_CPR02:
                case Const.ReaderType.ID_CPR40_XX_U:
                case Const.ReaderType.ID_CPR40_XX:
                case Const.ReaderType.ID_CPR44_XX:
                case Const.ReaderType.ID_CPR30_XX:
                    // These reader types take protocol 0x63 with no staged parameter.
                    return ICmd.SendProtocol((byte)0x63);

                case Const.ReaderType.ID_ISC_LR2500_B:
                case Const.ReaderType.ID_ISC_LR1002:
                case Const.ReaderType.ID_ISC_MRU102:
                case Const.ReaderType.ID_ISC_PRH200:
                case Const.ReaderType.ID_ISC_MR102:
                case Const.ReaderType.ID_CPR50_XX:
                case Const.ReaderType.ID_ISC_LRU1002:
                case Const.ReaderType.ID_MAX50_XX:
                case Const.ReaderType.ID_MAXU1002:
                case Const.ReaderType.ID_CPR47_XX:
                case Const.ReaderType.ID_CPR74:

                    // The parameter must be staged before SendProtocol, which sends whatever is
                    // staged at that moment.
                    ICmd.SetCommandPara("03 10 03 10 01 00 00", (byte)0);
                    return ICmd.SendProtocol((byte)0x64);

                case Const.ReaderType.ID_ISC_LR2500_A:
                case Const.ReaderType.ID_ISC_LRU3000:

                    // Same command as the previous group but with parameter value 1 instead of 0.
                    ICmd.SetCommandPara("03 10 03 10 01 00 00", (byte)1);
                    return ICmd.SendProtocol((byte)0x64);

                default:

                    // Any reader type not listed in the cases above is rejected without sending
                    // anything.
                    throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNKNOWN_READER_TYPE), ErrorCode.UNKNOWN_READER_TYPE);
            }
        }

        public int RfReset()
        {
            // Port must be connected
            if(IPort.IsConnected() == false)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.NOT_CONNECTED), ErrorCode.NOT_CONNECTED);
            }
            // Protocol 0x69 is sent with no staged parameter.
            return ICmd.SendProtocol((byte)0x69);
        }

        public int RfOff()
        {
            // Port must be connected
            if (IPort.IsConnected() == false)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.NOT_CONNECTED), ErrorCode.NOT_CONNECTED);
            }

            // The same command and parameter field as RfOn, filled with 0.
            ICmd.SetCommandPara("03 10 01 01 01 00 00", (byte)0);
            return ICmd.SendProtocol((byte)0x6A);
        }



        /// <summary>
        /// Antenna number and host-mode flag share one parameter value: antenna 3 with
        /// maintainHostMode true becomes 0x83; with false it stays 0x03.
        /// </summary>
        public int RfOn(uint antennaNo, bool maintainHostMode)
        {
            uint paraValue = antennaNo;
            // Port must be connected
            if (IPort.IsConnected() == false)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.NOT_CONNECTED), ErrorCode.NOT_CONNECTED);
            }

            // Bit 7 is set on top of antennaNo; an antennaNo that already has bit 7 set stays the
            // same either way.
            if (maintainHostMode) paraValue |= 0x80;

            ICmd.SetCommandPara("03 10 01 01 01 00 00", paraValue);
            return ICmd.SendProtocol((byte)0x6A);
        }



        /// <summary>
        /// Packs up to eight output settings, four bytes each, and sends them through the native
        /// 0x72 call in write mode.
        /// </summary>
        public int SetOutput(OutputSetting[] outputSets)
        {
            // Port must be connected
            if (IPort.IsConnected() == false)
            {
                // The connection is checked before outputSets is touched, so a null array on a
                // disconnected port gives NOT_CONNECTED rather than a NullReferenceException.
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.NOT_CONNECTED), ErrorCode.NOT_CONNECTED);
            }



            // 1. input check
            byte count = (byte)outputSets.Length;
            // Zero settings or more than eight give a PARAMETER error before anything is sent.
            if (count == 0 || count > 8)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.PARAMETER), ErrorCode.PARAMETER);
            }

            byte mode = 0x01; // write mode
            // Fixed 256-byte buffer; eight settings fill only the first 32 bytes, and the rest
            // stay zero.
            byte[] data = new byte[256];

            // Write position in data: advances by four for each setting.
            int index = 0;
            for (int i = 0; i < count; i++)
            {
                OutputSetting outputSet = outputSets[i];

                // Low nibble holds outIndex and bits 5 to 7 hold the low three bits of outType;
                // bit 4 is always 0. Index 2 with type 1 gives 0x02 | 0x20 = 0x22.
                data[index++] = Convert.ToByte(((outputSet.outIndex & 0x0F) | ((outputSet.outType << 5) & 0xE0)) & 0xFF);
                // Bits 0 and 1 hold outMode and bits 2 and 3 hold the low two bits of
                // outFrequency. Mode 1 with frequency 2 gives 0x01 | 0x08 = 0x09.
                data[index++] = Convert.ToByte(((outputSet.outMode & 0x03) | ((outputSet.outFrequency << 2) & 0x0C)) & 0xFF);
                // Activation time is sent high byte first and only its low 16 bits are used: 300
                // (0x012C) becomes 0x01 then 0x2C.
                data[index++] = Convert.ToByte((outputSet.activationTime >> 8) & 0xFF);
                data[index++] = Convert.ToByte(outputSet.activationTime & 0xFF);
            }


            // call the native library function with the handle and bus address of the reader object
            return FEISC_0x72_SetOutput(m_Reader.GetReaderHandle(), m_Reader.GetBusAddress(), mode, count, data);
        }
         
        /// <summary>
        /// input is set to 0 first, so after a non-zero return it holds 0, not a stale value.
        /// </summary>
        public int GetInput(out uint input)
        {
            input = 0x00;


            // Port must be connected
            if (IPort.IsConnected() == false)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.NOT_CONNECTED), ErrorCode.NOT_CONNECTED);
            }


            // Protocol 0x74 needs no staged parameter.
            int retValue = ICmd.SendProtocol((byte)0x74);


            if (retValue == 0)
            {
                // The reply parameter is read only after a zero return; on failure the reader's
                // code is returned and input stays 0.
                ICmd.GetCommandPara("03 10 01 00 01 00 00", out input);
            }


            return retValue;
           
        }

        /// <summary>
        /// Readers that do not support the call throw UNSUPPORTED, types not listed throw
        /// UNKNOWN_READER_TYPE, and the rest use 0x85 (time of day only) or 0x87 (date and time).
        /// </summary>
        public int SetSystemClock(DateTime dateAndTime)
        {
            // Port must be connected
            if (IPort.IsConnected() == false)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.NOT_CONNECTED), ErrorCode.NOT_CONNECTED);
            }

            switch (IInfo.GetReaderType())
            {
                case Const.ReaderType.ID_ISC_M02:
                case Const.ReaderType.ID_ISC_M02_M8:
                case Const.ReaderType.ID_ISC_MU02:
                case Const.ReaderType.ID_ISC_PRH101:
                case Const.ReaderType.ID_ISC_PRHD102:
                case Const.ReaderType.ID_ISC_MR101:
                case Const.ReaderType.ID_ISC_MR101_U:
                case Const.ReaderType.ID_CPRM02:
                case Const.ReaderType.ID_CPR02:
                case Const.ReaderType.ID_CPR40_XX_U:
                case Const.ReaderType.ID_CPR40_XX:
                case Const.ReaderType.ID_CPR50_XX:
                case Const.ReaderType.ID_CPR44_XX:
                case Const.ReaderType.ID_CPR30_XX:
                case Const.ReaderType.ID_CPR74:
                case Const.ReaderType.ID_HYWEAR_COMPACT:
                     // Thrown before any command is sent to the reader.
                     throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNSUPPORTED), ErrorCode.UNSUPPORTED);

                case Const.ReaderType.ID_ISC_LR1002:
                case Const.ReaderType.ID_ISC_MRU102:
                case Const.ReaderType.ID_ISC_PRH200:
                case Const.ReaderType.ID_ISC_MR102:
                    // 0x85 carries only hour, minute and milliseconds, so the date part of
                    // dateAndTime is not sent for these readers.
                    return Set_0x85_SystemClock(dateAndTime);

                case Const.ReaderType.ID_ISC_LRU1002:
                    // Bit 7 of the RF controller hardware type picks the command: hwType 0x81 uses
                    // 0x87, hwType 0x01 uses 0x85.
                    if ((IInfo.GetReaderInfo().rfcFw.hwType & 0x80) > 0)
                    {   // the HW type 'eQuattro' requires new commands
                        return Set_0x87_SystemClock(dateAndTime);
                    }
                    else
                    {   // old command for old HW type
                        return Set_0x85_SystemClock(dateAndTime);
                    }

                case Const.ReaderType.ID_ISC_LR2500_B:
                case Const.ReaderType.ID_ISC_LR2500_A:
                case Const.ReaderType.ID_ISC_LRU3000:
                case Const.ReaderType.ID_MAX50_XX:
                case Const.ReaderType.ID_MAXU1002:
                case Const.ReaderType.ID_CPR47_XX:
                    return Set_0x87_SystemClock(dateAndTime);
            }
            // Reached by any reader type that matched no case.
            throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNKNOWN_READER_TYPE), ErrorCode.UNKNOWN_READER_TYPE);
        }
        

        /// <summary>
        /// Mirrors SetSystemClock case by case, except that the HYWEAR_COMPACT type is not listed
        /// here and so ends at UNKNOWN_READER_TYPE.
        /// </summary>
        public int GetSystemClock(out DateTime dateAndTime)
        {
            // Port must be connected
            if (IPort.IsConnected() == false)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.NOT_CONNECTED), ErrorCode.NOT_CONNECTED);
            }

            switch (IInfo.GetReaderType())
            {
                case Const.ReaderType.ID_ISC_M02:
                case Const.ReaderType.ID_ISC_M02_M8:
                case Const.ReaderType.ID_ISC_MU02:
                case Const.ReaderType.ID_ISC_PRH101:
                case Const.ReaderType.ID_ISC_PRHD102:
                case Const.ReaderType.ID_ISC_MR101:
                case Const.ReaderType.ID_ISC_MR101_U:
                case Const.ReaderType.ID_CPRM02:
                case Const.ReaderType.ID_CPR02:
                case Const.ReaderType.ID_CPR40_XX_U:
                case Const.ReaderType.ID_CPR40_XX:
                case Const.ReaderType.ID_CPR50_XX:
                case Const.ReaderType.ID_CPR44_XX:
                case Const.ReaderType.ID_CPR30_XX:
                case Const.ReaderType.ID_CPR74:
                    throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNSUPPORTED), ErrorCode.UNSUPPORTED);

                case Const.ReaderType.ID_ISC_LR1002:
                case Const.ReaderType.ID_ISC_MRU102:
                case Const.ReaderType.ID_ISC_PRH200:
                case Const.ReaderType.ID_ISC_MR102:
                    // The result carries the date 0001-01-01, because 0x86 returns only the time
                    // of day.
                    return Get_0x86_SystemClock(out dateAndTime);

                case Const.ReaderType.ID_ISC_LRU1002:
                    // Same hardware bit test as in SetSystemClock, so reading and writing use
                    // matching command pairs.
                    if ((IInfo.GetReaderInfo().rfcFw.hwType & 0x80) > 0)
                    {   // the HW type 'eQuattro' requires new commands
                        return Get_0x88_SystemClock(out dateAndTime);
                    }
                    else
                    {   // old command for old HW type
                        return Get_0x86_SystemClock(out dateAndTime);
                    }

                case Const.ReaderType.ID_ISC_LR2500_B:
                case Const.ReaderType.ID_ISC_LR2500_A:
                case Const.ReaderType.ID_ISC_LRU3000:
                case Const.ReaderType.ID_MAX50_XX:
                case Const.ReaderType.ID_MAXU1002:
                case Const.ReaderType.ID_CPR47_XX:
                    return Get_0x88_SystemClock(out dateAndTime);


            }
            // Reached by any reader type that matched no case.
            throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNKNOWN_READER_TYPE), ErrorCode.UNKNOWN_READER_TYPE);
        }





        /// <summary>
        /// The password string is staged as the parameter before protocol 0xA0 is sent.
        /// </summary>
        public int ReaderLogin(string password)
        {
            // Port must be connected
            if (IPort.IsConnected() == false)
            {
                throw new FeException(ErrorCode.GetErrorText(ErrorCode.NOT_CONNECTED), ErrorCode.NOT_CONNECTED);
            }

            ICmd.SetCommandPara("03 10 02 10 04 00 00", password);
            return ICmd.SendProtocol((byte)0xA0);
        }


        // 0x85: set system clock
        internal int Set_0x85_SystemClock(DateTime dateAndTime)
        {
            // The seconds field holds whole seconds and milliseconds as one number: 14:05:07.250
            // is sent as hour 14, minute 5, value 7250.
            ICmd.SetCommandPara("03 10 03 00 01 00 00", (uint)dateAndTime.Hour);
            ICmd.SetCommandPara("03 10 03 01 01 00 00", (uint)dateAndTime.Minute);
            ICmd.SetCommandPara("03 10 03 02 02 00 00", (uint)(dateAndTime.Second * 1000 + dateAndTime.Millisecond));

            return ICmd.SendProtocol((byte)0x85);
        }

        // 0x86: get system clock
        internal int Get_0x86_SystemClock(out DateTime dateAndTime)
        {
            // Set first so that a failed command still leaves a defined default value.
            dateAndTime = new DateTime(); // reset out variable

            uint hour = 0;
            uint minute = 0;
            uint msec = 0;

            // Protocol 0x86 needs no staged parameter.
            int retFunction = ICmd.SendProtocol((byte)0x86);

            if (retFunction == 0)
            {           
                ICmd.GetCommandPara("03 10 03 00 01 00 00", out hour);
                ICmd.GetCommandPara("03 10 03 01 01 00 00", out minute);
                ICmd.GetCommandPara("03 10 03 02 02 00 00", out msec);

                

                // Splits the millisecond field back apart: 7250 gives 7 seconds and 250 ms. Values
                // outside DateTime's ranges, such as hour 24, make the constructor throw
                // ArgumentOutOfRangeException.
                dateAndTime = new DateTime(1, 1, 1, (int)hour, (int)minute, (int)(msec / 1000), (int)(msec % 1000));
            }

            return retFunction;
        }


        // 0x87: set system clock
        internal int Set_0x87_SystemClock(DateTime dateAndTime)
        {
            // The year is split into century and year in century: 2024 gives 20 here and 24 on the
            // next line.
            ICmd.SetCommandPara("03 10 22 00 01 00 00", (uint)(dateAndTime.Year / 100));
            ICmd.SetCommandPara("03 10 22 01 01 00 00", (uint)(dateAndTime.Year % 100));
            ICmd.SetCommandPara("03 10 22 02 01 00 00", (uint)dateAndTime.Month);
            ICmd.SetCommandPara("03 10 22 03 01 00 00", (uint)dateAndTime.Day);
            // This field is always written as 0, and Get_0x88_SystemClock does not read it back.
            ICmd.SetCommandPara("03 10 22 04 01 00 00", (byte)0);
            ICmd.SetCommandPara("03 10 22 05 01 00 00", (uint)dateAndTime.Hour);
            ICmd.SetCommandPara("03 10 22 06 01 00 00", (uint)dateAndTime.Minute);
            // Same combined seconds-and-milliseconds encoding as the 0x85 command.
            ICmd.SetCommandPara("03 10 22 07 02 00 00", (uint)(dateAndTime.Second * 1000 + dateAndTime.Millisecond));

            return ICmd.SendProtocol((byte)0x87);
        }


        // 0x88: get system clock
        internal int Get_0x88_SystemClock(out DateTime dateAndTime)
        {
            // Set first so that a failed command still leaves a defined default value.
            dateAndTime = new DateTime(); // reset out variable

            uint century       = 0;
            uint year          = 0;
            uint month         = 0;
            uint day           = 0;
            uint hour          = 0;
            uint minute        = 0;
            uint msec          = 0;

            // Protocol 0x88 needs no staged parameter.
            int retFunction = ICmd.SendProtocol((byte)0x88);

            if (retFunction == 0)
            {
                // Fields are read only after a zero return; the field at offset 04 is skipped.
                ICmd.GetCommandPara("03 10 22 00 01 00 00", out century);
                ICmd.GetCommandPara("03 10 22 01 01 00 00", out year);
                ICmd.GetCommandPara("03 10 22 02 01 00 00", out month);
                ICmd.GetCommandPara("03 10 22 03 01 00 00", out day);
                ICmd.GetCommandPara("03 10 22 05 01 00 00", out hour);
                ICmd.GetCommandPara("03 10 22 06 01 00 00", out minute);
                ICmd.GetCommandPara("03 10 22 07 02 00 00", out msec);

                // Rebuilds the year as century × 100 + year (20 and 24 give 2024) and splits the
                // milliseconds as in the 0x86 read; a month or day of 0 from the reader makes the
                // DateTime constructor throw ArgumentOutOfRangeException.
                dateAndTime = new DateTime((int)(century * 100 + year), (int)month, (int)day, (int)hour, (int)minute, (int)(msec / 1000), (int)(msec % 1000));
            }

            return retFunction;
        }




        /// <summary>
        /// P/Invoke entry into the native feisc library; SetOutput passes the reader handle and bus
        /// address taken from the shared reader object.
        /// </summary>
        [DllImport("feisc", EntryPoint = "FEISC_0x72_SetOutput", CharSet = CharSet.Ansi)]
        static extern int FEISC_0x72_SetOutput( int readerHnd, byte busAdr, byte mode, byte numOut, byte[] data);

    }
}

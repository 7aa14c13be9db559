using System;


namespace LORNEBEX
{
    /// <summary>
    /// Holds the information read from a reader.
    /// </summary>
    public class NortavioIscReaderInfo
    {
        /// <summary>
        /// Holds the RFC-device version. Is used for several embedded commands.
        /// </summary>
        public byte RfcDevVer;

        /// <summary>
        /// Holds the RFC-hardware type. Is used for several embedded commands.
        /// </summary>
        public byte RfcHwType;

        public byte ReaderType;

        /// <summary>
        /// Holds the software version of the RFC-firmware. Is used for several embedded commands.
        /// </summary>
        public byte[] RfcSwVer = new byte[2];

        /// <summary>
        /// Holds the RFC-transponder type. Is used for several embedded commands.
        /// </summary>
        public byte[] RfcTrType = new byte[2];

        /// <summary>
        /// Holds the RFC-UHF-transponder type. Is used for several embedded commands.
        /// </summary>
        public byte[] RfcUhfTrType = new byte[2];

        /// <summary>
        /// Holds the RFC-receive buffer size. Is used for several embedded commands.
        /// </summary>
        public byte[] RfcRxBufferSize = new byte[2];

        /// <summary>
        /// Holds the RFC-transmit buffer size. Is used for several embedded commands.
        /// </summary>
        public byte[] RfcTxBufferSize = new byte[2];

        /// <summary>
        /// Holds the ACC-device version. Is used for several embedded commands.
        /// </summary>
        public byte AccDevVer;

        /// <summary>
        /// Holds the ACC-hardware type. Is used for several embedded commands.
        /// </summary>
        public byte AccHwType;

        /// <summary>
        /// Holds the software version of the ACC-firmware. Is used for several embedded commands.
        /// </summary>
        public byte[] AccSwVer = new byte[2];

        /// <summary>
        /// Holds the hardware version of the optional, embedded ACC-application. Is used for several embedded commands.
        /// </summary>
        public byte AccEmbAppDevVer;

        /// <summary>
        /// Holds the software version of the optional, embedded ACC-application. Is used for several embedded commands.
        /// </summary>
        public byte[] AccEmbAppSwVer = new byte[2];

        /// <summary>
        /// Holds the USB-controller device version. Is used for several embedded commands.
        /// </summary>
        public byte UsbcDevVer;

        /// <summary>
        /// Holds the USB-controller hardware type. Is used for several embedded commands.
        /// </summary>
        public byte UsbcHwType;

        /// <summary>
        /// Holds the software version of the USB-controller. Is used for several embedded commands.
        /// </summary>
        public byte[] UsbcSwVer = new byte[2];

        /// <summary>
        /// Holds the FPGA device version. Is used for several embedded commands.
        /// </summary>
        public byte FpgaDevVer;

        /// <summary>
        /// Holds the FPGA hardware type. Is used for several embedded commands.
        /// </summary>
        public byte FpgaHwType;

        /// <summary>
        /// Holds the software version of the FPGA. Is used for several embedded commands.
        /// </summary>
        public byte[] FpgaSwVer = new byte[2];

        /// <summary>
        /// Holds the internal RFID-decoder used for a specific transponder type.
        /// </summary>
        public byte[] DecoderType = new byte[5];

        /// <summary>
        /// Indicates whether the reader incorporates a self-test. 
        /// </summary>
        public byte SelfTest;

        /// <summary>
        /// Indicates the correct command data for command Custom Field Commands . 
        /// </summary>
        public byte CprFctTemplate;

        /// <summary>
        /// Lowest byte fort Indication for command Custom Field Commands .
        /// </summary>
        public byte CprFctList0;

        /// <summary>
        /// Central byte fort Indication for command Custom Field Commands .
        /// </summary>
        public byte CprFctList1;

        /// <summary>
        /// Highest byte fort Indication for command Custom Field Commands .
        /// </summary>
        public byte CprFctList2;

        /// <summary>
        /// Firmware identifier.
        /// </summary>
        public byte[] FwIdentifier = new byte[10];

        /// <summary>
        /// BootLoader software version.
        /// </summary>
        public byte[] BootSwVer = new byte[2];

        /// <summary>
        /// Status of the ciphering unit.
        /// </summary>
        public byte[] KeybStatus = new byte[2];

        /// <summary>
        /// Software version of the ciphering unit.
        /// </summary>
        public byte[] KeybSwVer = new byte[2];

        /// <summary>
        /// Hardware version of the ciphering unit.
        /// </summary>
        public byte[] KeybHwVer = new byte[2];

        /// <summary>
        /// Software version of the Control I/O-hardware.
        /// </summary>
        public byte[] CprioSwVer = new byte[2];

        /// <summary>
        /// Hardware version of the Control I/O-firmware.
        /// </summary>
        public byte CprioHwVer;

        /// <summary>
        /// Defines the number of physical inputs of the Control-I/O unit.
        /// </summary>
        public byte CprioNoOfInputs;

        /// <summary>
        /// Defines the number of physical outputs of the Control-I/O unit.
        /// </summary>
        public byte CprioNoOfOutputs;

        /// <summary>
        /// Defines the number of physical relay outputs of the Control-I/O unit.
        /// </summary>
        public byte CprioNoOfRelays;

        /// <summary>
        /// Defines the number of physical signalers of the Control-I/O unit.
        /// </summary>
        public byte CprioNoOfSignalers;

        /// <summary>
        /// Indicates the supported A/D frequencies. 
        /// </summary>
        public byte RfcFrequency;

        /// <summary>
        /// Indicates whether the reader incorporates auxillary ports. 
        /// </summary>
        public byte RfcPortTypes;

        /// <summary>
        /// Retrieves additonal information (License-Key Tags are hidden).
        /// </summary>
        public byte RfcInfo;

        /// <summary>
        /// Number of slots for memory extensions.
        /// </summary>
        public byte NoOfSlots;

        /// <summary>
        /// Slot x is occupied.
        /// </summary>
        public byte[] SlotInfo = new byte[4];

        /// <summary>
        /// Processor manufacturer id (first hex).
        /// </summary>
        public byte RfcCpuManufacturer;

        /// <summary>
        /// Processor manufacturer revision (second hex).
        /// </summary>
        public byte RfcCpuRevision;

        /// <summary>
        /// Type of processor.
        /// </summary>
        public byte[] RfcCpuType = new byte[2];

        /// <summary>
        /// Size of internal FLASH memory in bytes.
        /// </summary>
        public byte[] RfcCpuFlashSize = new byte[4];

        /// <summary>
        /// Embedded stack version software version.
        /// </summary>
        public byte[] RfStackSwVer = new byte[2];

        /// <summary>
        /// Embedded stack version software version.
        /// </summary>
        public byte[] ISO7816StackSwVer = new byte[2];

        /// <summary>
        /// Combined information about the type of transponders that can be processed.
        /// </summary>
        public byte[] RfcSupportedTagDriver = new byte[14];

        /// <summary>
        /// Combined Hardware version of D and A-Part (MSB is D-Part; LSB is Part).
        /// </summary>
        public byte[] RfcHwInfo = new byte[2];

        /// <summary>
        /// Hardware version of the D-Part.
        /// </summary>
        public byte[] RfcDHw = new byte[2];

        /// <summary>
        /// Hardware version of the A-Part.
        /// </summary>
        public byte[] RfcAHw = new byte[2];

        /// <summary>
        /// Indicates the code-memory configuration and the access options.
        /// </summary>
        public byte[] NoOfCfgPages = new byte[2];

        /// <summary>
        /// Read permissions regarding the professional command sets if the mode is set to CMD_MODE_PROTECTED.
        /// </summary>
        public byte[] CfgReadPermissions = new byte[16];

        /// <summary>
        /// Write permissions regarding the professional command sets if the mode is set to CMD_MODE_PROTECTED.
        /// </summary>
        public byte[] CfgWritePermissions = new byte[16];

       
        /// <summary>
        /// MAC adress of RFC LAN interface.
        /// </summary>
        public byte[] LanMac = new byte[6];

        /// <summary>
        /// IP V4 adress of RFC LAN interface.
        /// </summary>
        public byte[] LanIpV4 = new byte[4];

        /// <summary>
        /// IP V6 adress of RFC LAN interface.
        /// </summary>
        public byte[] LanIpV6 = new byte[16];

        /// <summary>
        /// Netmask V4 adress of RFC LAN interface.
        /// </summary>
        public byte[] LanNetmaskV4 = new byte[4];

        /// <summary>
        /// Netmask V6 adress of RFC LAN interface.
        /// </summary>
        public byte[] LanNetmaskV6 = new byte[16];

        /// <summary>
        /// Gateway adress V4 of RFC LAN interface.
        /// </summary>
        public byte[] LanGatewayV4 = new byte[4];

        /// <summary>
        /// Gateway adress V6 of RFC LAN interface.
        /// </summary>
        public byte[] LanGatewayV6 = new byte[16];

        /// <summary>
        /// Flags for RFC LAN interface.
        /// </summary>
        public byte LanFlags;

        /// <summary>
        /// MAC adress of RFC WLAN interface.
        /// </summary>
        public byte[] WlanMac = new byte[6];

        /// <summary>
        /// IP V4 adress of RFC WLAN interface.
        /// </summary>
        public byte[] WlanIpV4 = new byte[4];

        /// <summary>
        /// IP V6 adress of RFC WLAN interface.
        /// </summary>
        public byte[] WlanIpV6 = new byte[16];

        /// <summary>
        /// Netmask adress V4 of RFC WLAN interface.
        /// </summary>
        public byte[] WlanNetmaskV4 = new byte[4];

        /// <summary>
        /// Netmask adress V6 of RFC WLAN interface.
        /// </summary>
        public byte[] WlanNetmaskV6 = new byte[16];

        /// <summary>
        /// Gateway adress V4 of RFC WLAN interface.
        /// </summary>
        public byte[] WlanGatewayV4 = new byte[4];

        /// <summary>
        /// Gateway adress V6 of RFC WLAN interface.
        /// </summary>
        public byte[] WlanGatewayV6 = new byte[16];
        
        /// <summary>
        /// Flags for RFC WLAN interface.
        /// </summary>
        public byte WlanFlags;

        /// <summary>
        /// Number of available inputs.
        /// </summary>
        public byte NoOfInputs;
            
        /// <summary>
        /// Number of available outputs.
        /// </summary>
        public byte NoOfOutputs;
            
        /// <summary>
        /// Number of available relays.
        /// </summary>
        public byte NoOfRelays;

        /// <summary>
        /// Number of available people-counters.
        /// </summary>
        public byte NoOfPeopleCounter;
            
        public string ScannerID;
        private string m_sReport;
        public byte[] RfcDevID = new byte[4];
        public byte[] RfcLicenseCustom = new byte[4];
        public byte[] RfcLicenseFw = new byte[2];
        public byte[] RfcLicenseTrType = new byte[2];
        public byte[] RfcLicenseFct = new byte[2];
        public byte[] RfcLicenseUhfTrType = new byte[2];
        public byte[] RfcLicenseUhfFct = new byte[2];




        /// <summary>
        /// Each flag marks that the matching read mode has filled its fields; the getters below
        /// check the flag before combining bytes.
        /// </summary>
        public bool IsMode0x00Read;
        public bool IsMode0x01Read;
        public bool IsMode0x02Read;
        public bool IsMode0x03Read;
        public bool IsMode0x04Read;
        public bool IsMode0x05Read;
        public bool IsMode0x06Read;
        public bool IsMode0x07Read;
        public bool IsMode0x08Read;
        public bool IsMode0x10Read;
        public bool IsMode0x11Read;
        public bool IsMode0x12Read;
        public bool IsMode0x15Read;
        public bool IsMode0x40Read;
        public bool IsMode0x41Read;
        public bool IsMode0x50Read;
        public bool IsMode0x51Read;
        public bool IsMode0x52Read;
        public bool IsMode0x53Read;
        public bool IsMode0x54Read;
        public bool IsMode0x55Read;
        public bool IsMode0x56Read;
        public bool IsMode0x57Read;
        public bool IsMode0x60Read;
        public bool IsMode0x61Read;
        public bool IsMode0x80Read;
        public bool IsMode0x81Read;
		public bool IsRfcFrequency;


        public NortavioIscReaderInfo()
        {
            for (int i = 0; i < 2; i++)
            {
                RfcSwVer[i] = 0;
                RfcTrType[i] = 0;
                RfcUhfTrType[i] = 0;
                RfcRxBufferSize[i] = 0;
                RfcTxBufferSize[i] = 0;
                AccSwVer[i] = 0;
                AccEmbAppSwVer[i] = 0;
                UsbcSwVer[i] = 0;
                FpgaSwVer[i] = 0;
                BootSwVer[i] = 0;
                RfcHwInfo[i] = 0;
                RfcDHw[i] = 0;
                RfcAHw[i] = 0;
                RfStackSwVer[i] = 0;
                ISO7816StackSwVer[i] = 0;
                NoOfCfgPages[i] = 0;
                RfcLicenseFw[i] = 0;
                RfcLicenseTrType[i] = 0;
                RfcLicenseFct[i] = 0;
                RfcLicenseUhfTrType[i] = 0;
                RfcLicenseUhfFct[i] = 0;
                KeybStatus[i] = 0;
                KeybSwVer[i] = 0;
                KeybHwVer[i] = 0;
                CprioSwVer[i] = 0;
                RfcCpuType[i] = 0;
            }
            for (int i = 0; i < 4; i++)
            {
                RfcDevID[i] = 0;
                RfcLicenseCustom[i] = 0;
                LanIpV4[i] = 0;
                LanNetmaskV4[i] = 0;
                LanGatewayV4[i] = 0;
                WlanIpV4[i] = 0;
                WlanNetmaskV4[i] = 0;
                WlanGatewayV4[i] = 0;
                SlotInfo[i] = 0;
                RfcCpuFlashSize[i] = 0;
            }
            for (int i = 0; i < 5; i++)
            {
                DecoderType[i] = 0;
            }
            for (int i = 0; i < 6; i++)
            {
                LanMac[i] = 0;
                WlanMac[i] = 0;
            }
            for (int i = 0; i < 10; i++)
            {
                FwIdentifier[i] = 0;
            }
            for (int i = 0; i < 14; i++)
            {
                // Tag driver bytes start as 0xFF, not 0 like every other array, so an unread state
                // is different from a driver list of all zeros.
                RfcSupportedTagDriver[i] = 0xFF;
            }
            for (int i = 0; i < 16; i++)
            {
                CfgReadPermissions[i] = 0;
                CfgWritePermissions[i] = 0;
                LanIpV6[i] = 0;
                LanNetmaskV6[i] = 0;
                LanGatewayV6[i] = 0;
                WlanIpV6[i] = 0;
                WlanNetmaskV6[i] = 0;
                WlanGatewayV6[i] = 0;
            }
        }

        /// <summary>
        /// The two bytes are big-endian, for example bytes 0x02,0x00 give 512. The value is 0 until
        /// mode 0x01 has been read.
        /// </summary>
        public uint GetRfcRxBufferSize()
        {
            if (IsMode0x01Read == false)
            {
                return 0;
            }
            return (((uint)RfcRxBufferSize[0]) << 8) + RfcRxBufferSize[1];
        }

        public uint GetRfcTxBufferSize()
        {
            if (IsMode0x01Read == false)
            {
                return 0;
            }
            return (((uint)RfcTxBufferSize[0]) << 8) + RfcTxBufferSize[1];

        }

        /// <summary>
        /// The four bytes are combined big-endian, for example 0x00,0x01,0x02,0x03 gives 66051. The
        /// value is 0 until mode 0x80 has been read.
        /// </summary>
        public uint GetDeviceID()
        {
            if (IsMode0x80Read == false)
            {
                return 0;
            }
            return (((uint)RfcDevID[0]) << 24) + (((uint)RfcDevID[1]) << 16) + (((uint)RfcDevID[2]) << 8) + RfcDevID[3];
        }

        /// <summary>
        /// Replaces any earlier report.
        /// </summary>
        public void AddReport(string sReport)
        {
            m_sReport = sReport;
        }

        public string GetReport()
        {
            return m_sReport;
        }

        public uint GetNoOfCfgPages()
        {

            // Either mode 0x40 or mode 0x41 is accepted as the source of the page count; the two
            // bytes are read big-endian.
            if ((IsMode0x40Read == false) && (IsMode0x41Read == false))
            {
                return 0;
            }
            return (((uint)NoOfCfgPages[0]) << 8) + NoOfCfgPages[1];
        }
    }
}

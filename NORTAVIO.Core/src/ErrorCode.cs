using System;
using System.Collections.Generic;
using LORNEBEX;

namespace NORTAVIO.Core
{
    /// <summary>
    /// There are multiple error codes, which may occur during communication with data 
    /// carriers. They are assigned to the following thematic groups:
    /// 
    /// <ul>
    ///  <li>   0   Successful, no error.</li>
    ///  <li> -1xx  Return values of NORTAVIOIscReader.</li>
    ///  <li> -2xx  Return values of XMLConfig.</li>
    ///  <li> -1xxx Return values of FePortDriver.</li>
    ///  <li> -4xxx Return values of FeReaderDriver.</li>
    /// </ul>
    /// </summary>
    public struct ErrorCode
    {
        /// Successful, no error.
        public const int OK = 0;
        /// Wrong block size.
        public const int BLOCK_SIZE = -101;
        /// Wrong bit boundary.
        public const int BIT_BOUNDARY = -102;
        /// Wrong byte boundary.
        public const int BYTE_BOUNDARY = -103;
        /// Wrong block boundary or array limit.
        public const int ARRAY_BOUNDARY = -104;
        /// Wrong data length, e.g. criteria data length for LRU2000 mode.
        public const int BUFFER_LENGTH = -105;
        /// Wrong parameter values was detected.
        public const int PARAMETER = -106;
        /// Wrong string length, e.g. with UID or transponder memory read.
        public const int STRING_LENGTH = -107;
        /// Wrong parity in buffer.
        public const int ODD_STRING_LENGTH = -108;
        /// No data where expected, e.g. UID.
        public const int NO_DATA = -109;
        /// No reader connected.
        public const int NO_READER = -110;
        /// No port selector, i.e. serial, USB or UDP.
        public const int NO_PORT = -111;
        /// Wrong command.
        public const int UNKNOWN_CONTROL_BYTE = -112;
        /// Unknown memory ID.
        public const int UNKNOWN_MEM_ID = -113;
        /// No data in table ( = no data loaded).
        public const int NO_TABLE_DATA = -115;
        /// Wrong error code.
        public const int UNKNOWN_ERROR_CODE = -116;
        /// Wrong command.
        public const int UNKNOWN_COMMAND = -117;
        /// Command is not supported.
        public const int UNSUPPORTED = -118;
        /// No available memory.
        public const int NO_MEMORY = -119;
        /// Port communication in broadcant mode failed, reader is not found.
        public const int NO_READER_FOUND = -120;
        /// Pointer is NULL.
        public const int NULL_POINTER = -121;
        /// Reader type is unknown.
        public const int UNKNOWN_READER_TYPE = -122;
        /// Reader type is not supported.
        public const int UNSUPPORTED_READER_TYPE = -123;
        /// This is an unkown identifier.
        public const int UNKNOWN_TABLE_ID = -124;
        /// Unknown language setting was detected, that means that language settings were not found.
        public const int UNKNOWN_LANGUAGE = -125;
        /// Table size is not specified or size is 0.
        public const int NO_TABLE_SIZE = -126;
        /// Buffer is full.
        public const int SENDBUFFER_OVERFLOW = -127;
        /// Verify error.
        public const int VERIFY = -128;
        /// File cannot be opened.
        public const int OPEN_FILE = -129;
        /// File cannot be saved/write into.
        public const int SAVE_FILE = -130;
        /// Transponder type cannot be detected or unknown, i.e. unspecified HMB data type.
        public const int UNKNOWN_TRANSPONDER_TYPE = -131;
        /// Read error.
        public const int READ_FILE = -132;
        /// Write error.
        public const int WRITE_FILE = -133;
        /// Unknown option for the format of serial numbers was detected.
        public const int UNKNOWN_EPC_TYPE = -134;
        /// No data where expected.
        public const int UNSUPPORTED_PORT_DRIVER = -135;
        /// There is no corresponding module for reading this parameter.
        public const int UNKNOWN_ADDRESS_MODE = -136;
        /// In these applications simultaneous and multiple connections are not permitted.        
        public const int ALREADY_CONNECTED = -137;
        /// In these applications simultaneous and multiple connections are not permitted and   
        /// for initialisation methods a connection was not detected.        
        public const int NOT_CONNECTED = -138;
        /// The handle to a Reader module was not received.
        public const int NO_MODULE_HANDLE = -139;
        /// The driver does not find a 'Reader-driver'-module in the candidate list.
        public const int EMPTY_MODULE_LIST = -140;
        /// A 'Reader-driver'-module cannot be found in the list.
        public const int MODULE_NOT_FOUND = -141;
        /// The existing objects are different.
        public const int DIFFERENT_OBJECTS = -142;
        /// Not an EPC.
        public const int NOT_AN_EPC = -143;
        /// Old version of the FECOM library was detected, therefore new functions are not provided. 
        public const int OLD_LIB_VERSION = -144;
        /// A connection to the reader was established, but wrong command was sent.
        public const int WRONG_READER_TYPE = -145;
        /// A collision was detected on transmitting LORNEBEX i-scan® configuration data.
        public const int CRC = -146;
        /// If the data of the LORNEBEX i-scan® configuration blocks are not read from the data carrier
        /// yet when the modification is made, then the warning will occur.
        public const int CFG_BLOCK_PREVIOUSLY_NOT_READ = -147;
        /// The controller type is not supported on this instance.
        public const int UNSUPPORTED_CONTROLLER_TYPE = -148;
        /// Both the OBIDISC4NET library version and the header file versions must be the same.
        public const int VERSION_CONFLICT = -149;
        /// The 'namespace', used for reading the XML-data, is not supported.
        public const int UNSUPPORTED_NAMESPACE = -150;
        /// An asynchronous inventory task is still running, please stop it or wait for the end.
        public const int TASK_STILL_RUNNING = -151;
        /// If no handler is suitable, that means that a handler was not found, this error will be returned.
        public const int TAG_HANDLER_NOT_IDENTIFIED = -152;
        /// For HDX systems the size of the identifier history is 2 bytes.
        public const int UNVALID_IDD_LENGTH = -153;
        /// If something went wrong while HDX history interpretation, this error code will be returned.
        public const int UNVALID_IDD_FORMAT = -154;
        /// The DLL for accessing a certain type of transponders offers no matching handler.
        public const int UNKNOWN_TAG_HANDLER_TYPE = -155;
        /// This transponder type is currently not supported. 
        public const int UNSUPPORTED_TRANSPONDER_TYPE = -156;
        /// Wrong Network Connection
        public const int CONNECTED_WITH_OTHER_MODULE = -157;
        /// No TID in the UID after an inventory.
        public const int INVENTORY_NO_TID_IN_UID = -158;
        /// Broken connection in EPC FAMILY INVENTORY
        public const int TAG_HANDLER_NOT_FOUND = -159;
        /// The data length of the last memory write command did not match the data length of this command
        public const int ERROR_DATA_LENGTH = -160;

        /// <summary>
        /// Returns a corresponding text to better understand the error description.
        /// </summary>
        /// <param name="errorCode"> ErrorCode +/- for the specific error.</param>
        public static string GetErrorText(int errorCode)
        {
            // The text lookup is left to the driver library. This method adds no mapping of its
            // own.
            return Misc_MC.GetErrorText(errorCode);
        }

        /// <summary>
        /// List of error codes for port driver errors. This error codes are required for COM port and USB access.
        /// </summary>
        public struct FECOM
        {
            /// Allocated memory cannot be released or carried out by own library or done by Kernel32.DLL - failure.
            public const int NEWPORT_FAILURE = -1000;
            /// The driver does not find a 'Port-driver'-module in the candidate list.
            public const int EMPTY_LIST = -1001;
            /// Pointer is NULL.
            public const int POINTER_IS_NULL = -1002;
            /// No available memory.
            public const int NO_MEMORY = -1003;
            /// Operation system is not supported.
            public const int UNSUPPORTED_HARDWARE = -1004;
            /// Port was not detected, serial port needs to be specified, otherwise be verified whether it was specified at all.
            public const int PORT_NOT_FOUND = -1005;
            /// This function is currently not supported, or does not exist at this communication type.
            public const int UNSUPPORTED = -1006;
            /// This list has not been initialised, i.e. undefined 'Port-driver'-module at which is accessed.
            public const int NO_PORT = -1010;
            /// No connection was detected.
            public const int NO_CONNECT = -1011;
            /// The link identifier is not in the selection range.
            public const int LINK_ID = -1012;
            /// Port was already accessed with other description.
            public const int PORT_IS_OPEN = -1013;
            /// The specified port handle was not detected, not available.
            public const int UNKNOWN_HANDLE = -1020;
            /// No port handle on open port was detected.
            public const int HANDLE_IS_NULL = -1021;
            /// The port handle is not available, i.e. port was not opened, or port was closed already.
            public const int HANDLE_IS_NEGATIVE = -1022;
            /// The driver does not find a port handle in the candidate list.
            public const int NO_HANDLE_FOUND = -1023;
            /// Common timeout, transmission was not carried out by reader.
            public const int TIMEOUT = -1030;
            /// The protocol to be sent is not verified for this driver level.
            public const int NO_SEND_PROTOCOL = -1031;
            /// Receiving port protocol failed.
            public const int RECEIVE_PROCESS = -1032;
            /// Initialising protocol cannot be sent, failed for receiving side.
            public const int INIT_COMM_PROCESS = -1033;
            /// Failed when reading from port input buffer, untimely termination of data reading.
            public const int FLUSH_INPUT_BUFFER = -1034;
            /// Failed when reading from port output buffer.
            public const int FLUSH_OUTPUT_BUFFER = -1035;
            /// Setting up or detecting the port parameters failed because no permission is granted.
            public const int CHANGE_PORT_PARAMETER = -1036;
            /// Sending port protocol failed.
            public const int TRANSMIT_PROCESS = -1037;
            /// Noise data has been received when receiving port protocol. This is mostly due to defective connection cables. Shielded cables must be used.
            public const int RECEIVE_NOISE_DATA = -1038;
            /// The communication port is already defined by the operation system, this is mostly due to COM ports are not available in this way.
            public const int PORT_IS_BUSY = -1039;
            /// Failed when detecting the port parameters, therefore no communication is possible.
            public const int READ_PORT_PARAMETER = -1040;
            /// The selected parameter is not allowed.
            public const int UNKNOWN_PARAMETER = -1050;
            /// Parameters of the function are out of range.
            public const int PARAMETER_OUT_OF_RANGE = -1051;
            /// String of odd length.
            public const int ODD_PARAMETER_STRING = -1052;
            /// Wrong, undefined port number.
            public const int PORT_NUMBER_OUT_OF_RANGE = -1053;
            /// Unknown error in driver level.
            public const int UNKNOWN_ERRORCODE = -1054;
            /// The receiving buffer is too low for all of the received data.
            public const int RECEIVE_BUFFER_OVERFLOW = -1070;
        }

        /// <summary>
        /// List of error codes for reader driver errors. This error codes are required for CPU command access.
        /// </summary>
        public struct FEFU
        {
            /// Pointer is NULL.
            public const int POINTER_IS_NULL = -4102;
            /// No available memory.
            public const int NO_MEMORY = -4103;
            /// Function is not supported in this driver level, function is not provided.
            public const int UNSUPPORTED_FUNCTION = -4105;
            /// Wrong protocol length.
            public const int PROTOCOL_LENGTH = -4130;
            /// Wrong parity on protocol.
            public const int CHECKSUM = -4131;
            /// Common timeout, transmission was not carried out by reader.
            public const int TIMEOUT = -4132;
            /// Reader reports unknown status, transmission failed.
            public const int UNKNOWN_STATUS = -4133;
            /// Response data from the reader was expected, none received.
            public const int NO_RECEIVE_DATA = -4134;
            /// The selected parameter does not belong to this reader.
            public const int UNKNOWN_PARAMETER = -4150;
            /// Parameters of the function are out of range.
            public const int PARAMETER_OUT_OF_RANGE = -4151;
            /// Unknown error in driver level.
            public const int UNKNOWN_ERROR_CODE = -4153;
        }

        /// <summary>
        /// List of error codes for reader driver errors. This error codes are required for BRM reader access.
        /// </summary>
        public struct FEISC
        {
            /// An instance of class FeReader is created but creation failed. 
            public const int NEW_READER_FAILURE = -4000;
            /// The reader driver does not find a 'Reader-driver'-module in the candidate list.
            public const int EMPTY_LIST = -4001;
            /// Pointer is NULL.
            public const int POINTER_IS_NULL = -4002;
            /// No available memory.
            public const int NO_MEMORY = -4003;
            /// Communication interface is not recognised.
            public const int UNKNOWN_COMM_PORT = -4004;
            /// Function is not supported in the class LORNEBEX ISC.NET library.
            public const int UNSUPPORTED_FUNCTION = -4005;
            /// Operation system does not have library openfec.dll, this is said to be the USB driver from SELRETEC ELECTRONIC.
            public const int NO_USB_SUPPORT = -4006;
            /// Previous FECOM.DLL library does not have this property.
            public const int OLD_FECOM = -4007;
            /// Although this function was called erroneously the reader things he has the information requested.
            public const int NO_VALUE = -4010;
            /// Class instance is not detected.
            public const int UNKNOWN_HANDLE = -4020;
            /// Class instance was not allocated - reader is not connected.
            public const int HANDLE_IS_NULL = -4021;
            /// Class instance is negative - an invalid class instance.
            public const int HANDLE_IS_NEGATIVE = -4022;
            /// Class instance is not found, not available.
            public const int NO_HANDLE_FOUND = -4023;
            /// Class instance of the port driver is negative - an invalid class instance.
            public const int PORT_HANDLE_IS_NEGATIVE = -4024;
            /// Class instance is not available - not found.
            public const int HANDLE_INVALID = -4025;
            /// Wrong protocol length.
            public const int PROTOCOL_LENGTH = -4030;
            /// Wrong parity on protocol.
            public const int CHECKSUM = -4031;
            /// Busy timeout, transmission was not carried out by reader.
            public const int BUSY_TIMEOUT = -4032;
            /// Reader reports unknown status, transmission failed.
            public const int UNKNOWN_STATUS = -4033;
            /// Response data from the reader was expected, none received.
            public const int NO_RECEIVE_PROTOCOL = -4034;
            /// Wrong command was sent, reader is not able to detect this command.
            public const int FALSE_COMMAND_BYTE = -4035;
            /// Transmission was carried out, but no response data received from reader.
            public const int TRANSCEIVE = -4036;
            /// A reader is requested, which does not exist or which is not available at the specified bus address.
            public const int FALSE_BUS_ADDRESS = -4037;
            /// Too little voltage from the power supply unit.
            public const int READER_POWER_DOWN = -4038;
            /// The selected parameter does not belong to this reader.
            public const int UNKNOWN_PARAMETER = -4050;
            /// Parameters of the function are out of range.
            public const int PARAMETER_OUT_OF_RANGE = -4051;
            /// String of odd length.
            public const int ODD_PARAMETER_STRING = -4052;
            /// Unknown error in driver level.
            public const int UNKNOWN_ERROR_CODE = -4053;
            /// Function is not implemented in this LORNEBEX i-scan models.
            public const int UNSUPPORTED_OPTION = -4054;
            /// Unknown option for the format of serial numbers was detected.
            public const int UNKNOWN_EPC_TYPE = -4055;
            /// This parameter is not accessible in the current configuration mode.
            public const int PARAMETER_LOCKED = -4056;
            /// This error is reported in cases where the reader in which a plug-in-and-play connection needs to be established without a functional plug-in and play module.
            public const int NO_PLUGIN = -4060;
            /// This error is reported in cases where the reader in which a plug-in-and-play connection needs to be established with a functional plug-in and play module.
            public const int PLUGIN_PRESENT = -4061;
            /// This error is reported, if an error occurred while reading information from a Plug & Play module.
            public const int UNKNOWN_PLUGIN_ID = -4062;
            /// Reader is not able to run so much data, data for plug-in boards.
            public const int PLUGIN_BUILD_DATA = -4063;
            /// Memory for communications failed on plug-in boards.
            public const int PLUGIN_BUILD_FRAME = -4064;
            /// Analysing response data failed on plug-in boards.
            public const int PLUGIN_SPLIT_FRAME = -4065;
            /// Response data were not detected by reader on plug-in boards.
            public const int PLUGIN_SPLIT_DATA = -4066;
            /// Plug-in boards reported error on reading.
            public const int PLUGIN_GET = -4067;
            /// Plug-in boards reported error on writing.
            public const int PLUGIN_LOAD = -4068;
            /// Plug-in boards reported error on releasing.
            public const int PLUGIN_RELEASE = -4069;
            /// Buffer is full.
            public const int BUFFER_OVERFLOW = -4070;
            /// The execution of a task does neither finish correctly with statisfaction and result nor give any error reports.
            public const int TASK_STILL_RUNNING = -4080;
            /// A certain task was not started but supposed to be stopped.
            public const int TASK_NOT_STARTED = -4081;
            /// The execution of a task takes very long, a time overrun occured.
            public const int TASK_TIMEOUT = -4082;
            /// Open socket on SERVER_PORT failed.
            public const int TASK_SOCKET_INIT = -4083;
            /// Task is busy.
            public const int TASK_BUSY = -4084;
            /// Execution of a task could not be terminated in predetermined time, and the task seems to still runs.
            public const int THREAD_CANCEL_ERROR = -4085;
            /// Adding a new port failed, port already used for the task.
            public const int TASK_PORT_ALREADY_IN_USE = -4086;
            /// This error is reported during the initialising of the SAM when the library for cryptography could not be loaded.
            public const int CRYPT_LOAD_LIBRARY = -4090;
            /// This error is reported during the initialising of the SAM.
            public const int CRYPT_INIT = -4091;
            /// This error is reported if mutual authentication could not be done.
            public const int CRYPT_AUTHENT_PROCESS = -4092;
            /// This error is reported if the function - cadr_encypher() - was not executed correctly.
            public const int CRYPT_ENCYPHER = -4093;
            /// This error is reported if the function - cadr_decypher() - was not executed correctly.
            public const int CRYPT_DECYPHER = -4094;
        }

        /// <summary>
        /// Transponder errors for TID (transponder ID) driver level.
        /// </summary>
        public struct FETCL
        {
            /// Creating transponder failed.
            public const int NEW_TRANSPONDER_FAILURE = -4200;
            /// The reader driver does not find a 'Reader-driver'-module in the candidate list.
            public const int EMPTY_LIST = -4201;
            /// Pointer is NULLL.
            public const int POINTER_IS_NULL = -4202;
            /// No memory available or detected.
            public const int NO_MEMORY = -4203;
            ///Driver error, Unknown port detected.
            public const int UNKNOWN_COMM_PORT = -4204;
            /// Function is not supported in this driver level, function is not provided.
            public const int UNSUPPORTED_FUNCTION = -4205;
            /// Operation system does not have library openfec.dll, this is said to be the USB driver from SELRETEC ELECTRONIC.
            public const int NO_USB_SUPPORT = -4206;
            /// The RFCOM functions are available only in conjunction with newer FECOM drivers.
            public const int OLD_FECOM = -4207;
            /// Open, failure.
            public const int OPEN_FILE = -4208;
            /// An APDU command is currently processed by another instance of RFCOM.DLL but this not expected.
            public const int APDU_CURRENTLY_RUNNING = -4209;
            /// Although this function was called erroneously the reader things he has the information requested.
            public const int NO_VALUE = -4210;
            /// The given handle value points to an unknown transponder.
            public const int UNKNOWN_HANDLE = -4220;
            /// Transponder is not allocated.
            public const int HANDLE_IS_NULL = -4221;
            /// For border checking, transponder index is negative.
            public const int HANDLE_IS_NEGATIVE = -4222;
            /// The class reader is not recognised, handle to the reader is negative.
            public const int NO_HANDLE_FOUND = -4223;
            /// Transponder index is negative.
            public const int TRANSPONDER_HANDLE_IS_NEGATIVE = -4224;
            /// Wrong transponder handle with which the operations shall be carried out.
            public const int HANDLE_INVALID = -4225;
            /// Wrong class reader instance.
            public const int READER_HANDLE_IS_NEGATIVE = -4226;
            /// Creating a thread failed.
            public const int THREAD_NOT_CREATED = -4227;
            /// Parameter is unknown.
            public const int UNKNOWN_PARAMETER = -4250;
            /// Parameters of the function are out of range.
            public const int PARAMETER_OUT_OF_RANGE = -4251;
            /// String of odd length.
            public const int ODD_PARAMETER_STRING = -4252;
            /// Unknown error in driver level.
            public const int UNKNOWN_ERROR_CODE = -4253;
            /// Buffer is too small to hold response data.
            public const int UNDERSIZED_RESPONSE_BUFFER = -4257;
            /// Buffer is full.
            public const int BUFFER_OVERFLOW = -4270;
            /// Overlong response.
            public const int OVERSIZED_RESPONSE = -4271;
            /// Response data are flawed and reaction was not executed correctly.
            public const int INVALID_ACKNOWLEDGEMENT = -4272;
            /// Length of reaction was different than expected.
            public const int INVALID_ACKNOWLEDGEMENT_LENGTH = -4273;
            /// Inventory/sorting of transponder was not complete at time of request.
            public const int LIST_COMPLETE_FAILURE = -4274;
            /// Response of reader was incomplete.
            public const int INCOMPLETE_RESPONSE = -4275;
            /// Protocol was wrong with response data.
            public const int INVALID_PROTOCOL = -4276;
            /// Transmission was carried out, but no response data received from reader.
            public const int INVALID_TRANSMISSION = -4277;
            /// This message was sent to indicate a LISTCOMPLETE-function cancellation by user
            public const int USER_ABORT = -4280;
        }

        /// <summary>
        /// List of error codes for interface driver failures. This error codes are required for TCP/IP port access.
        /// </summary>
        public struct FETCP
        {
            /// Communcations interface is not specified.
            public const int NEW_SOCKET_FAILURE = -1200;
            /// The driver does not find a 'Port-driver'-module in the candidate list.
            public const int EMPTY_LIST = -1201;
            /// Pointer is NULL.
            public const int POINTER_IS_NULL = -1202;
            /// Invalid memory detected.
            public const int NO_MEMORY = -1203;
            /// No response from specified DNS server address, i.e. no such host was found.
            public const int SERVER_NOT_FOUND = -1204;
            /// Connection creation failed or was detected before.
            public const int NO_CONNECTION = -1211;
            /// Failed to detect server data or specified server cannot be run.
            public const int SERVER_ADDRESS = -1212;
            /// Destroying active connection was not possible.
            public const int CLOSE_CONNECTION = -1213;
            /// The returned handle identifier is unknown.
            public const int UNKNOWN_HANDLE = -1220;
            /// Pointed handle not recognised.
            public const int HANDLE_IS_NULL = -1221;
            /// For border checking, handle is negative.
            public const int HANDLE_IS_NEGATIVE = -1222;
            /// The driver does not find a handle in the candidate list.
            public const int NO_HANDLE_FOUND = -1223;
            /// Common timeout, transmission was not carried out by reader.
            public const int TIMEOUT = -1230;
            /// Receiving port protocol failed.
            public const int RECEIVE_PROCESS = -1232;
            /// Setting up the socket parameters failed.
            public const int CHANGE_SOCKET_PARA = -1236;
            /// Sending port protocol failed.
            public const int TRANSMIT_PROCESS = -1237;
            /// Getting connection state failed.
            public const int GET_CONNECTION_STATE = -1238;
            /// Parameter is unknown.
            public const int UNKNOWN_PARAMETER = -1250;
            /// Parameters of the function are out of range.
            public const int PARAMETER_OUT_OF_RANGE = -1251;
            /// String of odd length.
            public const int ODD_PARAMETER_STRING = -1252;
            /// Unknown error in driver level.
            public const int UNKNOWN_ERRORCODE = -1254;
            /// The receiving buffer is too low for all of the received data.
            public const int BUFFER_OVERFLOW = -1270;
        }

        /// <summary>
        /// List of error codes for USB interface driver failures. This error codes are required for USB port access.
        /// </summary>
        public struct FEUSB
        {
            /// The candidate list of devices is still empty after running scan.
            public const int EMPTY_DEVICE_LIST = -1100;
            /// Device does not exist, there is no SELRETEC device detected in this requested scan list.
            public const int EMPTY_SCAN_LIST = -1101;
            /// Pointer is NULL.
            public const int POINTER_IS_NULL = -1102;
            /// Invalid memory detected.
            public const int NO_MEMORY = -1103;
            /// Setting the device configuration failed.
            public const int SET_CONFIGURATION = -1104;
            /// Kernel32 delivers an unknown error.
            public const int KERNEL = -1105;
            /// Unsupported device configuration.
            public const int UNSUPPORTED_OPTION = -1106;
            /// Device is present but cannot be accessed.
            public const int UNSUPPORTED_FUNCTION = -1107;
            /// The selected device cannot be configured or initialised.
            public const int NO_CONFIGURATIONS = -1108;
            /// Reader is detected but communication is not possible.
            public const int NOT_HAS_CAPABILITY = -1109;
            /// No SELRETEC device is detected.
            public const int NO_SELRETEC_DEVICE = -1110;
            /// Device for specified communication driver level is not available.
            public const int SEARCH_MISMATCH = -1111;
            /// Device is not detected.
            public const int NO_DEVICE_FOUND = -1112;
            /// Device is scanned once.
            public const int DEVICE_IS_SCANNED = -1113;
            /// The scan run was not finished correctly and an overflow buffer was identified.
            public const int SCAN_LIST_OVERFLOW = -1114;
            /// The given handle value points to an unknown port.
            public const int UNKNOWN_HANDLE = -1120;
            /// Port is not allocated.
            public const int HANDLE_IS_NULL = -1121;
            /// For border checking, device index is negative.
            public const int HANDLE_IS_NEGATIVE = -1122;
            /// No valid USB class library instance.
            public const int NO_HANDLE_FOUND = -1123;
            /// Common timeout, transmission was not carried out by reader.
            public const int TIMEOUT = -1130;
            /// No data are present for send task.
            public const int NO_SEND_DATA = -1131;
            /// Interface is not recognised.
            public const int UNKNOWN_INTERFACE = -1132;
            /// Communications direction is not known.
            public const int UNKNOWN_DIRECTION = -1133;
            /// Receiving buffer was to small.
            public const int RECEIVE_BUFFER_TOO_SMALL = -1134;
            /// Size of data length expected to be sent is wrong.
            public const int SEND_DATA_LENGTH = -1135;
            /// Tyoe of descriptor is not allowed.
            public const int UNKNOWN_DESCRIPTOR_TYPE = -1136;
            /// Device is not detected, device is removed from list.
            public const int DEVICE_NOT_PRESENT = -1137;
            /// Sending port protocol failed.
            public const int TRANSMIT_PROCESS = -1138;
            /// Reading input report from device shows error.
            public const int BULK_TRANSFER = -1139;
            /// No device scan has been done.
            public const int DEVICE_NOT_SCANNED = -1140;
            /// No device handle is detected in the list.
            public const int DEVICE_HANDLE_NOT_IN_SCAN_LIST = -1141;
            /// Unknown selected driver level.
            public const int DRIVER_LIST = -1142;
            /// Opening device failed.
            public const int OPEN_DEVICE = -1143;
            /// Device is not opened.
            public const int DEVICE_NOT_OPENED = -1144;
            /// Claiming interface by other application, interface is used.
            public const int CLAIM_INTERFACE = -1145;
            /// Specified driver level does not match the connected device.
            public const int WRONG_DEVICE = -1146;
            /// Parameter is unknown.
            public const int UNKNOWN_PARAMETER = -1150;
            /// Parameters of the function are out of range.
            public const int PARAMETER_OUT_OF_RANGE = -1151;
            /// String of odd length.
            public const int ODD_PARAMETER_STRING = -1152;
            /// Requested index sends a wrong buffer returned by device.
            public const int INDEX_OUT_OF_RANGE = -1153;
            /// Scan option is not defeined, we have an unknown USB driver.
            public const int UNKNOWN_SCAN_OPTION = -1154;
            /// Unknown error in driver level.
            public const int UNKNOWN_ERROR_CODE = -1155;
            /// Parameter is present but value is not available.
            public const int PARAMETER_NOT_AVAILABLE = -1156;
            /// Device reset was not finished correctly and return value is wrong.
            public const int RESET_DEVICE_FAILED = -1157;
            /// Set configuration read wrong syntax and is out of range specification.
            public const int PARAMETER_SYNTAX = -1158;
            /// Wrong size of device descriptor.
            public const int DEVICE_DESCRIPTOR_LENGTH = -1160;
            /// Wrong size of configuration descriptor.
            public const int CONFIGURATION_DESCRIPTOR_LENGTH = -1161;
            /// Wrong size of interface descriptor.
            public const int INTFACE_DESCRIPTOR_LENGTH = -1162;
            /// Wrong size of endpoint descriptor.
            public const int ENDPOINT_DESCRIPTOR_LENGTH = -1163;
            /// Wrong size of HID descriptor.
            public const int HID_DESCRIPTOR_LENGTH = -1164;
            /// Wrong size of name descriptor.
            public const int STRING_DESCRIPTOR_LENGTH = -1165;
            /// Device descriptor is corruptive.
            public const int READ_DEVICE_DESCRIPTOR = -1166;
            /// Configuration descriptor is corruptive.
            public const int READ_CONFIGURATION_DESCRIPTOR = -1167;
            /// Name descriptor is corruptive.
            public const int READ_STRINGG_DESCRIPTOR = -1168;
            /// Maximum number of interfaces exceeded.
            public const int MAX_INTERFACES = -1170;
            /// Maximum number of endpoints exceeded.
            public const int MAX_ENDPOINTS = -1171;
            /// Maximum number of name descriptors exceeded.
            public const int MAX_STRINGS = -1172;
            /// Reading out reader descriptors failed due to wrong configuration setting.
            public const int CONTROL_TRANSFER = -1180;
        }

        /// <summary>
        /// List of error codes for reader firmware update. This error codes are required for SELRETEC reader update.
        /// </summary>
        public struct FwUpdate
        {
            /// Firmware file is not verified correctly but something went wrong.
            public const int CHECKSUM = -400;
            /// The firmware file is not selected for this reader.
            public const int WRONG_CONTROLLER_TYPE = -401;
            /// The specified controller is not known.
            public const int UNSUPPORTED_CONTROLLER_TYPE = -402;
            /// The firmware file is defect and cannot be read correctly.
            public const int FILE_DEFECT = -403;
            /// The firmware file has a block size it cannot deal with, therefore update was interrupted.
            public const int BLOCKSIZE_RANGE = -404;
            /// Starting the thread for data transmission failed.
            public const int THREAD_START = -405;
            /// The data file from the reader is incomplete.
            public const int READER_INFO_INCOMPLETE = -406;
            /// The firmware file does not fulfil the requirements.
            public const int FIRMWARE_REQUIREMENT = -407;
            /// The connected reader does not fulfil the hardware requirements.
            public const int DEVICE_REQUIREMENT = -408;
            /// The firmware file is not verified correctly for the EPROM controller.
            public const int SILICON_REQUIREMENT = -409;
            /// An activation of the firmware update failed.
            public const int ACTIVATION = -410;
            /// Error occured while uploading the data to the reader.
            public const int UPLOAD = -411;
            /// Deleting the content of the flash memory failed.
            public const int DELETE_FLASH = -412;
            /// Writing to the flash memory failed.
            public const int WRITE_FLASH = -413;
            /// Observation of deleted flash memory failed.
            public const int OBSERVE_DELETE_FLASH = -414;
            /// Observation of writing to flash memory failed.
            public const int OBSERVE_WRITE_FLASH = -415;
            /// Error occured while resetting the reader.
            public const int RESET_TARGET = -416;
            /// Firmware update was cancelled by user.
            public const int CANCELED_BY_USER = -417;
            /// Unsupported port type was specified.
            public const int UNSUPPORTED_PORT_TYPE = -418;
            /// Reading OID section failed.
            public const int RECONNECT_TARGET = -419;
            /// Attempt to identify the USB reader after reset sequence failed.
            public const int REENUMERATE_TARGET = -4120;
            /// Firmware file not found.
            public const int FILE_NOT_FOUND = -421;
            /// Firmware file is incomplete.
            public const int FILE_INCOMPLETE = -422;
            /// No partition number.
            public const int PARTITION_NO_MISSING = -423;
            /// Double partition.
            public const int DOUBLE_PARTITION = -424;
            /// Multiple banks are not supported by this firmware file and reader.
            public const int MULTIPLE_BANKS_UNSUPPORTED = -425;
            /// It is not allowed to switch between the flash versions of the LRU3000 (Intel, Atmel, SST).
            public const int LRU3000_CHANGE_VERSION = -426;
        }

        /// <summary>
        /// Added error codes for XML-Settings-file processing.
        /// </summary>
        public struct XmlFile
        {
            /// Filename is unknown.
            public const int XML_NO_XML_FILE = -200;
            /// The XML-file has no root tag 'lornebex'.
            public const int XML_NO_LORNEBEX_TAG = -201;
            /// Driver failed to detect XML file tag.
            public const int XML_NO_CHILD_TAG = -202;
            /// Tag or attribute is not found in the XMl-file.
            public const int XML_TAG_NOT_FOUND = -203;
            /// The document is not well formed to the XML-standards.
            public const int XML_DOC_NOT_WELL_FORMED = -204;
            /// Driver do not detect any XML file tags.
            public const int XML_NO_TAG_VALUE = -205;
            /// The tag has no attribute.
            public const int XML_NO_TAG_ATTRIBUTE = -206;
            /// No version in the version tag detected.
            public const int XML_DOC_FILE_VERSION = -207;
            /// No family in the family tag detected.
            public const int XML_DOC_FILE_FAMILY = -208;
            /// Setting cannot be saved as an XML-file or filename is unknown.
            public const int XML_DOC_FILE_TYPE = -209;
            /// Controller type in XMl-file is incorrect.
            public const int XML_WRONG_CONTROLLER_TYPE = -210;
            /// Some individual interface functions cannot be called directly, i.e. by mistake called BRM_WriteConfig().  Only specialised functions can do it.
            public const int XML_WRONG_MEM_BANK_TYPE = -211;
        }
    }
}

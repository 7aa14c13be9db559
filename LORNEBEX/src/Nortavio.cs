using System.Linq;
using LORNEBEX;

namespace LORNEBEX
{
    /// <summary>
    /// Defines global constants and error codes.
    /// </summary>
    public struct Nortavio
    {
        /// <summary>Library version.</summary>
        public const string VERSION = "05.06.00";

        /// <summary>Required version of the LORNEBEX.dll <see cref="LORNEBEX.Scanner4Windows.Win32Native"></see></summary>
        public const string REQ_OBIDDLL_VERSION = "05.06.00";


        /// <summary>Return value if success and something has been modified</summary>
        public const int MODIFIED = 1;

        /// <summary>Return value if success</summary>
        public const int OK = 0;


        /// <summary>Error when block size is not divisible by 8.</summary>
        public const int ERROR_BLOCK_SIZE = -101;

        /// <summary>Error when integer access is out of bit boundary.</summary>
        public const int ERROR_BIT_BOUNDARY = -102;

        /// <summary>Error when byte access is out of byte boundary.</summary>
        public const int ERROR_BYTE_BOUNDARY = -103;

        /// <summary>Error when array access is out of boundary.</summary>
        public const int ERROR_ARRAY_BOUNDARY = -104;

        /// <summary>Error when internal buffer is to small.</summary>
        public const int ERROR_BUFFER_LENGTH = -105;

        /// <summary>Error when function has got an invalid parameter.</summary>
        public const int ERROR_PARAMETER = -106;

        /// <summary>Error when string length is to long.</summary>
        public const int ERROR_STRING_LENGTH = -107;

        /// <summary>Error when string length is odd.</summary>
        public const int ERROR_ODD_STRING_LENGTH = -108;

        /// <summary>Error when function cannot complete until new data was attained by calling a transceive function.</summary>
        public const int ERROR_NO_DATA = -109;


        /// <summary>
        /// No LORNEBEX reader defined. Please call GetReaderInfo() or SetReaderInfo() before.
        /// </summary>
        /// <seealso cref="IscDeviceIo.Instance.GetReaderInfo()"/>
        /// <seealso cref="IscDeviceIo.Instance.SetReaderInfo()"/>
        public const int ERROR_NO_READER = -110;

        /// <summary>
        /// No communication port defined. Please set Port in ReaderInfo struct by calling SetReaderInfo(). 
        /// If you use an HID reader type use SetDeviceDetectionModel() to support automatically COM port detection.
        /// </summary>
        /// <seealso cref="IscDeviceIo.Instance.SetDeviceDetectionModel()"/>
        /// <seealso cref="IscDeviceIo.Instance.SetReaderInfo()"/>
        public const int ERROR_NO_PORT = -111;

        /// <summary>Error when a procotcol error occured and the target returned an unknown control byte.</summary>
        public const int ERROR_UNKNOWN_CONTROL_BYTE = -112;

        /// <summary>Error when using an unknown memory bank.</summary>
        public const int ERROR_UNKNOWN_MEM_ID = -113;

        /// <summary>Error when using an unknown polling mode.</summary>
        public const int ERROR_UNKNOWN_POLL_MODE = -114;

        /// <summary>Error when data table contains no datas.</summary>
        public const int ERROR_NO_TABLE_DATA = -115;

        /// <summary>Error when procotocol error occured and the target returned an unknown error code.</summary>
        public const int ERROR_UNKNOWN_ERROR_CODE = -116;


        /// <summary>Error when target does not support the given command.</summary>
        public const int ERROR_UNKNOWN_COMMAND = -117;

        /// <summary>Error when function is unsupported with this reader or driver type.</summary>
        public const int ERROR_UNSUPPORTED = -118;

        /// <summary>Error when no more memory on the target.</summary>
        public const int ERROR_NO_MORE_MEM = -119;

        /// <summary>Error when no target was found.</summary>
        public const int ERROR_NO_READER_FOUND = -120;

        /// <summary>Error when a reference is the NULL pointer.</summary>
        public const int ERROR_NULL_POINTER = -121;

        /// <summary>Error when an unknown LORNEBEX ISC device type was given.</summary>
        public const int ERROR_UNKNOWN_READER_TYPE = -122;

        /// <summary>Error when given LORNEBEX ISC device type is unsupported.</summary>
        public const int ERROR_UNSUPPORTED_READER_TYPE = -123;

        /// <summary>Error when an unknown import/export table ID was given.</summary>
        public const int ERROR_UNKNOWN_TABLE_ID = -124;

        /// <summary>Error when unknown language was given.</summary>
        public const int ERROR_UNKNOWN_LANGUAGE = -125;

        /// <summary>Error when table size is null.</summary>
        public const int ERROR_NO_TABLE_SIZE = -126;

        /// <summary>Error when function cannot finish because send buffer is to small.</summary>
        public const int ERROR_SENDBUFFER_OVERFLOW = -127;

        /// <summary>Error when verification fails.</summary>
        public const int ERROR_VERIFY = -128;

        /// <summary>Error when a file cannot be opened in read mode.</summary>
        public const int ERROR_OPEN_FILE = -129;

        /// <summary>Error when a file cannot be opened in write/append mode.</summary>
        public const int ERROR_SAVE_FILE = -130;

        /// <summary>Error when an unknown transponder type was given.</summary>
        public const int ERROR_UNKNOWN_TRANSPONDER_TYPE = -131;

        /// <summary>Error when a file read error occured.</summary>
        public const int ERROR_READ_FILE = -132;

        /// <summary>Error when a file write error occured.</summary>
        public const int ERROR_WRITE_FILE = -133;

        /// <summary>Error when an unknown GID type was given.</summary>
        public const int ERROR_UNKNOWN_EPC_TYPE = -134;

        /// <summary>Error when communication driver has not implemented given interface command.</summary>
        public const int ERROR_UNSUPPORTED_PORT_DRIVER = -135;

        /// <summary>Error when an unknown address mode was given.</summary>
        public const int ERROR_UNKNOWN_ADDRESS_MODE = -136;

        /// <summary>Error when reader is already connected.</summary>
        public const int ERROR_ALREADY_CONNECTED = -137;

        /// <summary>Error when reader has not connected to our software.</summary>
        public const int ERROR_NOT_CONNECTED = -138;

        /// <summary>Error when no module handle defined.</summary>
        public const int ERROR_NO_MODULE_HANDLE = -139;

        /// <summary>Error when empty module list.</summary>
        public const int ERROR_EMPTY_MODULE_LIST = -140;

        /// <summary>Error when no module was found.</summary>
        public const int ERROR_MODULE_NOT_FOUND = -141;

        /// <summary>Error when 2 object are not equal and should be the same.</summary>
        public const int ERROR_DIFFERENT_OBJECTS = -142;

        /// <summary>Error when an EPC expected.</summary>
        public const int ERROR_NOT_AN_EPC = -143;

        /// <summary>Error when you trying to connect to an "older" driver.</summary>
        public const int ERROR_OLD_LIB_VERSION = -144;

        /// <summary>Error when you trying to connect to a reader with an unexpected driver.</summary>
        public const int ERROR_WRONG_READER_TYPE = -145;

        /// <summary>Error when checksum of received message was wrong.</summary>
        public const int ERROR_CRC = -146;

        /// <summary>Error when configuration block was not previously read by calling GetConfigBlock().</summary>
        public const int ERROR_CFG_BLOCK_PREVIOUSLY_NOT_READ = -147;

        /// <summary>Error when controller is not supported by driver.</summary>
        public const int ERROR_UNSUPPORTED_CONTROLLER_TYPE = -148;

        /// <summary>Error when given library version is not equal to required version of header files.</summary>
        public const int ERROR_VERSION_CONFLICT = -149;

        /// <summary>Error when an unsupported LORNEBEX ISC namespace was used for target.</summary>
        public const int ERROR_UNSUPPORTED_NAMESPACE = -150;

        /// <summary>Error when communication task is still runnning.</summary>
        public const int ERROR_TASK_STILL_RUNNING = -151;

        /// <summary>Error when tag handler did not call TagHandler.Identify()</summary>
        public const int ERROR_TAG_HANDLER_NOT_IDENTIFIED = -152;

        /// <summary>Error EPC length is unvalid.</summary>
        public const int ERROR_UNVALID_IDD_LENGTH = -153;

        /// <summary>Error IDD format is unvalid.</summary>
        public const int ERROR_UNVALID_IDD_FORMAT = -154;

        /// <summary>Error handler type is unknown.</summary>
        public const int ERROR_UNKNOWN_TAG_HANDLER_TYPE = -155;

        /// <summary>Error when transponder is not supported by function.</summary>
        public const int ERROR_UNSUPPORTED_TRANSPONDER_TYPE        = -156;

        /// <summary>Error when connected with other module.</summary>
        public const int ERROR_CONNECTED_WITH_OTHER_MODULE         = -157;

        /// <summary>Error when reading TID from hex inventory and UID does not include TID.</summary>
        public const int ERROR_INVENTORY_NO_TID_IN_UID             = -158;

        /// <summary>Error when no tag handler is found in module.</summary>
        public const int ERROR_TAG_HANDLER_NOT_FOUND               = -159;

        /// <summary> Error length of input data fails.</summary>
        public const int ERROR_DATA_LENGTH                         = -160;


        /// <summary>Error when the LORNEBEX system XML description file could not be found.</summary>
        public const int XML_ERROR_NO_XML_FILE         = -200;

        /// <summary>Error when the LORNEBEX XML file does not contain the root element 'LORNEBEX'.</summary>
        public const int XML_ERROR_NO_LORNEBEX_TAG         = -201;

        /// <summary>Error when an XML tag has not got the requested child element.</summary>
        public const int XML_ERROR_NO_CHILD_TAG        = -202;

        /// <summary>Error when an XML tag could not be found or does not relate to a type.</summary>
        public const int XML_ERROR_TAG_NOT_FOUND       = -203;

        /// <summary>Error when the LORNEBEX XML file is not well formed.</summary>
        public const int XML_ERROR_DOC_NOT_WELL_FORMED = -204;

        /// <summary>Error when an XML tag does not contain a value.</summary>
        public const int XML_ERROR_NO_TAG_VALUE        = -205;

        /// <summary>Error when an XML tag does not contain an expected attribute.</summary>
        public const int XML_ERROR_NO_TAG_ATTRIBUTE    = -206;

        /// <summary>Error when the XML file version does not match with the required version of the LORNEBEX XML description file.</summary>
        public const int XML_ERROR_DOC_FILE_VERSION    = -207;

        /// <summary>Error when the XML file is not for the given family.</summary>
        public const int XML_ERROR_DOC_FILE_FAMILY     = -208;

        /// <summary>Error when the XML file is not for the requested file type.</summary>
        public const int XML_ERROR_DOC_FILE_TYPE       = -209;

        /// <summary>Error when there is not defined the given LORNEBEX ISC device type in the XML file.</summary>
        public const int XML_ERROR_WRONG_CONTROLLER_TYPE = -210;

        /// <summary>Error when there is not defined the given LORNEBEX ISC device type in the XML file.</summary>
        public const int XML_ERROR_WRONG_MEM_BANK_TYPE = -211;


        /// <summary>German language.</summary>
        public const int LANG_GERMAN  = 7;

        /// <summary>English language.</summary>
        public const int LANG_ENGLISH = 9;


        /// <summary>LORNEBEX iscfamily.</summary>
        public const int ISC_FAMILY = 0x03;

        /// <summary>LORNEBEX iscfamily string</summary>
        public const string STR_ISC_FAMILY = "ISC";

        /// <summary>USB frame without device address.</summary>
        public const int PRT_FRAME_STANDARD = 0x01;

        /// <summary>Frame with device address.</summary>
        public const int PRT_FRAME_ADVANCED = 0x02;

        /// <summary>Write back memory.</summary>
        public const int RFC_EEDATA_MEM = 3;

        /// <summary>Write back memory.</summary>
        public const int RFC_RAMDATA_MEM = 4;

        /// <summary>Write back memory.</summary>
        public const int ACC_EEDATA_MEM = 5;

        /// <summary>Write back memory.</summary>
        public const int ACC_RAMDATA_MEM = 6;

        /// <summary>Internal temporary memory.</summary>
        public const int TMPDATA_MEM = 10;
    }

}

// Stand-in for the driver module's constant holders (error codes, table and data identifiers).
namespace LORNEBEX
{
	public struct NORTAVIO_Error_MC
	{
		public const int NORTAVIO_OK = 0;
		public const int NORTAVIO_ERROR_INVALID_BLOCK_SIZE = -101;
		public const int NORTAVIO_ERROR_VALUE_OUT_OF_RANGE = -104;
		public const int NORTAVIO_ERROR_PARAM1_EXPECTED = -106;
		/// <summary>No table data, also the answer of FindTableIndex when nothing matches.</summary>
		public const int NORTAVIO_ERROR_INVALID_TABLE = -115;
		public const int NORTAVIO_ERROR_LORNEBEX_OPERATION_UNSUPPORTED = -118;
		public const int NORTAVIO_ERROR_NULL_POINTER = -121;
		public const int NORTAVIO_ERROR_UNSUPPORTED_TABLEID = -124;
		/// <summary>Verification of the received against the sent data blocks failed.</summary>
		public const int NORTAVIO_ERROR_ISC_NEGATIV_RETURN = -128;
	}

	public struct NORTAVIO_Return_Code_MC
	{
		public const int NORTAVIO_OK = 0;
	}

	public struct NORTAVIO_TableID_MC
	{
		public const int NORTAVIO_ISC_TAB_BRM_ID = 1;
		public const int NORTAVIO_ISC_TAB_ISO_ID = 2;
	}

	public struct NORTAVIO_IscData_MC
	{
		public const long NORTAVIO_ISO_DATA_TRTYPE = 0x08000001;
		public const long NORTAVIO_ISO_DATA_UID = 0x08000002;
		public const long NORTAVIO_ISO_DATA_EPC_TYPE = 0x0800000A;
		public const long NORTAVIO_ISO_DATA_AFI = 0x0800000B;
		public const long NORTAVIO_ISO_DATA_DSFID = 0x0800000C;
		public const long NORTAVIO_ISO_DATA_MEM_SIZE = 0x0800000D;
		public const long NORTAVIO_ISO_DATA_IC_REF = 0x0800000E;
		public const long NORTAVIO_ISO_DATA_TRINFO = 0x0800000F;
		public const long NORTAVIO_ISO_DATA_OPTINFO = 0x08000010;
		public const long NORTAVIO_ISO_DATA_FSCI = 0x08000011;
		public const long NORTAVIO_ISO_DATA_FWI = 0x08000012;
		public const long NORTAVIO_ISO_DATA_DSI = 0x08000013;
		public const long NORTAVIO_ISO_DATA_DRI = 0x08000014;
		public const long NORTAVIO_ISO_DATA_NAD = 0x08000015;
		public const long NORTAVIO_ISO_DATA_CID = 0x08000016;
		public const long NORTAVIO_ISO_DATA_PROTOINFO = 0x08000017;
		public const long NORTAVIO_ISO_DATA_RxDB = 0x04000001;
		public const long NORTAVIO_ISO_DATA_TxDB = 0x04000002;
		public const long NORTAVIO_ISO_DATA_SEC_STATUS = 0x04000003;
		public const long NORTAVIO_ISO_DATA_BLOCK_SIZE = 0x04000004;
		public const long NORTAVIO_ISO_DATA_RxDB_EPC_BANK = 0x04001001;
		public const long NORTAVIO_ISO_DATA_TxDB_EPC_BANK = 0x04001002;
		public const long NORTAVIO_ISO_DATA_RxDB_TID_BANK = 0x04001003;
		public const long NORTAVIO_ISO_DATA_TxDB_TID_BANK = 0x04001004;
		public const long NORTAVIO_ISO_DATA_RxDB_RES_BANK = 0x04001005;
		public const long NORTAVIO_ISO_DATA_TxDB_RES_BANK = 0x04001006;
		public const long NORTAVIO_ISO_DATA_RxCB = 0x02000001;
		public const long NORTAVIO_ISO_DATA_TxCB = 0x02000002;
		public const long NORTAVIO_ISO_DATA_IS_BLOCK_SIZE_SET = 0x80000001;
		public const long NORTAVIO_ISO_DATA_IS_SELECTED = 0x80000002;
		public const long NORTAVIO_ISO_DATA_IS_SNR = 0x80000003;
		public const long NORTAVIO_ISO_DATA_IS_EPC = 0x80000004;
		public const long NORTAVIO_ISO_DATA_IS_AFI = 0x80000005;
		public const long NORTAVIO_ISO_DATA_IS_SYSINFO = 0x80000008;
		public const long NORTAVIO_ISO_DATA_IS_ISO14443_4_INFO = 0x8000000D;
	}
}

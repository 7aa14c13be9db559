// Stand-in for the driver module's access-control reader object and its event record.
using System.Collections.Generic;

namespace LORNEBEX.myAXXESS
{
	public class NortavioIscMyAxxessEvent_MC
	{
		public byte ucEventID;
		public uint uiError;
		public byte ucAction;
		public string sIDD;
		public byte ucInput;
		public string sSourceIP;
		public byte ucYear, ucMonth, ucDay, ucHour, ucMinute, ucSecond;
	}

	public class NortavioIscMyAxxessReader_MC
	{
		private const int PENDING = LORNEBEX.DriverError.UNSUPPORTED;
		private readonly uint iddLength;
		private readonly uint iddFormat;

		public NortavioIscMyAxxessReader_MC(int readerHandle, uint IDDLength, uint IDDFormat)
		{
			iddLength = IDDLength;
			iddFormat = IDDFormat;
		}

		public byte GetIDDLength() { return (byte)iddLength; }
		public byte GetIDDFormat() { return (byte)iddFormat; }
		public int SetDateFormat(byte ucDateType) { return PENDING; }
		public byte GetDateFormatA() { return 0; }
		public int ReadTable(uint uiTableID) { return PENDING; }
		public int WriteTables() { return PENDING; }
		public int ClearTable(uint uiTableID) { return PENDING; }
		public int SerializeTableIn(string szFilename, uint uiFileType) { return PENDING; }
		public int SerializeTableOut(uint uiTableID, string szFilename, uint uiFileType) { return PENDING; }
		public int AddTableItem(uint uiTableID, string sItem) { return PENDING; }
		public int GetTableItem(uint uiTableID, uint uiIndex, ref string sItem) { return PENDING; }
		public int RemoveTableItem(uint uiTableID, uint uiIndex) { return PENDING; }
		public int ModifyTableItem(uint uiTableID, uint uiIndex, string sItem) { return PENDING; }
		public int StartEventHandler(uint ipPort, NortavioNewMaxAccessEventDelegate newAccessEventDelegate, NortavioNewMaxKeepAliveEventDelegate newKeepAliveEventDelegate) { return PENDING; }
		public int StopEventHandler() { return PENDING; }
	}
}

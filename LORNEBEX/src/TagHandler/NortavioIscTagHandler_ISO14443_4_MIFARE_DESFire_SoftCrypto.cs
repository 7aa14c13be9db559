/*
 * Exposes DESFire card commands as a thin public facade: each method forwards its arguments
 * unchanged to the parent handler's impl_C1 member and returns that member's int status. The
 * wrapper keeps no state of its own beyond the parent reference. It looks up impl_C1 through the
 * parent on every call rather than holding its own copy of it. Operations do not return error
 * details. GetErrorSource and GetErrorCode read impl_C1's error fields as they stand at the moment
 * they are called, so read them right after the operation you want to inspect.
 */
namespace LORNEBEX.TagHandler
{
	public class NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_SoftCrypto
	{
		/// <summary>
		/// Owning handler, set once by the constructor and dereferenced on every call to reach
		/// impl_C1, so it must not be null.
		/// </summary>
		NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire parent;

		/// <summary>
		/// Stores the parent without checking it; nothing is forwarded until a method is called.
		/// </summary>
		internal NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_SoftCrypto(NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Read together with GetErrorCode after a failing call so both values come from the same
		/// operation; neither getter resets the stored values.
		/// </summary>
		public byte GetErrorSource() { return this.parent.impl_C1.m_ucErrorSource; }

		public uint GetErrorCode() { return this.parent.impl_C1.m_uiErrorCode; }

		/// <summary>
		/// Key-related calls take the application ID, reader key index and card key number
		/// together; all three are forwarded as given, with no range check here.
		/// </summary>
		public int Authenticate(uint uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo)
		{
			return this.parent.impl_C1.Authenticate(uiApplicationID, ucReaderKeyIndex, ucDESFireKeyNo);
		}

		public int ChangeKeySettings(uint uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo, byte ucNewKeySettings)
		{
			return this.parent.impl_C1.ChangeKeySettings(uiApplicationID, ucReaderKeyIndex, ucDESFireKeyNo, ucNewKeySettings);
		}

		/// <summary>
		/// Takes no application ID or key arguments, so any application context it relies on is not
		/// supplied by this call.
		/// </summary>
		public int GetKeySettings(out byte[] pucResponseData)
		{
			return this.parent.impl_C1.GetKeySettings(out pucResponseData);
		}

		/// <summary>
		/// Old and new keys are passed on as strings exactly as given; any parsing or validation
		/// happens inside impl_C1, not here.
		/// </summary>
		public int ChangeKey(uint uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo, byte ucKeyNoToBeChanged, byte ucAESNewKeyVersion, string sOldKey, string sNewKey)
		{
			return this.parent.impl_C1.ChangeKey(uiApplicationID, ucReaderKeyIndex, ucDESFireKeyNo, ucKeyNoToBeChanged, ucAESNewKeyVersion, sOldKey, sNewKey);
		}

		/// <summary>
		/// Only the card key number is passed; as with GetKeySettings, no application is named in
		/// this call.
		/// </summary>
		public int GetKeyVersion(byte ucDESFireKeyNo, out byte[] pucResponseData)
		{
			return this.parent.impl_C1.GetKeyVersion(ucDESFireKeyNo, out pucResponseData);
		}

		/// <summary>
		/// The out buffers here and in the calls below are whatever impl_C1 assigns; this wrapper
		/// neither allocates nor inspects them.
		/// </summary>
		public int CreateApplication(uint uiApplicationID, byte ucKeySetting1, byte ucKeySetting2, uint uiISOFileID, string sDFName, out byte[] pucResponseData)
		{
			return this.parent.impl_C1.CreateApplication(uiApplicationID, ucKeySetting1, ucKeySetting2, uiISOFileID, sDFName, out pucResponseData);
		}

		/// <summary>
		/// The application ID is forwarded as a uint without range checks; the same holds for
		/// SelectApplication.
		/// </summary>
		public int DeleteApplication(uint uiApplicationID, out byte[] pucResponseData)
		{
			return this.parent.impl_C1.DeleteApplication(uiApplicationID, out pucResponseData);
		}

		public int GetApplicationIDs(out byte[] pucResponseData)
		{
			return this.parent.impl_C1.GetApplicationIDs(out pucResponseData);
		}

		public int FreeMemory(out byte[] pucResponseData)
		{
			return this.parent.impl_C1.FreeMemory(out pucResponseData);
		}

		public int GetDFNames(out byte[] pucResponseData)
		{
			return this.parent.impl_C1.GetDFNames(out pucResponseData);
		}

		public int SelectApplication(uint uiApplicationID, out byte[] pucResponseData)
		{
			return this.parent.impl_C1.SelectApplication(uiApplicationID, out pucResponseData);
		}

		/// <summary>
		/// Forwarded directly like every other method, with no confirmation or guard step in this
		/// wrapper.
		/// </summary>
		public int FormatPICC(out byte[] pucResponseData)
		{
			return this.parent.impl_C1.FormatPICC(out pucResponseData);
		}

		public int GetVersion(out byte[] pucResponseData)
		{
			return this.parent.impl_C1.GetVersion(out pucResponseData);
		}

		public int GetCardUID(out byte[] pucResponseData)
		{
			return this.parent.impl_C1.GetCardUID(out pucResponseData);
		}

		/// <summary>
		/// pucRequestData is passed through without a null or length check.
		/// </summary>
		public int SetConfiguration(byte[] pucRequestData, out byte[] pucResponseData)
		{
			return this.parent.impl_C1.SetConfiguration(pucRequestData, out pucResponseData);
		}

		/// <summary>
		/// The four access-right bytes are separate parameters forwarded in declaration order;
		/// swapping two arguments still compiles but changes the rights sent.
		/// </summary>
		public int ChangeFileSettings(uint uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo, byte ucFileNo, byte ucNewFileCommSettings, byte ucNewFileReadWriteAccessRights, byte ucNewFileChangeAccessRights, byte ucNewFileReadAccessRights, byte ucNewFileWriteAccessRights)
		{
			return this.parent.impl_C1.ChangeFileSettings(uiApplicationID, ucReaderKeyIndex, ucDESFireKeyNo, ucFileNo, ucNewFileCommSettings, ucNewFileReadWriteAccessRights, ucNewFileChangeAccessRights, ucNewFileReadAccessRights, ucNewFileWriteAccessRights);
		}

		public int GetFileIDs(out byte[] pucResponseData)
		{
			return this.parent.impl_C1.GetFileIDs(out pucResponseData);
		}

		public int GetFileSettings(byte ucFileNo, out byte[] pucResponseData)
		{
			return this.parent.impl_C1.GetFileSettings(ucFileNo, out pucResponseData);
		}

		/// <summary>
		/// Standard and backup data file creation share one parameter layout; bWithISOFileID
		/// travels alongside uiISOFileID, so whether the ISO ID is used is decided inside impl_C1.
		/// </summary>
		public int CreateStdDataFile(byte ucFileNo, bool bWithISOFileID, uint uiISOFileID, byte ucFileCommSettings, byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights, byte ucFileReadAccessRights, byte ucFileWriteAccessRights, uint uiFileSize, out byte[] pucResponseData)
		{
			return this.parent.impl_C1.CreateStdDataFile(ucFileNo, bWithISOFileID, uiISOFileID, ucFileCommSettings, ucFileReadWriteAccessRights, ucFileChangeAccessRights, ucFileReadAccessRights, ucFileWriteAccessRights, uiFileSize, out pucResponseData);
		}

		public int CreateBackupDataFile(byte ucFileNo, bool bWithISOFileID, uint uiISOFileID, byte ucFileCommSettings, byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights, byte ucFileReadAccessRights, byte ucFileWriteAccessRights, uint uiFileSize, out byte[] pucResponseData)
		{
			return this.parent.impl_C1.CreateBackupDataFile(ucFileNo, bWithISOFileID, uiISOFileID, ucFileCommSettings, ucFileReadWriteAccessRights, ucFileChangeAccessRights, ucFileReadAccessRights, ucFileWriteAccessRights, uiFileSize, out pucResponseData);
		}

		/// <summary>
		/// Value files take lower and upper limits, an initial value and the limited-credit byte
		/// instead of a size; all are forwarded unchanged.
		/// </summary>
		public int CreateValueFile(byte ucFileNo, byte ucFileCommSettings, byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights, byte ucFileReadAccessRights, byte ucFileWriteAccessRights, uint uiLowerLimit, uint uiUpperLimit, uint uiValue, byte ucLimitedCreditEnabled, out byte[] pucResponseData)
		{
			return this.parent.impl_C1.CreateValueFile(ucFileNo, ucFileCommSettings, ucFileReadWriteAccessRights, ucFileChangeAccessRights, ucFileReadAccessRights, ucFileWriteAccessRights, uiLowerLimit, uiUpperLimit, uiValue, ucLimitedCreditEnabled, out pucResponseData);
		}

		/// <summary>
		/// Linear and cyclic record file creation differ only in the impl_C1 method reached; both
		/// pass record size and maximum record count.
		/// </summary>
		public int CreateLinearRecordFile(byte ucFileNo, bool bWithISOFileID, uint uiISOFileID, byte ucFileCommSettings, byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights, byte ucFileReadAccessRights, byte ucFileWriteAccessRights, uint uiRecordSize, uint uiMaxNoOfRecords, out byte[] pucResponseData)
		{
			return this.parent.impl_C1.CreateLinearRecordFile(ucFileNo, bWithISOFileID, uiISOFileID, ucFileCommSettings, ucFileReadWriteAccessRights, ucFileChangeAccessRights, ucFileReadAccessRights, ucFileWriteAccessRights, uiRecordSize, uiMaxNoOfRecords, out pucResponseData);
		}

		public int CreateCyclicRecordFile(byte ucFileNo, bool bWithISOFileID, uint uiISOFileID, byte ucFileCommSettings, byte ucFileReadWriteAccessRights, byte ucFileChangeAccessRights, byte ucFileReadAccessRights, byte ucFileWriteAccessRights, uint uiRecordSize, uint uiMaxNoOfRecords, out byte[] pucResponseData)
		{
			return this.parent.impl_C1.CreateCyclicRecordFile(ucFileNo, bWithISOFileID, uiISOFileID, ucFileCommSettings, ucFileReadWriteAccessRights, ucFileChangeAccessRights, ucFileReadAccessRights, ucFileWriteAccessRights, uiRecordSize, uiMaxNoOfRecords, out pucResponseData);
		}

		public int DeleteFile(byte ucFileNo, out byte[] pucResponseData)
		{
			return this.parent.impl_C1.DeleteFile(ucFileNo, out pucResponseData);
		}

		public int GetISOFileIDs(out byte[] pucResponseData)
		{
			return this.parent.impl_C1.GetISOFileIDs(out pucResponseData);
		}

		/// <summary>
		/// Each read carries its own application, reader key index, card key number and
		/// communication setting; uiFileOffset and uiFileLen are not checked against anything here.
		/// </summary>
		public int ReadStandardData(uint uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo, byte ucFileNo, byte ucFileCommSettings, uint uiFileOffset, uint uiFileLen, out byte[] pucFileData)
		{
			return this.parent.impl_C1.ReadStandardData(uiApplicationID, ucReaderKeyIndex, ucDESFireKeyNo, ucFileNo, ucFileCommSettings, uiFileOffset, uiFileLen, out pucFileData);
		}

		/// <summary>
		/// uiFileLen and pucFileData are forwarded separately; the wrapper does not compare the
		/// length with the array size.
		/// </summary>
		public int WriteStandardData(uint uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo, byte ucFileNo, byte ucFileCommSettings, uint uiFileOffset, uint uiFileLen, byte[] pucFileData)
		{
			return this.parent.impl_C1.WriteStandardData(uiApplicationID, ucReaderKeyIndex, ucDESFireKeyNo, ucFileNo, ucFileCommSettings, uiFileOffset, uiFileLen, pucFileData);
		}

		/// <summary>
		/// The value comes back through the out parameter, separate from the int status return.
		/// </summary>
		public int GetValue(uint uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo, byte ucFileNo, byte ucFileCommSettings, out uint uiValue)
		{
			return this.parent.impl_C1.GetValue(uiApplicationID, ucReaderKeyIndex, ucDESFireKeyNo, ucFileNo, ucFileCommSettings, out uiValue);
		}

		/// <summary>
		/// Credit, Debit and LimitedCredit share one signature and differ only in the impl_C1
		/// method they reach.
		/// </summary>
		public int Credit(uint uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo, byte ucFileNo, byte ucFileCommSettings, uint uiCreditValue)
		{
			return this.parent.impl_C1.Credit(uiApplicationID, ucReaderKeyIndex, ucDESFireKeyNo, ucFileNo, ucFileCommSettings, uiCreditValue);
		}

		public int Debit(uint uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo, byte ucFileNo, byte ucFileCommSettings, uint uiDebitValue)
		{
			return this.parent.impl_C1.Debit(uiApplicationID, ucReaderKeyIndex, ucDESFireKeyNo, ucFileNo, ucFileCommSettings, uiDebitValue);
		}

		public int LimitedCredit(uint uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo, byte ucFileNo, byte ucFileCommSettings, uint uiCreditValue)
		{
			return this.parent.impl_C1.LimitedCredit(uiApplicationID, ucReaderKeyIndex, ucDESFireKeyNo, ucFileNo, ucFileCommSettings, uiCreditValue);
		}

		/// <summary>
		/// uiRecordLen and pucRecordData are forwarded separately, as in WriteStandardData, without
		/// comparing them.
		/// </summary>
		public int WriteRecord(uint uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo, byte ucFileNo, byte ucFileCommSettings, uint uiFileOffset, uint uiRecordLen, byte[] pucRecordData)
		{
			return this.parent.impl_C1.WriteRecord(uiApplicationID, ucReaderKeyIndex, ucDESFireKeyNo, ucFileNo, ucFileCommSettings, uiFileOffset, uiRecordLen, pucRecordData);
		}

		/// <summary>
		/// The caller supplies uiRecordSize along with the offset and count, so the record size is
		/// not looked up by this wrapper.
		/// </summary>
		public int ReadRecords(uint uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo, byte ucFileNo, byte ucFileCommSettings, uint uiRecordOffset, uint uiNoOfRecords, uint uiRecordSize, out byte[] pucRecordData)
		{
			return this.parent.impl_C1.ReadRecords(uiApplicationID, ucReaderKeyIndex, ucDESFireKeyNo, ucFileNo, ucFileCommSettings, uiRecordOffset, uiNoOfRecords, uiRecordSize, out pucRecordData);
		}

		public int ClearRecordFile(uint uiApplicationID, byte ucReaderKeyIndex, byte ucDESFireKeyNo, byte ucFileNo, byte ucFileCommSettings)
		{
			return this.parent.impl_C1.ClearRecordFile(uiApplicationID, ucReaderKeyIndex, ucDESFireKeyNo, ucFileNo, ucFileCommSettings);
		}

		/// <summary>
		/// CommitTransaction and AbortTransaction take no application or key arguments; nothing
		/// from earlier calls is passed to them here.
		/// </summary>
		public int CommitTransaction(out byte[] pucResponseData)
		{
			return this.parent.impl_C1.CommitTransaction(out pucResponseData);
		}

		public int AbortTransaction(out byte[] pucResponseData)
		{
			return this.parent.impl_C1.AbortTransaction(out pucResponseData);
		}
	}
};

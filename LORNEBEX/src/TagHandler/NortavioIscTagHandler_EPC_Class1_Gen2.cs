using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace LORNEBEX.TagHandler
{
	/// <summary>
	/// Represents the tag handler for EPC Class-1 Generation-2 tags.
	/// </summary>
	public class NortavioIscTagHandler_EPC_Class1_Gen2 : NortavioIscTagHandler
	{
		#region constants
		public const uint BANK_RESERVED = 0x00;
		public const uint BANK_EPC = 0x01;
		public const uint BANK_TID = 0x02;
		public const uint BANK_USER = 0x03;

		public const byte UNCHANGED = 0x00;

		public const byte UNLOCK = 0x20;
		public const byte UNLOCK_PERMANENTLY = 0x31;
		public const byte LOCK = 0x22;
		public const byte LOCK_PERMANENTLY = 0x33;
		#endregion

		#region DLL import declarations
		[DllImport("feisc", CharSet = CharSet.Ansi)]
		private static extern int FEISC_0xB3_EPCCmd(int readerHnd, byte busAdr, byte[] reqData, int reqLen, byte[] rspData, int[] rspLen, int dataFormat);
		#endregion DLL import declarations

		#region public methods

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// 
		/// <param name="iscReader">This object represents the ISC reader object that is attached to the tag handler object.</param> 
		public NortavioIscTagHandler_EPC_Class1_Gen2(NortavioIscReader iscReader, NortavioIsoTableItem tabItem) :
			base(iscReader, LORNEBEX.NortavioIscCore.TAGHANDLERTYPE_EPC_CLASS1_GEN2, tabItem)
		{
			tagName = "EPC_Class1_Gen2";
		}

		#endregion

		/// <summary>
		/// Class constructor for sub class.
		/// </summary>
		///
		/// <param name="iscReader">This object represents the ISC reader object that is attached to the tag handler object.</param> 
		///
		/// <remarks><para>This constructor can be used by classes that derive from this class.</para></remarks>
		/// 
		internal NortavioIscTagHandler_EPC_Class1_Gen2(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem) :
			base(iscReader, tagHandlerType, tabItem)
		{
			tagName = "EPC_Class1_Gen2";
		}

		/// <summary>
		/// This method check if the tag UID contains EPC and TID.
		/// </summary>
		/// 
		/// <returns>Returns <b>TRUE</b> if the tag UID contains EPC and TID, otherwise <b>FALSE</b>.</returns>
		/// 
		/// <remarks><para>This method check if the tag UID contains EPC and TID</para></remarks>
		/// 
		public bool IsUidWithTid()
		{
			// This is true only when the inventory reported the UID as EPC followed by TID.
			if (tabItem.IDDT == NortavioIscCore.IDDT_EPCandTID)
				return true;

			return false;
		}

		/// <summary>
		/// This method check if the extended protocol control is activated.
		/// </summary>
		/// 
		/// <returns>Returns <b>TRUE</b> if the extended protocol control is activated, otherwise <b>FALSE</b>.</returns>
		/// 
		/// <remarks><para>This method check if the extended protocol control is activated.</para></remarks>
		/// 
		public bool IsExtendedPC_W1()
		{
			// Bit 1 of the first PC byte is read as the flag that an extended PC word follows.
			if ((tabItem.class1Gen2PC[0] & 0x02) > 0)
				return true;

			return false;
		}

		/// <summary>
		/// This method gets the protocol control of the tag if exists, otherwise it will return 0.
		/// </summary>
		/// 
		/// <returns>This method returns the protocol control of the tag if exists, otherwise it will return 0.</returns>
		///
		/// <remarks><para>This method gets the protocol control of the tag if exists, otherwise it will return 0.</para></remarks>
		/// 
		public uint GetProtocolControl()
		{
			// The two PC bytes are combined with the first byte as the high byte. Example: bytes
			// 0x30 and 0x00 give 0x3000.
			return (uint)((tabItem.class1Gen2PC[0] << 8) + tabItem.class1Gen2PC[1]);
		}

		/// <summary>
		/// This method gets the extended protocol control of the tag if exists, otherwise it will return 0.
		/// </summary>
		/// 
		/// <returns>This method returns the extended protocol control of the tag if exists, otherwise it will return 0.</returns>
		///
		/// <remarks><para>This method gets the extended protocol control of the tag if exists, otherwise it will return 0.</para></remarks>
		/// 
		public uint GetExtendedProtocolControlW1()
		{
			// The first byte is used as the low byte, the second byte as the high byte.
			return (uint)(tabItem.class1Gen2XPC_W1[0] + (tabItem.class1Gen2XPC_W1[1] << 8));
		}


		/// <summary>
		/// This method get the EPC of the tag UID if the tag UID contains EPC and TID, otherwise it will return an empty string.
		/// </summary>
		/// 
		/// <returns>This method returns the EPC of the tag UID if the tag UID contains EPC and, otherwise returns an empty string.</returns>
		///
		/// <remarks><para>This method get the EPC of the tag UID if the tag UID contains EPC and TID, otherwise it will return an empty string.</para></remarks>
		///
		public string GetEpcOfUid()
		{
			string uidStr = FeHexConvert.ByteArrayToHexString(tabItem.uid);
			int epcLen = 0;

			if (uidStr.Length == 0)
				return "";

			// The PC word's top five bits give the EPC length in 16-bit words, so bits 7..3 of the
			// first PC byte are shifted down and doubled to get bytes. Example: PC byte 0x30 gives
			// (0x30 & 0xF8) >> 3 = 6 words, so 12 bytes.
			epcLen = ((tabItem.class1Gen2PC[0] & 0xF8) >> 3) * 2;

			if (epcLen == 0)
				return "";
			
			// The UID is held as a hex string with two characters per byte, so a 12-byte EPC
			// covers the first 24 characters.
			int pos = epcLen * 2;

			// A UID shorter than the length the PC states is returned whole rather than letting
			// Substring throw.
			if (pos > uidStr.Length)
				pos = uidStr.Length;

			return uidStr.Substring(0, pos);
		}

		public string GetTidOfUid()
		{
			string uidStr = FeHexConvert.ByteArrayToHexString(tabItem.uid);
			int epcLen = 0;

			if (uidStr.Length == 0)
				return "";

			// parse TID from UID
			epcLen = ((tabItem.class1Gen2PC[0] & 0xF8) >> 3) * 2;	// in Bytes!
			// When the UID holds no more than the EPC, there is no TID part and an empty string is
			// returned.
			if (epcLen * 2 >= uidStr.Length)	// in chars!
				return "";
			else
				uidStr = uidStr.Substring(epcLen * 2, uidStr.Length - epcLen * 2);

			return uidStr;
		}

		/// <summary>
		/// This method get the tag model number if the tag UID contains EPC and TID.
		/// </summary>
		/// 
		/// <returns>This method returns the tag model number if the tag UID contains EPC and TID, otherwise it returns only 0.</returns>
		///
		///<remarks><para>This method get the tag model number if the tag UID contains EPC and TID.</para></remarks>
		/// 
		public uint GetTagModelNumber()
		{
			return tabItem.GetEpcC1G2TagModelNumber();
		}

		/// <summary>
		/// This method get the mask designer id if the tag UID contains EPC and TID.
		/// </summary>
		/// 
		/// <returns>This method returns the mask designer id if the tag UID contains EPC and TID, otherwise it returns only 0.</returns>
		///
		/// <remarks><para>This method get the mask designer id if the tag UID contains EPC and TID.</para></remarks>
		/// 
		public uint GetMaskDesignerID()
		{
			return tabItem.GetEpcC1G2MaskDesignerID();
		}

		/// <summary>
		/// This method get the mask designer name if the tag UID contains EPC and TID.
		/// </summary>
		/// 
		/// <returns>This method returns the mask designer name if the tag UID contains EPC and TID, otherwise it returns an empty string.</returns>
		///
		///<remarks><para>This method get the mask designer name if the tag UID contains EPC and TID.</para></remarks>
		/// 
		public string GetMaskDesignerName()
		{
			return tabItem.GetEpcC1G2MaskDesignerName();
		}

		/// <summary>
		/// This method reads all data blocks of a tag memory bank.
		/// </summary>
		/// 
		/// <param name="Bank">This value represents the tag memory bank. Valid values are <see cref="BANK_RESERVED">BANK_RESERVED</see>, 
		/// <see cref="BANK_EPC">BANK_EPC</see>, <see cref="BANK_TID">BANK_TID</see> and <see cref="BANK_USER">BANK_USER</see>.</param>
		/// 
		/// <param name="password">This value represents the byte array of the password.</param>
		/// 
		/// <param name="Data">This value represents the data buffer with the read data according to the requested memory bank.</param>
		/// 
		/// <param name="NoOfDataBlocksRead">This value represents the addressed data block of the last read operation.</param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		/// 
		/// <remarks><para>This method reads all data blocks of a tag memory bank.</para></remarks>
		///
		public int ReadCompleteBank(uint Bank, string Password, out byte[] Data, out uint NoOfDataBlocksRead)
		{
			// This reads the whole bank by starting at block 0 with a block count of 0. The reader
			// then returns as many blocks as it can. Status 0x94 means more data is pending, so
			// the loop asks again from the next block until the status is NORTAVIO_OK.
			tabItem.logger.TraceWPara(NortavioIscCore.TRACE_LEVEL_API, this.GetType() + "." + MethodBase.GetCurrentMethod().Name, NortavioIscCore.TRACE_LEVEL_API_PARA, "Bank=" + Bank);

			Data = null;
			NoOfDataBlocksRead = 0;
			uint CurrentBlock = 0;
			uint NoBlocks = 0;
			byte[] TmpData = new byte[NortavioIscCore.SIZE_DATA_BUFFER];
			byte[] tmpDataBlocks = null;

			int ret = NortavioIscCore.NORTAVIO_OK;


			if (Password == null)
				throw new NortavioException("Password object is null!", NortavioIscCore.NORTAVIO_ERROR_BAD_PARAMETER);

			// The password is a hex string. An odd number of characters cannot form whole bytes,
			// and the byte count sent to the reader is half the string length.
			if (Password.Length > 0 && (Password.Length % 2) > 0)	// password has to be multiple of 2 bytes
				throw new NortavioException("Password length is unvalid!", NortavioIscCore.NORTAVIO_ERROR_INVALID_PASSWORD);

			if (Bank > BANK_USER)
			{
				tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_ERROR, this.GetType() + "." + MethodBase.GetCurrentMethod().Name + " - Wrong Bank");
				return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;
			}

			// The transmission mode byte is cleared first so that the bits set below start from a
			// known state.
			iscReader.SetData("03 10 08 01 01 00 00", NortavioIscCore.TRSMODE_UHF_OFF);
			iscReader.SetData("03 10 08 01 01 05 01", true);
			iscReader.SetData("03 10 08 01 01 06 01", true);

			if (nonAddressedMode)
			{
				iscReader.SetData("03 10 08 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_NON_ADR);
			}
			else
			{
				iscReader.SetData("03 10 08 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_ADR_MODE);

				// The default tag ID length is 8 bytes. Any other length must be flagged and its
				// byte count written explicitly before the UID is set.
				if (tabItem.uid.Length != 8)
				{
					iscReader.SetData("03 10 08 01 01 04 01", true);
					iscReader.SetData("03 10 09 00 01 00 00", tabItem.uid.Length);
				}
				iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
			}

			iscReader.SetData("03 10 09 01 01 00 00", NortavioIscCore.DATADESTINATION_ON_HOST);
			iscReader.SetData("03 10 09 01 01 00 02", Bank);

			if (Password.Length > 0)
			{
				iscReader.SetData("03 10 09 01 01 07 01", true);
				iscReader.SetData("03 10 24 00 01 00 00", (byte)(Password.Length / 2));
				iscReader.SetData("03 10 24 01 31 00 00", Password);
			}
			// Start block 0 and block count 0 ask the reader for the complete bank rather than a
			// fixed range.
			iscReader.SetData("03 10 09 02 02 00 00", 0u);
			iscReader.SetData("03 10 09 04 01 00 00", (byte)0);

			iscReader.SetData("03 10 08 00 01 00 00", NortavioIscCore.COMMAND_READ_BLOCKS);

			ISOErrorCode = NortavioIscCore.ISO_RESPONSE_NO_ERROR;
			ret = iscReader.SendProtocol(NortavioIscCore.MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2);
			// 0x94 is the status this loop treats as "more data follows". Any other status ends
			// the loop, and the blocks gathered so far are still returned.
			while (ret == NortavioIscCore.NORTAVIO_OK || ret == 0x94) // read next block while more data is reported
			{
				iscReader.GetData("03 10 10 02 01 00 00", out NoBlocks);
				switch (Bank)
				{
					case BANK_RESERVED:	// Bank 'Reserved'
						iscReader.GetTableData((int)tabItem.tabIndex, NortavioIscCore.TABLE_USAGE_RX, NortavioIscCore.ID_SEG_RX_EPC_C1G2_RES,
							(int)CurrentBlock, (int)NoBlocks, out tmpDataBlocks);
						break;
					case BANK_EPC: // Bank 'EPC'
						iscReader.GetTableData((int)tabItem.tabIndex, NortavioIscCore.TABLE_USAGE_RX, NortavioIscCore.ID_SEG_RX_EPC_C1G2_EPC,
							(int)CurrentBlock, (int)NoBlocks, out tmpDataBlocks);
						break;
					case BANK_TID: // Bank 'TID'
						iscReader.GetTableData((int)tabItem.tabIndex, NortavioIscCore.TABLE_USAGE_RX, NortavioIscCore.ID_SEG_RX_EPC_C1G2_TID,
							(int)CurrentBlock, (int)NoBlocks, out tmpDataBlocks);
						break;
					case BANK_USER: // Bank 'USER'
						iscReader.GetTableData((int)tabItem.tabIndex, NortavioIscCore.TABLE_USAGE_RX, NortavioIscCore.ID_SEG_RX_PUB_DATA,
							(int)CurrentBlock, (int)NoBlocks, out tmpDataBlocks);
						break;
					default:
						return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;
				}

				// This guard keeps the copy inside TmpData, which is SIZE_DATA_BUFFER bytes long.
				// Blocks are 2 bytes each, so a total of N blocks needs 2*N bytes. Blocks already
				// collected are not handed back when this fails, because Data stays null.
				if (((CurrentBlock + NoBlocks) * 2) > NortavioIscCore.SIZE_DATA_BUFFER)
					return -105;

				for (int i = 0; i < (NoBlocks * 2); i++)
					TmpData[(CurrentBlock * 2) + i] = tmpDataBlocks[i];

				CurrentBlock += NoBlocks;
				NoOfDataBlocksRead += NoBlocks;

				// NORTAVIO_OK means this response held the last blocks, so no follow-up request is
				// sent.
				if (ret == NortavioIscCore.NORTAVIO_OK)
					break;

				// The next request starts where this one ended, and the flag at 05 01 07 is raised
				// to request the continuation.
				iscReader.SetData("03 10 09 02 02 00 00", CurrentBlock);
				iscReader.SetData("03 10 08 01 01 07 01", true);

				ret = iscReader.SendProtocol(NortavioIscCore.MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2);
			}
			if (ret == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
				iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);

			// The continuation flag is cleared on every exit through the loop, so a later command
			// on this reader does not start in continuation mode.
			iscReader.SetData("03 10 08 01 01 07 01", false);


			// Data is sized to the blocks actually received. A failure on the first request
			// therefore yields an empty array, not null.
			Data = new byte[NoOfDataBlocksRead * 2];

			for (int i = 0; i < (NoOfDataBlocksRead * 2); i++)
				Data[i] = TmpData[i];

		
			return ret;
		}

		/// <summary>
		/// This method reads multiple block of a tag memory bank.
		/// </summary>
		/// 
		/// <param name="Bank">This value represents the tag memory bank. Valid values are <see cref="BANK_RESERVED">BANK_RESERVED</see>, 
		/// <see cref="BANK_EPC">BANK_EPC</see>, <see cref="BANK_TID">BANK_TID</see> and <see cref="BANK_USER">BANK_USER</see>.</param>
		/// 
		/// <param name="FirstDataBlock">This value represents the first data block to read.</param>
		///
		/// <param name="NoOfDataBlocks">This value represents the number of data blocks to read.</param>
		/// 
		/// <param name="Password">This value represents the byte array of the password.</param>
		/// 
		/// <param name="Data">This value represents the data buffer with the read data according to the requested memory bank.</param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method reads multiple block of a tag memory bank.</para></remarks>
		///
		public int ReadMultipleBlocks(uint Bank, uint FirstDataBlock, uint NoOfDataBlocks, string Password, out byte[] Data)
		{
			tabItem.logger.TraceWPara(NortavioIscCore.TRACE_LEVEL_API, this.GetType() + "." + MethodBase.GetCurrentMethod().Name, NortavioIscCore.TRACE_LEVEL_API_PARA, "Bank=" + Bank + ", FirstDataBlock=" + FirstDataBlock + ", NoOfDataBlocks=" + NoOfDataBlocks);

			Data = null;

			if (Password == null)
				throw new NortavioException("Password object is null!", NortavioIscCore.NORTAVIO_ERROR_BAD_PARAMETER);

			if (Password.Length > 0 && (Password.Length % 2) > 0)	// password has to be multiple of 2 bytes
				throw new NortavioException("Password length is unvalid!", NortavioIscCore.NORTAVIO_ERROR_INVALID_PASSWORD);

			switch (Bank)
			{
				case BANK_RESERVED:	// Bank 'Reserved'
					// The range is checked against the receive buffer of the chosen bank before
					// anything is sent. Example: blocks 4..7 need (4+4)*2 = 16 bytes.
					if (((FirstDataBlock + NoOfDataBlocks) * 2) > tabItem.rxDB_ResBank.Length)
						return -104;
					break;
				case BANK_EPC: // Bank 'EPC'
					if (((FirstDataBlock + NoOfDataBlocks) * 2) > tabItem.rxDB_EpcBank.Length)
						return -104;
					break;
				case BANK_TID: // Bank 'TID'
					if (((FirstDataBlock + NoOfDataBlocks) * 2) > tabItem.rxDB_TidBank.Length)
						return -104;
					break;
				case BANK_USER: // Bank 'USER'
					if (((FirstDataBlock + NoOfDataBlocks) * 2) > tabItem.rxPubData.Length)
						return -104;
					break;
				default:
					tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_ERROR, this.GetType() + "." + MethodBase.GetCurrentMethod().Name + " - Wrong Bank");
					return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;
			}


			iscReader.SetData("03 10 08 01 01 00 00", NortavioIscCore.TRSMODE_UHF_OFF);
			iscReader.SetData("03 10 08 01 01 05 01", true);

			if (nonAddressedMode)
			{
				iscReader.SetData("03 10 08 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_NON_ADR);
			}
			else
			{
				iscReader.SetData("03 10 08 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_ADR_MODE);

				if (tabItem.uid.Length != 8)
				{
					iscReader.SetData("03 10 08 01 01 04 01", true);
					iscReader.SetData("03 10 09 00 01 00 00", tabItem.uid.Length);
				}
				iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
			}

			iscReader.SetData("03 10 09 01 01 00 00", NortavioIscCore.DATADESTINATION_ON_HOST);
			iscReader.SetData("03 10 09 01 01 00 02", Bank);

			if (Password.Length > 0)
			{
				iscReader.SetData("03 10 09 01 01 07 01", true);
				iscReader.SetData("03 10 24 00 01 00 00", (byte)(Password.Length / 2));
				iscReader.SetData("03 10 24 01 31 00 00", Password);
			}
			iscReader.SetData("03 10 09 02 02 00 00", FirstDataBlock);
			iscReader.SetData("03 10 09 04 01 00 00", NoOfDataBlocks);

			iscReader.SetData("03 10 08 00 01 00 00", NortavioIscCore.COMMAND_READ_BLOCKS);

			ISOErrorCode = NortavioIscCore.ISO_RESPONSE_NO_ERROR;
			int ret = iscReader.SendProtocol(NortavioIscCore.MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2);
			// Data is read from the table only on success. On any other status it stays null.
			if (ret == NortavioIscCore.NORTAVIO_OK)
			{
				switch (Bank)
				{
					case BANK_RESERVED:	// Bank 'Reserved'
						iscReader.GetTableData((int)tabItem.tabIndex, NortavioIscCore.TABLE_USAGE_RX, NortavioIscCore.ID_SEG_RX_EPC_C1G2_RES,
							(int)FirstDataBlock, (int)NoOfDataBlocks, out Data);
						break;
					case BANK_EPC: // Bank 'EPC'
						iscReader.GetTableData((int)tabItem.tabIndex, NortavioIscCore.TABLE_USAGE_RX, NortavioIscCore.ID_SEG_RX_EPC_C1G2_EPC,
							(int)FirstDataBlock, (int)NoOfDataBlocks, out Data);
						break;
					case BANK_TID: // Bank 'TID'
						iscReader.GetTableData((int)tabItem.tabIndex, NortavioIscCore.TABLE_USAGE_RX, NortavioIscCore.ID_SEG_RX_EPC_C1G2_TID,
							(int)FirstDataBlock, (int)NoOfDataBlocks, out Data);
						break;
					case BANK_USER: // Bank 'USER'
						iscReader.GetTableData((int)tabItem.tabIndex, NortavioIscCore.TABLE_USAGE_RX, NortavioIscCore.ID_SEG_RX_PUB_DATA,
							(int)FirstDataBlock, (int)NoOfDataBlocks, out Data);
						break;
					default:
						return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;
				}
			}
			else if (ret == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
				iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);

			return ret;
		}

		/// <summary>
		/// This method writes multiple block of a tag memory bank.
		/// </summary>
		/// 
		/// <param name="Bank">This value represents the tag memory bank. Valid values are <see cref="BANK_RESERVED">BANK_RESERVED</see>, 
		/// <see cref="BANK_EPC">BANK_EPC</see>, <see cref="BANK_TID">BANK_TID</see> and <see cref="BANK_USER">BANK_USER</see>.</param>
		/// 
		/// <param name="FirstDataBlock">This value represents the first data block to write.</param>
		/// 
		/// <param name="NoOfDataBlocks">This value represents the number of data blocks to write.</param>
		/// 
		/// <param name="Password">This value represents the byte array of the password.</param>
		/// 
		/// <param name="Data">This value represents the buffer with the Data to write to the tag.<br>
		/// <br>
		/// The EPC block buffer must be aligned to the block size as follows:<br>
		/// <br>
		/// EPC length of 4 bytes: low-order block length <br>
		/// EPC length of 6 bytes: low-order block + first block of EPC code<br>
		/// EPC length of 8 bytes: low-order block + first block + second block of EPC code<br>
		/// EPC length of 10 bytes: low-order block + first block + second block + third block of EPC code<br>
		/// ...<br>
		/// 
		/// The alignment of the user data block buffer can be different to the EPC block buffer. <br>
		/// The alignment depends on the protocol control (see <see cref="EPC Class-1 Generation-2 Programming Information">EPC Class-1 Generation-2 Programming Information</see>).</param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method writes multiple block of a tag memory bank.</para></remarks>
		///
		public int WriteMultipleBlocks(uint Bank, uint FirstDataBlock, uint NoOfDataBlocks, string Password, byte[] Data)
		{
			tabItem.logger.TraceWPara(NortavioIscCore.TRACE_LEVEL_API, this.GetType() + "." + MethodBase.GetCurrentMethod().Name, NortavioIscCore.TRACE_LEVEL_API_PARA, "Bank=" + Bank + ", FirstDataBlock=" + FirstDataBlock + ", NoOfDataBlocks=" + NoOfDataBlocks);

			if (Password == null || Data == null)
				throw new NortavioException("Password and/or Data object is null!", NortavioIscCore.NORTAVIO_ERROR_BAD_PARAMETER);

			if (Password.Length > 0 && (Password.Length % 2) > 0)	// password has to be multiple of 2 bytes
				throw new NortavioException("Password length is unvalid!", NortavioIscCore.NORTAVIO_ERROR_INVALID_PASSWORD);

			switch (Bank)
			{
				case BANK_RESERVED:	// Bank 'Reserved'
					// The range is checked against the transmit buffer of the bank, because the
					// data for the write is staged there.
					if (((FirstDataBlock + NoOfDataBlocks) * 2) > tabItem.txDB_ResBank.Length)
						return -104;
					break;
				case BANK_EPC: // Bank 'EPC'
					if (((FirstDataBlock + NoOfDataBlocks) * 2) > tabItem.txDB_EpcBank.Length)
						return -104;
					break;
				case BANK_TID: // Bank 'TID'
					if (((FirstDataBlock + NoOfDataBlocks) * 2) > tabItem.txDB_TidBank.Length)
						return -104;
					break;
				case BANK_USER: // Bank 'USER'
					if (((FirstDataBlock + NoOfDataBlocks) * 2) > tabItem.txPubData.Length)
						return -104;
					break;
				default:
					tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_ERROR, this.GetType() + "." + MethodBase.GetCurrentMethod().Name + " - Wrong Bank");
					return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;
			}


			iscReader.SetData("03 10 08 01 01 00 00", NortavioIscCore.TRSMODE_UHF_OFF);
			iscReader.SetData("03 10 08 01 01 05 01", true);

			if (nonAddressedMode)
			{
				iscReader.SetData("03 10 08 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_NON_ADR);
			}
			else
			{
				iscReader.SetData("03 10 08 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_ADR_MODE);

				if (tabItem.uid.Length != 8)
				{
					iscReader.SetData("03 10 08 01 01 04 01", true);
					iscReader.SetData("03 10 09 00 01 00 00", tabItem.uid.Length);
				}
				iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
			}

			iscReader.SetData("03 10 09 01 01 00 00", NortavioIscCore.DATADESTINATION_ON_HOST);
			iscReader.SetData("03 10 09 01 01 00 02", Bank);

			if (Password.Length > 0)
			{
				iscReader.SetData("03 10 09 01 01 07 01", true);
				iscReader.SetData("03 10 24 00 01 00 00", (byte)(Password.Length / 2));
				iscReader.SetData("03 10 24 01 31 00 00", Password);
			}
			iscReader.SetData("03 10 09 02 02 00 00", FirstDataBlock);
			iscReader.SetData("03 10 09 04 01 00 00", NoOfDataBlocks);
			// Blocks are always written as 2-byte words, and tabItem.blockSize is set to match so
			// the staged table data lines up.
			iscReader.SetData("03 10 09 05 01 00 00", NortavioIscCore.BLOCK_SIZE_2);

			iscReader.SetData("03 10 08 00 01 00 00", NortavioIscCore.COMMAND_WRITE_BLOCKS);

			tabItem.blockSize = NortavioIscCore.BLOCK_SIZE_2;
			// The caller's Data is copied into the bank's transmit table before sending. Its
			// length must therefore cover NoOfDataBlocks * 2 bytes.
			switch (Bank)
			{
				case BANK_RESERVED:	// Bank 'Reserved'
					iscReader.SetTableData((int)tabItem.tabIndex, NortavioIscCore.TABLE_USAGE_TX, NortavioIscCore.ID_SEG_TX_EPC_C1G2_RES,
						(int)FirstDataBlock, (int)NoOfDataBlocks, NortavioIscCore.BLOCK_SIZE_2, Data);
					break;
				case BANK_EPC:	// Bank 'EPC'
					iscReader.SetTableData((int)tabItem.tabIndex, NortavioIscCore.TABLE_USAGE_TX, NortavioIscCore.ID_SEG_TX_EPC_C1G2_EPC,
						(int)FirstDataBlock, (int)NoOfDataBlocks, NortavioIscCore.BLOCK_SIZE_2, Data);
					break;
				case BANK_TID:	// Bank 'TID'
					iscReader.SetTableData((int)tabItem.tabIndex, NortavioIscCore.TABLE_USAGE_TX, NortavioIscCore.ID_SEG_TX_EPC_C1G2_TID,
						(int)FirstDataBlock, (int)NoOfDataBlocks, NortavioIscCore.BLOCK_SIZE_2, Data);
					break;
				case BANK_USER:	// Bank 'USER'
					iscReader.SetTableData((int)tabItem.tabIndex, NortavioIscCore.TABLE_USAGE_TX, NortavioIscCore.ID_SEG_TX_PUB_DATA,
						(int)FirstDataBlock, (int)NoOfDataBlocks, NortavioIscCore.BLOCK_SIZE_2, Data);
					break;
			}

			ISOErrorCode = NortavioIscCore.ISO_RESPONSE_NO_ERROR;
			int ret = iscReader.SendProtocol(NortavioIscCore.MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2);
			// Status 0x03 reports a block write error, and the address of the failing block is
			// stored in errorDBAddress.
			if (ret == 0x03)
				iscReader.GetData("03 10 10 04 02 00 00", out errorDBAddress);

			else if (ret == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
				iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);

			return ret;
		}

		/// <summary>
		/// This method write the tag EPC.
		/// </summary>
		/// 
		/// <param name="NewEPC">This value represents the new EPC Code to write.<br>
		/// Sample: "E20005000102030405060708090A0B0C"</param>
		///
		/// <param name="password">This value represents the byte array of the password.</param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method write the tag EPC.</para></remarks>
		///
		public int WriteEPC(string NewEPC, string Password)
		{
			tabItem.logger.TraceWPara(NortavioIscCore.TRACE_LEVEL_API, this.GetType() + "." + MethodBase.GetCurrentMethod().Name, NortavioIscCore.TRACE_LEVEL_API_PARA, "NewEPC=" + NewEPC);

			if (NewEPC == null || Password == null)
				throw new NortavioException("NewEPC and/or Password object is null!", NortavioIscCore.NORTAVIO_ERROR_BAD_PARAMETER);

			// Each EPC word is 4 hex characters, so the length must be a multiple of 4. An empty
			// string passes and writes a PC of zero length.
			if ((NewEPC.Length % 4) > 0)		// every 2 bytes for one block
			{
				tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_ERROR, this.GetType() + "." + MethodBase.GetCurrentMethod().Name + " - Length of EPC is not multiple of 4");
				throw new NortavioException("NewEPC length is unvalid!", NortavioIscCore.NORTAVIO_ERROR_INVALID_BANK_LEN);
			}

			if (Password.Length > 0 && (Password.Length % 2) > 0)	// password has to be multiple of 2 bytes
				throw new NortavioException("Password length is unvalid!", NortavioIscCore.NORTAVIO_ERROR_INVALID_PASSWORD);


			byte[] pc = new byte[2];
			byte[] tmpEpc = null;
			// The buffer holds the 2-byte PC word followed by the EPC bytes.
			byte[] newBankData = new byte[(NewEPC.Length / 2) + 2];


			if (NewEPC.Length > 0)
				tmpEpc = FeHexConvert.HexStringToByteArray(NewEPC);

			// new PC with the length of the new EPC
			pc[0] |= (byte)(((NewEPC.Length / 4) & 0x1F) << 3);

			// create new data for EPC bank
			newBankData[0] = pc[1];
			newBankData[1] = pc[0];

			// Each 2-byte word is stored with its bytes swapped, low byte first, because that is
			// how the transmit table orders a block. Example: EPC bytes E2 00 are stored as 00 E2.
			for (int i = 0; i < NewEPC.Length / 2; i += 2)
			{
				newBankData[i + 2] = tmpEpc[i + 1];
				newBankData[i + 3] = tmpEpc[i];
			}

			// write new data to buffer
			iscReader.SetTableData((int)tabItem.tabIndex, NortavioIscCore.TABLE_USAGE_TX, NortavioIscCore.ID_SEG_TX_EPC_C1G2_EPC,
				1, newBankData.Length / 2, NortavioIscCore.BLOCK_SIZE_2, newBankData);

			// The EPC write always uses addressed mode with the current UID, whatever
			// nonAddressedMode holds.
			iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
			iscReader.SetData("03 10 09 00 01 00 00", tabItem.uid.Length);
			iscReader.SetData("03 10 08 01 01 00 00", NortavioIscCore.TRSMODE_UHF_OFF);
			iscReader.SetData("03 10 08 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_ADR_MODE);
			iscReader.SetData("03 10 08 01 01 05 01", true);
			iscReader.SetData("03 10 08 01 01 04 01", true);
			iscReader.SetData("03 10 09 01 01 00 00", NortavioIscCore.DATADESTINATION_ON_HOST);
			iscReader.SetData("03 10 09 01 01 00 02", (byte)BANK_EPC);

			if (Password.Length > 0)
			{
				iscReader.SetData("03 10 09 01 01 07 01", true);
				iscReader.SetData("03 10 24 00 01 00 00", (byte)(Password.Length / 2));
				iscReader.SetData("03 10 24 01 31 00 00", Password);
			}

			iscReader.SetData("03 10 09 02 02 00 00", 1u); // always start at 1 because newBankData[0] and [1] holds protocol control
			iscReader.SetData("03 10 09 04 01 00 00", (byte)((NewEPC.Length / 4) + 1)); // +1 because protocol control uses 1 block

			tabItem.blockSize = NortavioIscCore.BLOCK_SIZE_2;
			iscReader.SetData("03 10 08 00 01 00 00", NortavioIscCore.COMMAND_WRITE_BLOCKS);

			ISOErrorCode = NortavioIscCore.ISO_RESPONSE_NO_ERROR;
			int ret = iscReader.SendProtocol(NortavioIscCore.MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2);
			if (ret == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
				iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);

			return ret;
		}

		/// <summary>
		/// This method select a tag in the field.
		/// </summary>
		/// 
		/// <param name="target">The "target" parameter specifies the inventoried flag or SL flag to modify.<br>
		/// Valid Values are:<br>
		/// S0 invenoried flag = 0x00<br>
		/// S1 invenoried flag = 0x01<br>
		/// S2 invenoried flag = 0x02<br>
		/// S3 invenoried flag = 0x03<br>
		/// SL flag = 0x04</param>
		/// 
		/// <param name="action">The action shall be taken on the tag's flag, depending on whether the tag matches or does not match the Select command.<br>
		/// Valid Values are:<br>
		/// ... </param>
		/// 
		/// <param name="bank">Memory bank to which the mask pertains. One of <br>
		/// 0..3</param>
		///
		/// <param name="maskBitPointer">The bit address in the memory bank where the mask starts. An unsigned integer.</param>
		/// <param name="maskBitLen">The length of the bit mask in bits. An unsigned 8 bit integer.</param>
		/// <param name="mask">Bit mask pattern in a bit array (SELECT's MaskValue). </param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method select a tag in the field.</para></remarks>
		public int Select(byte target, byte action, byte bank, uint maskBitPointer, byte maskBitLen, byte[] mask)
		{
			byte[] reqData = new byte[256];
			byte[] rspData = new byte[256];
			int reqLen = 0;
			int[] rspLen = { rspData.Length };

			int maskByteLen = mask.Length;
			int i = 0;
			int ret = 0;

			// The mask byte count must be exactly the bits rounded up to whole bytes. Example: 12
			// bits need (12+7)/8 = 2 bytes. maskBitLen is a byte, so the 255 test can never fail.
			if(maskBitLen > 255 || (maskBitLen+7)/8 != maskByteLen)		
				return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;

			// The request is built in the order the 0xB3 command expects: command, options,
			// target, action, bank, a 4-byte bit pointer with the high byte first, the bit length,
			// the mask, and a trailing byte.
			reqData[reqLen++] = 0x0A; // command
			reqData[reqLen++] = 0x00; // options
			reqData[reqLen++] = target; // target
			reqData[reqLen++] = action; // action
			reqData[reqLen++] = bank; // bank
			reqData[reqLen++] = (byte)((maskBitPointer >> 24) & 0xFF); // maskbitpointer
			reqData[reqLen++] = (byte)((maskBitPointer >> 16) & 0xFF); // maskbitpointer
			reqData[reqLen++] = (byte)((maskBitPointer >> 8) & 0xFF); // maskbitpointer
			reqData[reqLen++] = (byte)(maskBitPointer & 0xFF); //maskbitpointer
			reqData[reqLen++] = maskBitLen; // maskbitlen
			for(i = 0; i < maskByteLen; i++)
				reqData[reqLen++] = mask[i];

			reqData[reqLen++] = 0x00; // dataFormat

			// Bus address 255 is passed here, while Untraceable and ReadBuffer pass the reader's
			// own bus address.
			ret = FEISC_0xB3_EPCCmd(iscReader.GetReaderHandle(), 255, reqData, reqLen, rspData, rspLen, 0);

			// After an ISO error, the first response byte carries the tag's error code.
			if(ret == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
				ISOErrorCode = rspData[0];

			return ret;
		}

		/// <summary>
		/// This method kills a tag (is the same as deactivate).<br>
		/// Tag is permanently deactivated.
		/// </summary>
		/// 
		/// <param name="Password">This value represents the byte array of the password.</param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method kills a tag (is the same as deactivate). Tag is permanently deactivated.</para></remarks>
		///
		public int Kill(string Password)
		{
			tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_API, this.GetType() + "." + MethodBase.GetCurrentMethod().Name);

			if (tabItem == null || iscReader == null || Password == null)
				throw new NortavioException("Reader object is null!", NortavioIscCore.NORTAVIO_ERROR_BAD_PARAMETER);

			if (Password.Length > 0 && (Password.Length % 2) > 0)	// password has to be multiple of 2 bytes
				throw new NortavioException("Password length is unvalid!", NortavioIscCore.NORTAVIO_ERROR_INVALID_PASSWORD);


			// Kill, Lock and the permalock commands use a separate group of parameters (27, 28,
			// 30..32, 113) from read and write. The UID must therefore be set in 113 and not in
			// 110.
			iscReader.SetData("03 10 113 00 96 00 00", tabItem.uid);

			iscReader.SetData("03 10 27 01 01 00 00", NortavioIscCore.TRSMODE_UHF_OFF);
			iscReader.SetData("03 10 27 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_ADR_MODE);
			iscReader.SetData("03 10 27 01 01 04 01", true);
			iscReader.SetData("03 10 28 00 01 00 00", tabItem.uid.Length);

			// The password length is always written, and zero is used when there is no password,
			// so no length from an earlier call is left behind.
			if (Password.Length > 0)
			{
				iscReader.SetData("03 10 30 01 31 00 00", Password);
				iscReader.SetData("03 10 30 00 01 00 00", (byte)(Password.Length / 2));
			}
			else
				iscReader.SetData("03 10 30 00 01 00 00", (byte)0);

			iscReader.SetData("03 10 27 00 01 00 00", NortavioIscCore.COMMAND_KILL);

			ISOErrorCode = NortavioIscCore.ISO_RESPONSE_NO_ERROR;
			int ret = iscReader.SendProtocol(NortavioIscCore.MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2_PS);
			if (ret == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
				iscReader.GetData("03 10 11 28 01 00 00", out ISOErrorCode);

			return ret;
		}

		/// <summary>
		/// This method kills a tag (is the same as deactivate).<br>
		/// Tag is permanently deactivated.
		/// </summary>
		/// 
		/// <param name="Password">This value represents the byte array of the password.</param>
		/// 
		/// <param name="Recom_AssertedLSB">Recommisioning asserted bit 0 (LSB)</param>
		/// 
		/// <param name="Recom_Asserted2SB">Recommisioning asserted bit 1</param>
		/// 
		/// <param name="Recom_Asserted3SB">Recommisioning asserted bit 2</param>
		///
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method kills a tag (is the same as deactivate).<br>Tag is permanently deactivated.</para></remarks>
		///
		public int Kill(string Password, bool Recom_AssertedLSB, bool Recom_Asserted2SB, bool Recom_Asserted3SB)
		{
			tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_API, this.GetType() + "." + MethodBase.GetCurrentMethod().Name);

			Byte RecomFlags = 0;

			if (tabItem == null || iscReader == null || Password == null)
				throw new NortavioException("Reader object is null!", NortavioIscCore.NORTAVIO_ERROR_BAD_PARAMETER);

			if (Password.Length > 0 && (Password.Length % 2) > 0)	// password has to be multiple of 2 bytes
				throw new NortavioException("Password length is unvalid!", NortavioIscCore.NORTAVIO_ERROR_INVALID_PASSWORD);


			iscReader.SetData("03 10 113 00 96 00 00", tabItem.uid);

			iscReader.SetData("03 10 27 01 01 00 00", NortavioIscCore.TRSMODE_UHF_OFF);
			iscReader.SetData("03 10 27 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_ADR_MODE);
			iscReader.SetData("03 10 27 01 01 04 01", true);
			iscReader.SetData("03 10 28 00 01 00 00", tabItem.uid.Length);

			if (Password.Length > 0)
			{
				iscReader.SetData("03 10 30 01 31 00 00", Password);
				iscReader.SetData("03 10 30 00 01 00 00", (byte)(Password.Length / 2));
			}
			else
				iscReader.SetData("03 10 30 00 01 00 00", (byte)0);

			// The recommissioning bits are packed into RecomFlags. Example: LSB and 3SB set give
			// 0x01 | 0x04 = 0x05. When none is set, zero is written explicitly.
			if (Recom_AssertedLSB | Recom_Asserted2SB | Recom_Asserted3SB)
			{
				iscReader.SetData("03 10 27 01 01 03 01", true);	// 3 recomission flags available
				if (Recom_AssertedLSB)		// recommisioning asserted bit 0 (LSB) --> 2^0 = 1
					RecomFlags |= 0x01;

				if (Recom_Asserted2SB)		// recommisioning asserted bit 1 --> 2^1 = 2
					RecomFlags |= 0x02;

				if (Recom_Asserted3SB)		// recommisioning asserted bit 2 --> 2^2 = 4
					RecomFlags |= 0x04;

				iscReader.SetData("03 10 28 26 01 00 00", RecomFlags);	// Set recommisioning asserted RecomFlags
			}
			else
				iscReader.SetData("03 10 28 26 01 00 00", (byte)0);	// Set recommisioning bit to normal tag IDs

			iscReader.SetData("03 10 27 00 01 00 00", NortavioIscCore.COMMAND_KILL);

			ISOErrorCode = NortavioIscCore.ISO_RESPONSE_NO_ERROR;
			int ret = iscReader.SendProtocol(NortavioIscCore.MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2_PS);
			if (ret == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
				iscReader.GetData("03 10 11 28 01 00 00", out ISOErrorCode);

			return ret;
		}

		/// <summary>
		/// This method locks banks (memory map parts) to prevent read/write access.
		/// </summary>
		/// 
		/// <param name="Password">This value represents the byte array of the password.</param>
		/// 
		/// <param name="lockKill">The lockKill is a combination of the KillMask and the KillAction.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		/// 
		/// <param name="lockAccess">The lockAccess is a combination of the AccessMask and the AccessAction.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		///
		/// <param name="lockEPC">The lockEPC is a combination of the EPCMask and the EPCAction.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		///
		/// <param name="lockTID">The lockTID is a combination of the TIDMask and the TIDAction.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		///
		/// <param name="lockUser">The lockUser is a combination of the UserMask and the UserAction.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method locks banks (memory map parts) to prevent read/write access.</para></remarks>
		///
		public int Lock(string Password, byte lockKill, byte lockAccess, byte lockEPC, byte lockTID, byte lockUser)
		{
			// Each combined value carries the mask in bits 5..4 and the action in bits 1..0.
			// Example: LOCK_PERMANENTLY 0x33 gives mask 3 and action 3. LOCK 0x22 gives mask 2 and
			// action 2. UNCHANGED gives 0 and 0.
			return Lock(Password, (byte)((lockKill & 0x30) >> 4), (byte)(lockKill & 0x03), (byte)((lockAccess & 0x30) >> 4), (byte)(lockAccess & 0x03), (byte)((lockEPC & 0x30) >> 4), (byte)(lockEPC & 0x03), (byte)((lockTID & 0x30) >> 4), (byte)(lockTID & 0x03), (byte)((lockUser & 0x30) >> 4), (byte)(lockUser & 0x03));
		}

		/// <summary>
		/// This method locks banks (memory map parts) to prevent read/write access.
		/// </summary>
		/// 
		/// <param name="Password">This value represents the byte array of the password.</param>
		/// 
		/// <param name="KillMask">The KillMask is the half part of the lockKill value.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		/// 
		/// <param name="KillAction">The KillAction is the half part of the lockKill value.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		///
		/// <param name="AccessMask">The AccessMask is the half part of the lockAccess  value.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		/// 
		/// <param name="AccessAction">The AccessAction is the half part of the lockAccess value.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		///
		/// <param name="EPC_Mask">The EPC_Mask is the half part of the lockEPC value.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		/// 
		/// <param name="EPC_Action">The EPC_Action is the half part of the lockEPC  value.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		///
		/// <param name="TID_Mask">The TID_Mask is the half part of the lockTID value.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		/// 
		/// <param name="TID_Action">The TID_Action is the half part of the lockTID value.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		///
		/// <param name="User_Mask">The User_Mask is the half part of the lockUser value.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		/// 
		/// <param name="User_Action">The User_Action is the half part of the lockUser  value.<br>
		/// Valid values are: <see cref="UNCHANGED">UNCHANGED</see>, <see cref="UNLOCK">UNLOCK</see>,
		/// <see cref="UNLOCK_PERMANENTLY">UNLOCK_PERMANENTLY</see>, <see cref="LOCK">LOCK</see>,
		/// <see cref="LOCK_PERMANENTLY">LOCK_PERMANENTLY</see></param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method locks banks (memory map parts) to prevent read/write access.</para></remarks>
		///
		public int Lock(string Password, 
			                                byte KillMask,   byte KillAction,   
							                byte AccessMask, byte AccessAction, 
							                byte EPCMask,    byte EPCAction, 
			                                byte TIDMask,    byte TIDAction, 
							                byte UserMask,   byte UserAction)
		{
			tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_API, this.GetType() + "." + MethodBase.GetCurrentMethod().Name);

			if (tabItem == null || iscReader == null || Password == null)
				throw new NortavioException("Reader object is null!", NortavioIscCore.NORTAVIO_ERROR_BAD_PARAMETER);

			if (Password.Length > 0 && (Password.Length % 2) > 0)	// password has to be multiple of 2 bytes
				throw new NortavioException("Password length is unvalid!", NortavioIscCore.NORTAVIO_ERROR_INVALID_PASSWORD);


			// The 20 lock bits are packed into 3 bytes with the high bits first: five 2-bit masks
			// (Kill, Access, EPC, TID, User), then five 2-bit actions in the same order, and the
			// low 4 bits of the last byte stay zero.
			byte[] MaskByteArray        = new byte[3];

			//  Setting the mask action-field and bitfield in one array
			MaskByteArray[0] |= (byte)((KillMask   & 0x03) << 6);
			MaskByteArray[0] |= (byte)((AccessMask & 0x03) << 4);
			MaskByteArray[0] |= (byte)((EPCMask    & 0x03) << 2);
			MaskByteArray[0] |= (byte)((TIDMask    & 0x03));

			MaskByteArray[1] |= (byte)((UserMask   & 0x03) << 6);
			MaskByteArray[1] |= (byte)((KillAction & 0x03) << 4);
			MaskByteArray[1] |= (byte)((AccessAction & 0x03) << 2);
			MaskByteArray[1] |= (byte)((EPCAction & 0x03));

			MaskByteArray[2] |= (byte)((TIDAction & 0x03) << 6);
			MaskByteArray[2] |= (byte)((UserAction & 0x03) << 4);


			iscReader.SetData("03 10 113 00 96 00 00", tabItem.uid);	//Tag ID

			iscReader.SetData("03 10 27 01 01 00 00", NortavioIscCore.TRSMODE_UHF_OFF);		//Transmitting mode
			iscReader.SetData("03 10 27 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_ADR_MODE);	//Protocolmode
			iscReader.SetData("03 10 27 01 01 04 01", true);								//Set TagAdress
			iscReader.SetData("03 10 28 00 01 00 00", tabItem.uid.Length);					//Set TagAdress-Length
			iscReader.SetData("03 10 28 06 01 00 00", (byte)0x84);

			// The lock payload length is fixed at the 3 bytes of MaskByteArray.
			iscReader.SetData("03 10 31 00 01 00 00", (byte)3);
			iscReader.SetData("03 10 31 01 31 00 00", MaskByteArray);

			if (Password.Length > 0)
			{
				iscReader.SetData("03 10 32 01 31 00 00", Password);
				iscReader.SetData("03 10 32 00 01 00 00", (byte)(Password.Length / 2));
			}
			else
				iscReader.SetData("03 10 32 00 01 00 00", (byte)0);
			iscReader.SetData("03 10 27 00 01 00 00", NortavioIscCore.COMMAND_LOCK);			//COMMAND_LOCK

			ISOErrorCode = NortavioIscCore.ISO_RESPONSE_NO_ERROR;
			int ret = iscReader.SendProtocol(NortavioIscCore.MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2_PS);

			if(ret == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
				iscReader.GetData("03 10 11 28 01 00 00", out ISOErrorCode);

			return ret;
		}

		/// <summary>
		/// This method lock Blocks of a bank depending on their pointer and range.
		/// </summary>
		/// 
		/// <param name="Bank">This value represents the tag memory bank. Valid values are <see cref="BANK_RESERVED">BANK_RESERVED</see>, 
		/// <see cref="BANK_EPC">BANK_EPC</see>, <see cref="BANK_TID">BANK_TID</see> and <see cref="BANK_USER">BANK_USER</see>.</param>
		/// 
		/// <param name="BlockPointer">This value represents the first block to lock.</param>
		///  
		/// <param name="BlockRange">This value represents the number of blocks to lock.</param>
		/// 
		/// <param name="Password">This value represents the byte array of the password.</param>
		/// 
		/// <param name="Mask">This value represents the block lock bits.<br>
		/// The MaskLength must be the double value of the BlockRange (two Bytes per block).</param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method lock Blocks of a bank depending on their pointer and range.</para></remarks>
		///
		public int BlockPermalock(uint Bank, uint BlockPointer, uint BlockRange, string Password, byte[] Mask)
		{
			tabItem.logger.TraceWPara(NortavioIscCore.TRACE_LEVEL_API, this.GetType() + "." + MethodBase.GetCurrentMethod().Name, NortavioIscCore.TRACE_LEVEL_API_PARA, "Bank=" + Bank + ", BlockPointer=" + BlockPointer + ", BlockRange=" + BlockRange);

			if (Password == null || Mask == null)
				throw new NortavioException("Password and/or Mask object is null!", NortavioIscCore.NORTAVIO_ERROR_BAD_PARAMETER);

			if (Password.Length > 0 && (Password.Length % 2) > 0)	// password has to be multiple of 2 bytes
				throw new NortavioException("Password length is unvalid!", NortavioIscCore.NORTAVIO_ERROR_INVALID_PASSWORD);

			// At most 4 blocks and at most 2 mask bytes per block are accepted. This keeps the
			// mask within the 8-byte field it is written to.
			if (BlockRange > 4)	// range must be <= 4
			{
				tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_ERROR, this.GetType() + "." + MethodBase.GetCurrentMethod().Name + " - Block Range > 4");
				return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;
			}

			if (Mask.Length > (2 * BlockRange))	// mask length must not exceed 2 * range
			{
				tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_ERROR, this.GetType() + "." + MethodBase.GetCurrentMethod().Name + " - Mask Length > 8");
				return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;
			}

			// An odd mask length cannot cover whole 16-bit blocks.
			if ((Mask.Length % 2) > 0)	// mask length must be a multiple of 2 Bytes
			{
				tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_ERROR, this.GetType() + "." + MethodBase.GetCurrentMethod().Name + " - Mask Length is odd");
				return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;
			}

			if (Bank > 3)	// bank must be <= 3
			{
				tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_ERROR, this.GetType() + "." + MethodBase.GetCurrentMethod().Name + " - Invalid Bank Number");
				return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;
			}



			iscReader.SetData("03 10 27 01 01 00 00", NortavioIscCore.TRSMODE_UHF_OFF);		// transmitting mode off
			iscReader.SetData("03 10 27 01 01 05 01", true);					// set mode
			
			if (nonAddressedMode)
			{
				iscReader.SetData("03 10 27 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_NON_ADR);	// 'non-adressed'-mode
			}
			else
			{
				iscReader.SetData("03 10 27 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_ADR_MODE);	// 'adressed'-mode
				if (tabItem.uid.Length != 8)
				{
					iscReader.SetData("03 10 27 01 01 04 01", true);				// set tag identifier
					iscReader.SetData("03 10 28 00 01 00 00", tabItem.uid.Length);
				}
				iscReader.SetData("03 10 113 00 96 00 00", tabItem.uid);
			}

			iscReader.SetData("03 10 28 01 01 00 00", NortavioIscCore.DATADESTINATION_ON_HOST);		// Data destination
			iscReader.SetData("03 10 28 01 01 00 02", Bank);									// source memory bank

			if (Password.Length > 0)
			{
				iscReader.SetData("03 10 28 01 01 07 01", true);
				iscReader.SetData("03 10 32 00 01 00 00", (byte)(Password.Length / 2));
				iscReader.SetData("03 10 32 01 31 00 00", Password);
			}
			
			iscReader.SetData("03 10 28 07 02 00 00", BlockPointer);					// block pointer
			iscReader.SetData("03 10 28 09 01 00 00", BlockRange);						// block range
			iscReader.SetData("03 10 28 10 08 00 00", Mask);							// block mask

			iscReader.SetData("03 10 27 00 01 00 00", NortavioIscCore.COMMAND_BLOCK_PERMALOCK);			// COMMAND_BLOCK_PERMALOCK

			int ret = iscReader.SendProtocol(NortavioIscCore.MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2_PS);
			if (ret == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
				iscReader.GetData("03 10 11 28 01 00 00", out ISOErrorCode);

			return ret;
		}

		/// <summary>
		/// This method read the lock status of blocks depending on their pointer and range.
		/// </summary>
		/// 
		/// <param name="Bank">This value represents the tag memory bank. Valid values are <see cref="BANK_RESERVED">BANK_RESERVED</see>, 
		/// <see cref="BANK_EPC">BANK_EPC</see>, <see cref="BANK_TID">BANK_TID</see> and <see cref="BANK_USER">BANK_USER</see>.</param>
		/// 
		/// <param name="BlockPointer">This value represents the first block to read.</param>
		///  
		/// <param name="BlockRange">This value represents the number of blocks to read.</param>
		/// 
		/// <param name="Password">This value represents the password.</param>
		/// 
		/// <param name="Mask">This value represents the block lock bits.<br>
		/// The MaskLength must be the double value of the BlockRange (two Bytes per block).</param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method read the lock status of blocks depending on their pointer and range.</para></remarks>
		///
		public int ReadPermalockStatus(uint Bank, uint BlockPointer, uint BlockRange, string Password, out byte[] Mask)
		{
			tabItem.logger.TraceWPara(NortavioIscCore.TRACE_LEVEL_API, this.GetType() + "." + MethodBase.GetCurrentMethod().Name, NortavioIscCore.TRACE_LEVEL_API_PARA, "Bank=" + Bank + ", BlockPointer=" + BlockPointer + ", BlockRange=" + BlockRange);

			Mask = null;
			byte[] tmpMask = null;

			if (Password == null)
				throw new NortavioException("Password object is null!", NortavioIscCore.NORTAVIO_ERROR_BAD_PARAMETER);

			if (Password.Length > 0 && (Password.Length % 2) > 0)	// password has to be multiple of 2 bytes
				throw new NortavioException("Password length is unvalid!", NortavioIscCore.NORTAVIO_ERROR_INVALID_PASSWORD);

			if (BlockRange > 4)			// range must be <= 4
			{
				tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_ERROR, this.GetType() + "." + MethodBase.GetCurrentMethod().Name + " - Block Range > 4");
				return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;
			}
			if (Bank > 3)	// bank must be <= 3
			{
				tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_ERROR, this.GetType() + "." + MethodBase.GetCurrentMethod().Name + " - Invalid Bank Number");
				return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;
			}



			iscReader.SetData("03 10 27 01 01 00 00", NortavioIscCore.TRSMODE_UHF_OFF);		// transmitting mode off
			iscReader.SetData("03 10 27 01 01 05 01", true);					// set mode
			
			if (nonAddressedMode)
			{
				iscReader.SetData("03 10 27 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_NON_ADR);	// 'non-adressed'-mode
			}
			else
			{
				iscReader.SetData("03 10 27 01 01 00 03", NortavioIscCore.UHFMODE_SELECT_ADR_MODE);	// 'adressed'-mode
				if (tabItem.uid.Length != 8)
				{
					iscReader.SetData("03 10 27 01 01 04 01", true);				// set tag identifier
					iscReader.SetData("03 10 28 00 01 00 00", tabItem.uid.Length);
				}
				iscReader.SetData("03 10 113 00 96 00 00", tabItem.uid);
			}
			
			iscReader.SetData("03 10 28 01 01 00 00", NortavioIscCore.DATADESTINATION_ON_HOST);		// Data destination
			iscReader.SetData("03 10 28 01 01 00 02", Bank);									// source memory bank

			if (Password.Length > 0)
			{
				iscReader.SetData("03 10 28 01 01 07 01", true);
				iscReader.SetData("03 10 32 00 01 00 00", (byte)(Password.Length / 2));
				iscReader.SetData("03 10 32 01 31 00 00", Password);
			}
			
			iscReader.SetData("03 10 28 07 02 00 00", BlockPointer);					// block pointer
			iscReader.SetData("03 10 28 09 01 00 00", BlockRange);						// block range
			iscReader.SetData("03 10 27 00 01 00 00", NortavioIscCore.COMMAND_BLOCK_PERMALOCK_STATUS);			// COMMAND_BLOCK_PERMALOCK_STATUS

			int ret = iscReader.SendProtocol(NortavioIscCore.MEDIA_UHF_VDA4445_EPC_CLASS1_GEN2_PS);
			if (ret == NortavioIscCore.NORTAVIO_OK)
			{
				// read result
				iscReader.GetData("03 10 28 18 08 00 00", out tmpMask);
				// The result is cut to 2 bytes per requested block from the 8-byte field that was
				// read back. Example: a range of 3 returns 6 bytes.
				Mask = new byte[2 * BlockRange];

				for (int i=0; i<(2 * BlockRange); i++)
					Mask[i] = tmpMask[i];

			}
			else if (ret == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
				iscReader.GetData("03 10 11 28 01 00 00", out ISOErrorCode);

			return ret;
		}

		/// <summary>
		/// This method executes the untraceable command.
		/// </summary>
		/// 
		/// <param name="password">This value represents the password.</param>
		/// 
		/// <param name="uFlag">This value represents the U flag.</param>
		///  
		/// <param name="hide">This value represents the hide settings.</param>
		/// 
		/// <param name="range">This value represents the range.</param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method executes the untraceable command.</para></remarks>
		///
		public int Untraceable(string password, byte uFlag, uint hide, byte range)
		{
			int reqLen = 0;
			byte passwordLen = 0;
			byte[] reqData = new byte[256];
			byte[] rspData = new byte[32];
			int[] rspLen = { rspData.Length };

			// A password is required here. A null password throws NullReferenceException before
			// any check.
			if (password.Length == 0)
				return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;

			byte[] passwordBuf = FeHexConvert.HexStringToByteArray(password, 0, password.Length);

			// The password length goes into a single byte, so anything over 255 bytes is rejected.
			if (passwordBuf.Length > 255)
				return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;

			passwordLen = (byte)passwordBuf.Length;

			reqData[reqLen++] = 0x30; // command

			if(nonAddressedMode)
				reqData[reqLen++] = 0x20; // options
			else
			{
				// In addressed mode the options byte carries the tag ID, written as a length byte
				// followed by the UID bytes.
				byte tagIdLen = (byte)tabItem.uid.Length;
				reqData[reqLen++] = 0x31; // options
				reqData[reqLen++] = tagIdLen; // tagIdLen
				for(byte i=0; i < tagIdLen; i++)
					reqData[reqLen++] = tabItem.uid[i]; // tag id
			}
			
			// 0x80 comes before the password length byte, as in ReadBuffer.
			reqData[reqLen++] = 0x80; // passwordLen*
			reqData[reqLen++] = passwordLen;
			for(byte i=0; i < passwordLen; i++)
				reqData[reqLen++] = passwordBuf[i]; // password
			reqData[reqLen++] = uFlag; // uFlag
			// hide is sent as 2 bytes with the high byte first. Any higher bits are dropped.
			reqData[reqLen++] = (byte)((hide >> 8) & 0xFF); // hide (msb)
			reqData[reqLen++] = (byte)(hide & 0xFF);	  // hide (lsb)
			reqData[reqLen++] = range; // range


			int ret = FEISC_0xB3_EPCCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), reqData, reqLen, rspData, rspLen, 0);

			if(ret == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
				ISOErrorCode = rspData[0];

			return ret;
		}

		/// <summary>
		/// This method executes the authenticate command.
		/// </summary>
		/// 
		/// <param name="password">This value represents the password.</param>
		/// 
		/// <param name="authMode">This value represents the authenticate mode.</param>
		/// 
		/// <param name="CSI">This value represents the CSI.</param>
		/// 
		/// <param name="cryptoTime">This value represents the cryptoTime.</param>
		/// 
		/// <param name="msg">This value represents the msg byte array (max 92 bytes).</param>
		/// 
		/// <param name="rsp">This value represents the response Buffer.</param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method evecutes the authenticate command.</para></remarks>
		///

		public int Authenticate(string password, byte authMode, byte CSI, byte cryptoTime, byte[] msg, out byte[] rsp)
		{
			// The command code 0xB3 and the subcommand are passed on to the shared base overload,
			// which builds the request.
			return Authenticate(0xB3, 0x31, password, authMode, CSI, cryptoTime, 0x00, msg, out rsp);
		}

		/// <summary>
		/// This method executes the challenge command.
		/// </summary>
		/// 
		/// <param name="authMode">This value represents the authenticate mode.</param>
		/// 
		/// <param name="CSI">This value represents the CSI.</param>
		/// 
		/// <param name="cryptoTime">This value represents the cryptoTime.</param>
		/// 
		/// <param name="msg">This value represents the msg byte array (max 92 bytes).</param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method evecutes the challenge command.</para></remarks>
		///

		public int Challenge(byte authMode, byte CSI, byte cryptoTime, byte[] msg)
		{
			return Challenge(0xB3, 0x32, authMode, CSI, cryptoTime, 0x00, msg);
		}

		/// <summary>
		/// This method read tag data from the specified start address to numOfBits.
		/// </summary>
		/// 
		/// <param name="password">This value represents the password.</param>
		/// 
		/// <param name="startAddr">This value represents the start address for the next reading access.</param>
		/// 
		/// <param name="numOfBits">This value represents the desired number of bits to read.</param>
		/// 
		/// <param name="data">This value represents the data buffer.</param>
		/// 
		/// <returns>
		/// This method returns <see cref="NORTAVIO_OK">NORTAVIO_IL_OK</see> if the operation was successful.
		/// 
		/// If the operation fails the method returns an error code, see <see cref="NORTAVIO_ERRORS">NORTAVIO Errors</see>
		/// for description.
		/// </returns>
		///
		/// <remarks><para>This method read tag data from the specified start address to numOfBits.</para></remarks>
		///
		public int ReadBuffer(string password, uint startAddr, uint numOfBits, out byte[] data)
		{
			int retVal = 0;
			byte[] reqData = new byte[1024];
			byte[] rspData = new byte[1024];
			int reqLen = 0;
			int[] rspLen = { rspData.Length };
			byte i = 0;

			data = null;
			reqData[reqLen++] = 0x33; // command
			if(nonAddressedMode)
			{
				// nonAddressed mode
				if(password.Length == 0)
					reqData[reqLen++] = 0x00;	// no password
				else
					reqData[reqLen++] = 0x20;	// with password
			}
			else
			{
				// addressed mode
				byte uidLen = (byte)tabItem.uid.Length;
				// The options byte depends on both the addressing mode and whether a password is
				// present: 0x00 or 0x20 when non-addressed, 0x11 or 0x31 when addressed.
				if(password.Length == 0)
					reqData[reqLen++] = 0x11;	// no password
				else					
					reqData[reqLen++] = 0x31;	// with password

				reqData[reqLen++] = uidLen;
				for(i=0; i<uidLen; i++)
					reqData[reqLen++] = tabItem.uid[i];
			}

			if(0 < password.Length)
			{
				byte passwordLen = 0;
				byte[] passwordBuf = null;
				passwordBuf = FeHexConvert.HexStringToByteArray(password, 0, password.Length);

				if(passwordBuf == null || passwordBuf.Length < 0 || passwordBuf.Length > 255)
					return NortavioIscCore.NORTAVIO_ERROR_WRONG_PARAMS;
				passwordLen = (byte)passwordBuf.Length;

				reqData[reqLen++] = 0x80;	// password length (fix)
				reqData[reqLen++] = passwordLen;	// password Length
				for(i=0; i<passwordLen; i++)
					reqData[reqLen++] = passwordBuf[i];

			}


			// The address and the bit count are each cut to 16 bits and sent with the high byte
			// first. Values above 0xFFFF are lost.
			reqData[reqLen++] = (byte)((startAddr >> 8) & 0xFF);	// address H
			reqData[reqLen++] = (byte)(startAddr & 0xFF);			// address L

			reqData[reqLen++] = (byte)((numOfBits >> 8) & 0xFF);	// numOfBits H
			reqData[reqLen++] = (byte)(numOfBits & 0xFF);		// numOfBits L

			retVal = FEISC_0xB3_EPCCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), reqData, reqLen, rspData, rspLen, 0);
			// A negative value means a driver or transport failure with no response to parse, so
			// data stays null.
			if(retVal < 0)		// did not get a useful response
				return retVal;
			if(retVal == NortavioIscCore.NORTAVIO_ISC_ERROR_ISO18000_RESPONSE)
				ISOErrorCode = rspData[0];

			else if (retVal == NortavioIscCore.NORTAVIO_OK)
			{
				// do we have a response?
				int dataLen = (rspData[0] << 8) | rspData[1];
				if(2 + dataLen != rspLen[0])
					return NortavioIscCore.NORTAVIO_DLL_ERROR_READING_ISO_TABLE;

				data = new byte[dataLen];
				Array.Clear(data, 0, dataLen);
				for(int n=0; n<dataLen; n++)
					data[n] = rspData[2+n];
			}

			return retVal;
		}
	}
}

using System;
using System.Runtime.InteropServices;

namespace LORNEBEX.TagHandler
{
	/// <summary>
	/// This is the base for the MAXIM handlers. It adds only the error text lookup, and its default
	/// handler type is 0xE0000000.
	/// </summary>
	public class NortavioIscTagHandler_ISO15693_Maxim : NortavioIscTagHandler_ISO15693
	{
		public NortavioIscTagHandler_ISO15693_Maxim( NortavioIscReader iscReader, 
			NortavioIsoTableItem tabItem) : base( iscReader, 0xE0000000, tabItem)
		{
			this.tagName = "ISO 15693 : Maxim";
		}

		internal NortavioIscTagHandler_ISO15693_Maxim( NortavioIscReader iscReader, 
			uint tagHandlerType, NortavioIsoTableItem tabItem) : base( iscReader, tagHandlerType, tabItem)
		{
			this.tagName = "ISO 15693 : Maxim";
		}

		/// <summary>
		/// This maps a transponder error code, as found in ISOErrorCode, to text. An unknown code
		/// returns an empty string, not null.
		/// </summary>
		public string GetErrorText(byte ErrorCode)
		{
			switch (ErrorCode)
			{
				case 0x01:
					return "The memory block is write protected";
				case 0x02:
					return "The memory block is read protected";
				case 0x03:
					return "The memory block is read protected and write protected";
				case 0x50:
					return "The memory page involved in the computation did not end with a correct 8-bit CRC";
				case 0x10:
					return "Invalid block number";
				case 0x11:
					return "Already locked";
				case 0x12:
					return "Write access failed because block is locked";
				case 0x13:
					return "Power failure during generate secret";
				case 0xA0:
					return "Invalid generate secret control code";
				case 0xA1:
					return "The computed secret was not locked because secret locking was not enabled";
				case 0xA2:
					return "Invalid compute page MAC page number";
				case 0xA3:
					return "No valid data in read/write buffer";
				case 0xA4:
					return "Copy buffer block number mismatch";
				case 0xA6:
					return "Copy buffer invalid MAC";
				case 0xA7:
					return "Secret in memory corrupted";
				case 0xA8:
					return "The computed secret was not locked because secret locking was not enabled in conjunction with 8-bit page CRC";
				default:
					return ""; 
			}
		}
	}

	/// <summary>
	/// This is the tag handler class for ISO Multiprotocol/Standard Multipurpose Read/Write 
	/// Transponders MAX66100
	/// </summary>
	public class NortavioIscTagHandler_ISO15693_Maxim_MAX66100 : NortavioIscTagHandler_ISO15693_Maxim
	{
		/// <summary>
		/// Create a tag handler for ISO Multiprotocol/Standard Multipurpose Read/Write 
		/// Transponder MAX66100
		/// </summary>
		/// <param name="iscReader">A NortavioIscReader instance that provides protocol functions for the reader</param>
		/// <param name="tabItem">Reference to the tag ID containing an ISO Multiprotocol/Standard Multipurpose
		/// Read/Write Transponders MAX66100</param>
		public NortavioIscTagHandler_ISO15693_Maxim_MAX66100( NortavioIscReader iscReader, 
			NortavioIsoTableItem tabItem) : base( iscReader, 0xE0000000, tabItem)
		{
			this.tagName = "ISO 15693 : Maxim MAX66100";
		}

		internal NortavioIscTagHandler_ISO15693_Maxim_MAX66100( NortavioIscReader iscReader, 
			uint tagHandlerType, NortavioIsoTableItem tabItem) : base( iscReader, tagHandlerType, tabItem)
		{
			this.tagName = "ISO 15693 : Maxim MAX66100";
		}
	} 


	/// <summary>
	/// This is the tag handler class for ISO Multiprotocol/Standard Multipurpose Read/Write 
	/// Transponders MAX66120
	/// </summary>
	public class NortavioIscTagHandler_ISO15693_Maxim_MAX66120 : NortavioIscTagHandler_ISO15693_Maxim
	{
		/// <summary>
		/// This calls the native transparent-command function of the feisc library. The response
		/// length is returned through the one-element int array.
		/// </summary>
		[DllImport("feisc", EntryPoint = "FEISC_0xBF_ISOTranspCmd", CharSet = CharSet.Ansi)]
		private static extern int FEISC_0xBF_ISOTranspCmd(int iReaderHnd, byte cBusAdr, int iMode, 
			int iRspLength, byte[] cReqData, int iReqLen, byte[] cRspData, int[] iRspLen, int iDataFormat);

		/// <summary>
		/// Create a tag handler for ISO Multiprotocol/Standard Multipurpose Read/Write 
		/// Transponder MAX66120
		/// </summary>
		/// <param name="iscReader">A NortavioIscReader instance that provides protocol functions for the reader</param>
		/// <param name="tabItem">Reference to the tag ID containing an ISO Multiprotocol/Standard Multipurpose
		/// Read/Write Transponders MAX66120</param>
		public NortavioIscTagHandler_ISO15693_Maxim_MAX66120( NortavioIscReader iscReader, 
			NortavioIsoTableItem tabItem) : base( iscReader, 0xE0000000, tabItem)
		{
			this.tagName = "ISO 15693 : Maxim MAX66120";
		}

		internal NortavioIscTagHandler_ISO15693_Maxim_MAX66120( NortavioIscReader iscReader, 
			uint tagHandlerType, NortavioIsoTableItem tabItem) 
			: base( iscReader, tagHandlerType, tabItem)
		{
			this.tagName = "ISO 15693 : Maxim MAX66120";
		}

		/// <summary>
		/// Read a single block of a MAX66120 transponder
		/// USE THIS SAME COMMANDS WITH CARE. INCORRECT USE CAN DESTROY THE TRANSPONDER!!!
		/// </summary>
		/// <param name="RequestFlags">Flag Bit 10LsMcHhIis<br/>
		/// Memory protections are ignored if 1</param>
		/// <param name="BlockNumber">Block address in TAG range is between 0 and 17</param>
		/// <param name="ResponseFlags">ucResponseFlags - Flag Bit 10XXXKaA</param>
		/// <param name="SecurityStatus">if Flag Bit 7 is 1 the buysyte</param>
		/// <param name="MemoryData">Read memory block data</param>
		/// <returns>If no error occurred, the method returns 0. In case of an ISO transponder error, 
		/// FEISC_MFC_ERROR will be returned. In this situation you can test for each ISO error code.</returns>
		public int ReadSingleBlock(byte RequestFlags, byte BlockNumber, out byte ResponseFlags, 
			out byte SecurityStatus,	out byte[] MemoryData)
		{
			ResponseFlags = 0x00;
			SecurityStatus = 0x00;
			MemoryData = new byte[8];

			//constants
			const byte cCRCByte = 0x02;		//always set to 2
			const byte ISO_READ_SINGLE = 0x20;	//Command Read Single Block

			// Flag bits 0x20 (addressed) and 0x10 (select) are mutually exclusive here. If both
			// are set, the call returns -106 without sending anything.
			if ((RequestFlags & 0x30) == 0x30)
				return -106;
			if( (BlockNumber < 0) || (BlockNumber > 18))
				return -106;
			int iCmdLen = 5;
			// In addressed mode the 8-byte UID sits between the command byte and the block number.
			// A 5-byte frame therefore grows to 13 bytes.
			if((RequestFlags & 0x20) == 0x20)
			{
				iCmdLen = iCmdLen + 8;
			}
			byte[] cCmd = new byte[iCmdLen];
			int[] iCmdRspLen = new int[1];
			byte[] cRspData  = new byte[256];
			int	iOffset = 0;

			cCmd[0] = cCRCByte;
			cCmd[1] = (byte)(0x1F);
			// The mask 0x73 drops bits 0x80, 0x08 and 0x04 of the caller's flags before they are
			// sent.
			cCmd[2] = (byte)(RequestFlags & 0x73);
			cCmd[3] = (ISO_READ_SINGLE);

			if((RequestFlags & 0x20) == 0x20)
			{
				for(int iInd = 0; iInd < 8; iInd++)
				{
					// The UID is copied in reverse order into bytes 4 to 11. For example, uid[0]
					// lands in cCmd[11] and uid[7] lands in cCmd[4].
					cCmd[11 - iInd] = tabItem.uid[iInd];                      
				}
			}
			// The block number is always the last byte. That is byte 4 in non-addressed mode and
			// byte 12 in addressed mode.
			cCmd[iCmdLen - 1] = BlockNumber;				
		
			ISOErrorCode = 0x00;
			//reset error code
			int errCode = FEISC_0xBF_ISOTranspCmd( iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 
				2, 88, cCmd, iCmdLen, cRspData, iCmdRspLen, 0);
			// On a 0x95 reply, the first response byte is the transponder error code, not response
			// flags.
			if (errCode == 0x95)
			{
				ISOErrorCode = cRspData[0];
			}
			else if (errCode == 0)
			{
				ResponseFlags = cRspData[0];
				// Data is taken only when the response flags are 0. Otherwise MemoryData stays all
				// zero.
				if (ResponseFlags == 0x00)
				{
					// When bit 0x40 was requested, a security status byte precedes the data. This
					// shifts the 8 data bytes from offset 1 to offset 2.
					if ((RequestFlags & 0x40) == 0x40)
					{
						SecurityStatus = cRspData[1];
						iOffset = iOffset + 1;
					}
					for (int iInd = 0; iInd < 8; iInd++)
					{
						MemoryData[iInd] = cRspData[1 + iOffset + iInd];
					}
				}
			}

			return errCode;
		}

		/// <summary>
		/// This is the write single block command to access a LORNEBEX i-scan transponder of type MAX66120.
		/// USE THIS SAME COMMAND WITH CARE. INCORRECT USE CAN PERMANENTLY DAMAGE THE TRANSPONDER!!!
		/// </summary>
		/// <param name="RequestFlags">Flag Bit 10LsMcHhIis; Memory protections are ignored if 1</param>
		/// <param name="BlockNumber">Block address in TAG range is between 0 and 17</param>
		/// <param name="ucResponseFlags">The flag bit indicates success of operation</param>
		/// <returns>If no error occurred, the method returns 0. In case of an ISO transponder error, 
		/// FEISC_MFC_ERROR will be returned. In this situation you can test for each ISO error code.</returns>
		private int WriteSingleBlock(byte RequestFlags, byte BlockNumber, byte[] NewBlockData,
			out byte ucResponseFlags)
		{
			ucResponseFlags = 0x00;

			const byte cCRCByte = 0x02;		//always set to 2
			const byte ISO_WRITE_SINGLE = 0x21;	//Command write Single Block

			if ((RequestFlags & 0x30) == 0x30)
				return -106;
			// Unlike the read and lock methods, this accepts only blocks 0 to 17. Since a byte is
			// never negative, only the upper bound is ever checked.
			if( (BlockNumber < 0) || (BlockNumber > 17))
				return -106;
			// The frame is the 4 header bytes, the block number and 8 data bytes, which makes 13.
			// Addressed mode adds 8 UID bytes, making 21.
			int iCmdLen = 13;
			if((RequestFlags & 0x20) == 0x20)
			{
				iCmdLen = iCmdLen + 8;
			}
			byte[] cCmd = new byte[iCmdLen];
			int[] iCmdRspLen = new int[1];
			byte[] cRspData  = new byte[256];

			cCmd[0] = cCRCByte;
			cCmd[1] = (byte)(0x40);  	//maxim command code
			cCmd[2] = (byte)(RequestFlags & 0x73);
			cCmd[3] = (ISO_WRITE_SINGLE);
			if((RequestFlags & 0x20) == 0x20)
			{
				for(int iInd = 0; iInd < 8; iInd++)
				{
					cCmd[11 - iInd] =  tabItem.uid[iInd];                
				}
			}
			// The block number sits 9 bytes from the end, right before the data. In addressed mode
			// that is byte 12, after the UID.
			cCmd[iCmdLen - 9] = BlockNumber;
			for(int iInd = 0; iInd < 8; iInd++)
			{
				// NewBlockData must hold at least 8 bytes. Any bytes beyond the first 8 are
				// ignored.
				cCmd[iCmdLen - 8 + iInd] = NewBlockData[iInd];
			}
			ISOErrorCode = 0x00;
			//reset error code
			int errCode = FEISC_0xBF_ISOTranspCmd( iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 
				2, 24, cCmd, iCmdLen, cRspData, iCmdRspLen, 0);
			if (errCode == 0x95)
			{
				ISOErrorCode = cRspData[0];
			}
			else if (errCode == 0)
			{
				ucResponseFlags = cRspData[0];
			}
			
			return errCode;
		}

		/// <summary>
		/// This is the lock single block command to protect a MAX66120 transponder memory block 
		/// from overwriting and erasing. If there are an amount of blocks to lock, we recommend 
		/// to use the version 2 of the Multiple Write command.
		/// WARNING: The lock operation cannot be undone!!!
		/// </summary>
		/// <param name="RequestFlags">Flag Bit 10LsMcHhIis; Memory protections are ignored if 1</param>
		/// <param name="BlockNumber">Block address in TAG range is between 0 and 18</param>
		/// <param name="ResponseFlags">The flag bit indicates success of operation</param>
		/// <returns>If no error occurred, the method returns 0. In case of an ISO transponder error, 
		/// FEISC_MFC_ERROR will be returned. In this situation you can test for each ISO error code.</returns>
		private int LockBlock(byte RequestFlags, byte BlockNumber, out byte ResponseFlags)
		{
			ResponseFlags = 0x00;

			const byte cCRCByte = 0x02;		//always set to 2
			const byte ISO_LOCK_SINGLE = 0x22;		//Command lock single block

			if ((RequestFlags & 0x30) == 0x30)
				return -106;
			if ((BlockNumber < 0) || (BlockNumber > 18))
				return -106;
			// The layout matches ReadSingleBlock, with the block number last, but the byte after
			// the CRC selector is 0x40 as in WriteSingleBlock.
			int iCmdLen = 5;
			if ((RequestFlags & 0x20) == 0x20)
			{
				iCmdLen = iCmdLen + 8;
			}
			byte[] cCmd = new byte[iCmdLen];
			int[] iCmdRspLen = new int[1];
			byte[] cRspData = new byte[256];

			cCmd[0] = cCRCByte;
			cCmd[1] = (byte)(0x40);  	//maxim command code
			cCmd[2] = (byte)(RequestFlags & 0x73);
			cCmd[3] = (ISO_LOCK_SINGLE);
			if ((RequestFlags & 0x20) == 0x20)
			{
				for (int iInd = 0; iInd < 8; iInd++)
				{
					cCmd[11 - iInd] = tabItem.uid[iInd];
				}
			}
			cCmd[iCmdLen - 1] = BlockNumber;
		
			ISOErrorCode = 0x00;
			//reset error code
			int errCode = FEISC_0xBF_ISOTranspCmd( iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 
				2, 24, cCmd, iCmdLen, cRspData, iCmdRspLen, 0);
			if (errCode == 0x95)
			{
				ISOErrorCode = cRspData[0];
			}
			else if (errCode == 0)
			{
				ResponseFlags = cRspData[0];
			}
			return errCode;
		}

		/// <summary>
		/// This is the custom read block command to access a MAX66120 transponder
		/// USE THIS SAME COMMAND WITH CARE. INCORRECT USE CAN DESTROY THE TRANSPONDER!!!
		/// </summary>
		/// <param name="RequestFlags">Flag Bit 10LsMcHhIis<br/>
		/// Memory protections are ignored if 1</param>
		/// <param name="BlockNumber">Block address in TAG range is between 0 and 17</param>
		/// <param name="ResponseFlags">ucResponseFlags - Flag Bit 10XXXKaA</param>
		/// <param name="SecurityStatus">if Flag Bit 7 is 1 the buysyte</param>
		/// <param name="MemoryData">Read memory block data</param>
		/// <param name="IntegrityBytes">Integrity Byte of the block.</param>
		/// <returns>If no error occurred, the method returns 0. In case of an ISO transponder error, 
		/// FEISC_MFC_ERROR will be returned. In this situation you can test for each ISO error code.</returns>
		public int CustomReadBlock(byte RequestFlags, byte BlockNumber, out byte ResponseFlags, 
			out byte SecurityStatus,	out byte[] MemoryData, out byte[] IntegrityBytes)
		{
			ResponseFlags = 0x00;
			SecurityStatus = 0x00;
			MemoryData = new byte[8];
			IntegrityBytes = new byte[2];

			//constants
			const byte cCRCByte = 0x02;		//always set to 2
			const byte ISO_CUSTOM_READ = 0xA4;	//Command Custom Read Block
			const byte ISO_IC_MFG = 0x2B;	//Manufacture code

			if ((RequestFlags & 0x30) == 0x30)
				return -106;
			if( (BlockNumber < 0) || (BlockNumber > 18))
				return -106;
			// One byte more than ReadSingleBlock, for the manufacturer code at index 4. As a
			// result, the UID and block number each shift by one.
			int iCmdLen = 6;
			if((RequestFlags & 0x20) == 0x20)
			{
				iCmdLen = iCmdLen + 8;
			}
			byte[] cCmd = new byte[iCmdLen];
			int[] iCmdRspLen = new int[1];
			byte[] cRspData  = new byte[256];
			int	iOffset = 0;

			cCmd[0] = cCRCByte;
			cCmd[1] = (byte)(0x1F);
			cCmd[2] = (byte)(RequestFlags & 0x73);
			cCmd[3] = (ISO_CUSTOM_READ);
			cCmd[4] = ISO_IC_MFG;

			if((RequestFlags & 0x20) == 0x20)
			{
				for(int iInd = 0; iInd < 8; iInd++)
				{
					// With the extra manufacturer byte, the reversed UID fills bytes 5 to 12, so
					// uid[0] lands in cCmd[12].
					cCmd[12 - iInd] = tabItem.uid[iInd];                      
				}
			}
			cCmd[iCmdLen - 1] = BlockNumber;				
		
			ISOErrorCode = 0x00;
			//reset error code
			int errCode = FEISC_0xBF_ISOTranspCmd( iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 
				2, 104, cCmd, iCmdLen, cRspData, iCmdRspLen, 0);
			if (errCode == 0x95)
			{
				ISOErrorCode = cRspData[0];
			}
			else if (errCode == 0)
			{
				ResponseFlags = cRspData[0];
				if (ResponseFlags == 0x00)
				{
					if ((RequestFlags & 0x40) == 0x40)
					{
						SecurityStatus = cRspData[1];
						iOffset = iOffset + 1;
					}
					for (int iInd = 0; iInd < 8; iInd++)
					{
						MemoryData[iInd] = cRspData[1 + iOffset + iInd];
					}
					// The two integrity bytes follow the 8 data bytes. That puts them at 9 and 10,
					// or at 10 and 11 when a security status byte precedes the data.
					IntegrityBytes[0] = cRspData[9 + iOffset];
					IntegrityBytes[1] = cRspData[10 + iOffset];
				}
			}

			return errCode;
		}
	}
}

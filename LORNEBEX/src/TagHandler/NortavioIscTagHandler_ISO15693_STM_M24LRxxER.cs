using System;

using LORNEBEX;

namespace LORNEBEX.TagHandler
{
	/// <summary>	
	///	NORTAVIO ISC tag handler class (transponder handler) for the following tags: 
	/// ISO 15693-3 / STM M24LR family (EEPROM wireless tags). 
	/// </summary>
	public class NortavioIscTagHandler_ISO15693_STM_M24LRxxER : NortavioIscTagHandler_ISO15693_STM_M24LR64R
	{
		/// <summary>
		///	
		///	Constructor
		///	
		///	@param iscReader
		///	ISC reader object.
		///	@param tabItem
		///	Table item object which defines the tag type the transponder
		///	reader (iscAdapter) shall run.
		/// </summary>
		public	NortavioIscTagHandler_ISO15693_STM_M24LRxxER(NortavioIscReader iscReader, NortavioIsoTableItem tabItem) : base(iscReader, 0xE00202C0, tabItem) 
		{
			// Only the upper six bits of the third UID byte pick the chip name; the low two bits
			// are masked off, so e.g. 0x5D and 0x5F also give M24LR64E-R. Any other value falls
			// back to the generic xxE-R name.
			if ((tabItem.uid[2] & 0xFC) == 0x5C)
				tagName = "ISO 15693 : STM M24LR64E-R";
			else if ((tabItem.uid[2] & 0xFC) == 0x4C)
				tagName = "ISO 15693 : STM M24LR16E-R";
			else if ((tabItem.uid[2] & 0xFC) == 0x58)
				tagName = "ISO 15693 : STM M24LR04E-R";
			else
				tagName = "ISO 15693 : STM M24LRxxE-R";
		}

		/// <summary>	
		///	Constructor
		///	ONLY FOR INTERNAL USE!!
		///	
		///	@param iscReader
		///	ISC reader object.
		///	@param tagHandlerType
		///	Auto detected tag handler type.
		///	@param tabItem
		///	Table item object which defines the tag type the transponder
		///	reader (iscAdapter) shall run.
		/// </summary>
		internal	NortavioIscTagHandler_ISO15693_STM_M24LRxxER(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem) : base(iscReader, tagHandlerType, tabItem) 
		{
			// Same name selection as the public constructor, kept separate because the handler
			// type here comes from auto detection rather than the fixed type code.
			if ((tabItem.uid[2] & 0xFC) == 0x5C)
				tagName = "ISO 15693 : STM M24LR64E-R";
			else if ((tabItem.uid[2] & 0xFC) == 0x4C)
				tagName = "ISO 15693 : STM M24LR16E-R";
			else if ((tabItem.uid[2] & 0xFC) == 0x58)
				tagName = "ISO 15693 : STM M24LR04E-R";
			else
				tagName = "ISO 15693 : STM M24LRxxE-R";
		}
		/// <summary>
		/// This function splits the selected command and attaches the split
		/// arguments with the command to the ISO protocol array. After that
		/// the ISO protocol with all arguments will be send to the reader, and
		/// if a response is expected, the response will be filled into the 
		/// members of this handler instance.
		/// </summary>
		/// <param name="Data">read EH_CFG byte (Data)</param>
		/// <returns>NORTAVIO_OK if all is right, otherwise corresponding error code</returns>
		public	int ReadCfg(out byte Data)
		{
			int status;

			Data = 0;
			// The command code goes in first; the flags byte below is then set by one of three
			// addressing branches and must match whether a UID is attached.
			iscReader.SetData("03 10 11 00 01 00 00", 0xA0);
			iscReader.SetData("03 10 11 01 01 00 00", 0x00);
			// Non-addressed mode wins over a selected tag: the flags byte becomes 0x00 and no UID
			// is sent even if the table item is selected.
			if (nonAddressedMode == true)
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x00);
			}
			else if (tabItem.isSelected == true)
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x02);
			}
			else
			{
				// Addressed mode (flags 0x01) is the only branch that also writes the 8-byte UID;
				// the other two modes leave that field unset.
				iscReader.SetData("03 10 11 01 01 00 03", 0x01);
				iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
			}
			iscReader.SetData("03 10 11 02 01 00 00", 0x02);

			ISOErrorCode = 0;
			// Status 0x95 means the tag itself answered with an error, so only then is the ISO
			// error code read back; on any other failure ISOErrorCode stays 0 and Data stays 0.
			status = iscReader.SendProtocol(0xB1);

			if (status == Nortavio.OK)
				iscReader.GetData("03 10 13 29 01 00 00", out Data);
			else
			if (status == 0x95)
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);

			return status;
		}
		/// <summary>
		/// This function splits the selected command and attaches the split
		/// arguments with the command to the ISO protocol array. After that
		/// the ISO protocol with all arguments will be send to the reader, and
		/// if a response is expected, the response will be filled into the 
		/// members of this handler instance.
		/// </summary>
		/// <param name="Data">EH_CFG byte to write (Data)</param>
		/// <returns>NORTAVIO_OK if all is right, otherwise corresponding error code</returns>
		public	int WriteEHCfg(byte Data)
		{
			iscReader.SetData("03 10 11 00 01 00 00", 0xA1);
			iscReader.SetData("03 10 11 01 01 00 00", 0x00);
			if (nonAddressedMode == true)
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x00);
			}
			else if (tabItem.isSelected == true)
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x02);
			}
			else
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x01);
				iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
			}
			iscReader.SetData("03 10 11 02 01 00 00", 0x02);

			// The byte to write is placed in the request data field before sending; the three
			// write methods share this layout and differ only in command code.
			iscReader.SetData("03 10 13 28 01 00 00", Data);

			ISOErrorCode = 0;
			int status = iscReader.SendProtocol(0xB1);
			if (status == 0x95)
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);

			return status;
		}
		/// <summary>
		/// This function splits the selected command and attaches the split
		/// arguments with the command to the ISO protocol array. After that
		/// the ISO protocol with all arguments will be send to the reader, and
		/// if a response is expected, the response will be filled into the 
		/// members of this handler instance.
		/// </summary>
		/// <param name="Data">SetResetEH_EN byte to write (Data)</param>
		/// <returns>NORTAVIO_OK if all is right, otherwise corresponding error code</returns>
		public	int SetRstEHEn(byte Data)
		{
			iscReader.SetData("03 10 11 00 01 00 00", 0xA2);
			iscReader.SetData("03 10 11 01 01 00 00", 0x00);
			if (nonAddressedMode == true)
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x00);
			}
			else if (tabItem.isSelected == true)
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x02);
			}
			else
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x01);
				iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
			}
			iscReader.SetData("03 10 11 02 01 00 00", 0x02);

			// Same request layout as WriteEHCfg but with command code 0xA2; only the code tells
			// the tag which register is meant.
			iscReader.SetData("03 10 13 28 01 00 00", Data);

			ISOErrorCode = 0;
			int status = iscReader.SendProtocol(0xB1);
			if (status == 0x95)
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);

			return status;
		}
		/// <summary>
		/// This function splits the selected command and attaches the split
		/// arguments with the command to the ISO protocol array. After that
		/// the ISO protocol with all arguments will be send to the reader, and
		/// if a response is expected, the response will be filled into the 
		/// members of this handler instance.
		/// </summary>
		/// <param name="Data">read byte of SetResetEH_EN (Data)</param>
		/// <returns>NORTAVIO_OK if all is right, otherwise corresponding error code</returns>
		public	int CheckEHEn(out byte Data)
		{
			int status;

			Data = 0;
			iscReader.SetData("03 10 11 00 01 00 00", 0xA3);
			iscReader.SetData("03 10 11 01 01 00 00", 0x00);
			if (nonAddressedMode == true)
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x00);
			}
			else if (tabItem.isSelected == true)
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x02);
			}
			else
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x01);
				iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
			}
			iscReader.SetData("03 10 11 02 01 00 00", 0x02);

			ISOErrorCode = 0;
			// On failure Data keeps the 0 set at entry, so callers must check the status rather
			// than the returned byte.
			status = iscReader.SendProtocol(0xB1);

			if (status == Nortavio.OK)
				iscReader.GetData("03 10 13 29 01 00 00", out Data);
			else
			if (status == 0x95)
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);

			return status;
		}
		/// <summary>
		/// This function splits the selected command and attaches the split
		/// arguments with the command to the ISO protocol array. After that
		/// the ISO protocol with all arguments will be send to the reader, and
		/// if a response is expected, the response will be filled into the 
		/// members of this handler instance.
		/// </summary>
		/// <param name="Data">DO_CFG byte to write (Data)</param>
		/// <returns>NORTAVIO_OK if all is right, otherwise corresponding error code</returns>
		public int WriteDOCfg(byte Data)
		{
			iscReader.SetData("03 10 11 00 01 00 00", 0xA4);
			iscReader.SetData("03 10 11 01 01 00 00", 0x00);
			if (nonAddressedMode == true)
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x00);
			}
			else if (tabItem.isSelected == true)
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x02);
			}
			else
			{
				iscReader.SetData("03 10 11 01 01 00 03", 0x01);
				iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
			}
			iscReader.SetData("03 10 11 02 01 00 00", 0x02);

			// Uses command code 0xA4 with the same one-byte payload as the other M24LR write
			// commands.
			iscReader.SetData("03 10 13 28 01 00 00", Data);

			ISOErrorCode = 0;
			int status = iscReader.SendProtocol(0xB1);
			if (status == 0x95)
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);

			return status;
		}
	}
}

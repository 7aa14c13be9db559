using System;

using LORNEBEX;

namespace LORNEBEX.TagHandler
{
	/// <summary>	
	///	NORTAVIO ISC tag handler class (transponder handler) for the following tags: 
	/// ISO 15693-3 / Texas Instruments Tag-it HF-I Pro / Standard (RFID tags). 
	/// </summary>
	public class NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Pro : NortavioIscTagHandler_ISO15693_TI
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
		public	NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Pro(NortavioIscReader iscReader, NortavioIsoTableItem tabItem) : base(iscReader, 0xE007E000, tabItem) 
		{
			// Handler for Tag-it HF-I Pro / Standard; it adds kill and password-protected write.
			tagName = "ISO 15693 : TI Tag-it HF-I Pro / Standard";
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
		internal	NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Pro(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem) : base(iscReader, tagHandlerType, tabItem) 
		{
			tagName = "ISO 15693 : TI Tag-it HF-I Pro / Standard";
		}
		/// <summary>
		/// This function splits the selected command and attaches the split
		/// arguments with the command to the ISO protocol array. After that
		/// the ISO protocol with all arguments will be send to the reader, and
		/// if a response is expected, the response will be filled into the 
		/// members of this handler instance.
		/// </summary>
		/// <param name="Password">password of the tag (Password)</param>
		/// <returns>NORTAVIO_OK if all is right, otherwise corresponding error code</returns>
		public	int Kill(string Password)
		{
			iscReader.SetData("03 10 11 00 01 00 00", 0xA4);
			iscReader.SetData("03 10 11 01 01 00 00", 0x00);
			// These commands always use addressed mode with the tag UID and ignore
			// nonAddressedMode and the selected state.
			iscReader.SetData("03 10 11 01 01 00 03", 0x01);
			iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);

			// The password string fills a 4-byte field, so it is expected as 8 hex digits.
			iscReader.SetData("03 10 12 00 04 00 00", Password);

			iscReader.SetData("03 10 11 00 01 00 00", 0xA4);
			iscReader.SetData("03 10 11 02 01 00 00", 0x07);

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
		/// <param name="Password">password of the tag (Password)</param>
		/// <param name="DataBlockAddress">block address which shall be written (DataBlockAddress)</param>
		/// <param name="Data">data to write into the block (Data)</param>
		/// <returns>NORTAVIO_OK if all is right, otherwise corresponding error code</returns>
		public	int WriteSingleBlockPwd(string Password, byte DataBlockAddress, byte[] Data)
		{
			if (Data == null)
				return -121;

			iscReader.SetData("03 10 11 00 01 00 00", 0xA5);
			iscReader.SetData("03 10 11 01 01 00 00", 0x00);
			iscReader.SetData("03 10 11 01 01 00 03", 0x01);
			iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);

			iscReader.SetData("03 10 12 00 04 00 00", Password);

			iscReader.SetData("03 10 11 14 01 00 00", DataBlockAddress);
			// The block data fills a 4-byte field, matching this tag's block size.
			iscReader.SetData("03 10 11 15 04 00 00", Data);

			iscReader.SetData("03 10 11 00 01 00 00", 0xA5);
			iscReader.SetData("03 10 11 02 01 00 00", 0x07);

			ISOErrorCode = 0;
			int status = iscReader.SendProtocol(0xB1);
			if (status == 0x95)
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);

			return status;
		}
	}
}

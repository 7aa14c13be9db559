using System;

using LORNEBEX;

namespace LORNEBEX.TagHandler
{
	/// <summary>	
	///	NORTAVIO ISC tag handler class (transponder handler) for the following tags: 
	/// ISO 15693-3 / Texas Instruments Tag-it HF-I Plus (RFID tags). 
	/// </summary>
	public class NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Plus : NortavioIscTagHandler_ISO15693_TI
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
		public	NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Plus(NortavioIscReader iscReader, NortavioIsoTableItem tabItem) : base(iscReader, 0xE0078000, tabItem) 
		{
			// Handler for Tag-it HF-I Plus; it adds the two-block write and lock commands.
			tagName = "ISO 15693 : TI Tag-it HF-I Plus";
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
		internal	NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Plus(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem) : base(iscReader, tagHandlerType, tabItem) 
		{
			tagName = "ISO 15693 : TI Tag-it HF-I Plus";
		}
		/// <summary>
		/// This function splits the selected command and attaches the split
		/// arguments with the command to the ISO protocol array. After that
		/// the ISO protocol with all arguments will be send to the reader, and
		/// if a response is expected, the response will be filled into the 
		/// members of this handler instance.
		/// </summary>
		/// <param name="DataBlockAddress">starting block address which shall be written (DataBlockAddress)</param>
		/// <param name="BlockSize">all target blocks have the same block size (BlockSize)</param>
		/// <param name="EvenData">data to write into consecutive even blocks (EvenData)</param>
		/// <param name="OddData">data to write into consecutive odd blocks (OddData)</param>
		/// <returns>NORTAVIO_OK if all is right, otherwise corresponding error code</returns>
		public	int Write2Blocks(byte DataBlockAddress, byte BlockSize, byte[] EvenData, byte[] OddData)
		{
			// need both arrays
			if ((EvenData == null) || (OddData == null))
				return -121;

			// Setting the command code before the flags and again just before sending leaves it at
			// 0xA2 whatever the intervening fields wrote.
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

			iscReader.SetData("03 10 11 14 01 00 00", DataBlockAddress);
			iscReader.SetData("03 10 13 02 01 00 00", BlockSize);
			// Even and odd data go into separate 4-byte fields of the request.
			iscReader.SetData("03 10 13 03 04 00 00", EvenData);
			iscReader.SetData("03 10 13 07 04 00 00", OddData);

			iscReader.SetData("03 10 11 00 01 00 00", 0xA2);
			// Both two-block commands set this field to 0x07 rather than the 0x02 used by the
			// M24LR commands.
			iscReader.SetData("03 10 11 02 01 00 00", 0x07);

			ISOErrorCode = 0;
			int status = iscReader.SendProtocol(0xB1);
			// Status 0x03 reports only a failing block address. Status 0x95 also carries the tag's
			// ISO error code, so both values are read back.
			if (status == 0x03)
                iscReader.GetData("03 10 17 27 01 00 00", out errorDBAddress);
            else if (status == 0x95)
			{
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
                iscReader.GetData("03 10 17 27 01 00 00", out errorDBAddress);
			}

			return status;
		}
		/// <summary>
		/// This function splits the selected command and attaches the split
		/// arguments with the command to the ISO protocol array. After that
		/// the ISO protocol with all arguments will be send to the reader, and
		/// if a response is expected, the response will be filled into the 
		/// members of this handler instance.
		/// </summary>
		/// <param name="DataBlockAddress">block address of the first of two blocks which shall be locked (DataBlockAddress)</param>
		/// <returns>NORTAVIO_OK if all is right, otherwise corresponding error code</returns>
		public	int Lock2Blocks(byte DataBlockAddress)
		{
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

			// Only the first block address is sent; the command covers that block and the one
			// after it.
			iscReader.SetData("03 10 11 14 01 00 00", DataBlockAddress);

			iscReader.SetData("03 10 11 00 01 00 00", 0xA3);
			iscReader.SetData("03 10 11 02 01 00 00", 0x07);

			ISOErrorCode = 0;
			int status = iscReader.SendProtocol(0xB1);
			if (status == 0x03)
                iscReader.GetData("03 10 17 27 01 00 00", out errorDBAddress);
            else if (status == 0x95)
			{
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
                iscReader.GetData("03 10 17 27 01 00 00", out errorDBAddress);
			}

			return status;
		}
	}
}

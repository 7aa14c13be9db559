using LORNEBEX;
using System;
using System.Runtime.InteropServices;

namespace LORNEBEX.TagHandler
{
	/// <summary>
	/// Handler for ST25DV tags. Unlike the M24LR handler it builds each request frame by hand and
	/// sends it straight through the native 0xB1 call instead of through reader table fields.
	/// </summary>
	public class NortavioIscTagHandler_ISO15693_STM_ST25DVxxK : NortavioIscTagHandler_ISO15693_STM
	{
		/** Definition for STM tags which are handled by this class */
		private const byte NORTAVIO_ISO15693_ST25_UID_LEN		= 8;
		/// <summary>
		/// Passwords are 8 bytes; WritePassword and PresentPassword enforce this by checking the
		/// converted length against 8.
		/// </summary>
		private const byte NORTAVIO_ISO15693_ST25_PWD_LEN		= 8;
		/** Size of mailbox in bytes */
		private const int NORTAVIO_ISO15693_ST25_MAILBOX_SIZE		= 256;
        /// <summary>
        /// Declared but not referenced by any method in this class; the manufacturer byte is not
        /// written into these request frames.
        /// </summary>
        private const byte NORTAVIO_ISC_ISO_MFR_STM				= (byte)0x02;
		/// <summary>
		/// FEISC_0xB1_ISOCustAndPropCmd is the function to send STM commands to a reader.
		/// </summary>
		/// <param name="readerHnd">reader handle object of the target reader</param>
		/// <param name="busAdr">address of the target reader</param>
		/// <param name="mode">frame mode which is ISO 15693 here</param>
		/// <param name="reqData">protocol to send and required input parameters of the command</param>
		/// <param name="reqLen">count of valid bytes in the array in bytes</param>
		/// <param name="rspData">response of the command if any</param> 
		/// <param name="rspLen">count of valid bytes in the array in bytes</param>
		/// <param name="dataFormat">data format HEX (0) or ASCII (1)</param>
		/// <returns>NORTAVIO_OK or error code</returns>
		[DllImport("feisc", CharSet=CharSet.Ansi, EntryPoint="FEISC_0xB1_ISOCustAndPropCmd")]
		static extern int FEISC_0xB1_ISOCustAndPropCmd(int readerHnd, byte busAdr, int mode, byte[] reqData, int reqLen, byte[] rspData, int[] rspLen, int dataFormat);
		/// <summary>	
		///	Constructor
		///	
		///	@param iscReader
		///	ISC reader object.
		///	@param tabItem
		///	Table item object which defines the tag type the transponder
		///	reader (iscAdapter) shall run.
		/// </summary>
		public	NortavioIscTagHandler_ISO15693_STM_ST25DVxxK(NortavioIscReader iscReader, NortavioIsoTableItem tabItem) 
			: base(iscReader, 0xE0022400, tabItem) 
		{
			SetTagName();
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
		internal	NortavioIscTagHandler_ISO15693_STM_ST25DVxxK(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem) 
			: base(iscReader, tagHandlerType, tabItem) 
		{
			SetTagName();
		}
		/// <summary>
		/// Sets the tag handler name according to the detected chip.
		/// </summary>
		internal void SetTagName()
		{
			tagName = "ISO 15693 : ";
			tagName += GetManufacturerName();
			// The chip variant is read from the third UID byte as an exact value, with no masking,
			// so any byte outside 0x24..0x27 gives "Unknown".
			switch (tabItem.uid[2])
			{
				case 0x24:
					tagName += " ST25DV04K-IE";
					break;
				case 0x25:		
					tagName += " ST25DV04K-JF";
					break;
				case 0x26:		
					tagName += " ST25DV16/64K-IE";
					break;
				case 0x27:		
					tagName += " ST25DV16/64K-JF";
					break;
				default:		
					tagName += " Unknown";
					break;
			}
		}

		public int ReadCfg(byte ptrAdr, out byte regVal)
		{
			regVal = 0;

			byte[] reqData = new byte[32];
            byte[] rspData = new byte[32];
			int reqDataLen = 0;
			// rspDataLen is an array so the native call can pass back the real response length; it
			// starts at the buffer capacity, 32 here.
			int[] rspDataLen = {rspData.Length};

			reqData[reqDataLen++] = 0xA0;							// STM Command Code for READ_CFG

			int status;
			if (nonAddressedMode == true)
			{
				reqData[reqDataLen++] = 0x00;						// flags: non-addressed mode
			}
			else if (tabItem.isSelected == true)
			{
				reqData[reqDataLen++] = 0x02;						// flags: selected mode
			}
			else
			{
				// In addressed mode the UID is copied byte by byte into the frame, so a UID that
				// is not exactly 8 bytes is refused with -106 before anything is sent.
				if (tabItem.uid.Length != NORTAVIO_ISO15693_ST25_UID_LEN)
					return -106;
				reqData[reqDataLen++] = 0x01;						// flags: addressed mode
				for (byte i = 0; i < NORTAVIO_ISO15693_ST25_UID_LEN; i++)		// UID_tag is the id of the tag to be accesssed
				{
					reqData[reqDataLen++] = tabItem.uid[i];
				}
			}
			reqData[reqDataLen++] = ptrAdr;
            // Mode 2 selects the ISO 15693 frame format and the final 0 selects hex data. On
            // status 0x95 the first response byte carries the tag's ISO error code.
            status = FEISC_0xB1_ISOCustAndPropCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, reqData, reqDataLen, rspData, rspDataLen, 0);
			if (status == 0x95)
			{
				ISOErrorCode = rspData[0];
				return status;
			}
			else if (status != Nortavio.OK)
				return status;
			// A config read must return exactly one register byte; any other length is reported as
			// -160 and regVal stays 0.
			if (rspDataLen[0] != 1)
				return -160;
			regVal = rspData[0];

			return Nortavio.OK;
		}
		public int WriteCfg(byte ptrAdr, byte regVal)
		{
			byte[] reqData = new byte[32];
            byte[] rspData = new byte[32];
			int reqDataLen = 0;
			int[] rspDataLen = { rspData.Length };

			reqData[reqDataLen++] = 0xA1;						// STM Command Code for WRITE_CFG

			int status;
			if (nonAddressedMode == true)
			{
				reqData[reqDataLen++] = 0x00;					// flags: non-addressed mode
			}
			else if (tabItem.isSelected == true)
			{
				reqData[reqDataLen++] = 0x02;					// flags: selected mode
			}
			else
			{
				if (tabItem.uid.Length != NORTAVIO_ISO15693_ST25_UID_LEN)
					return -106;
				reqData[reqDataLen++] = 0x01;					// flags: addressed mode
				for (byte i = 0; i < NORTAVIO_ISO15693_ST25_UID_LEN; i++)			// UID_tag is the id of the tag to be accesssed
				{
					reqData[reqDataLen++] = tabItem.uid[i];
				}
			}

			reqData[reqDataLen++] = ptrAdr;
			reqData[reqDataLen++] = regVal;

			// ISOErrorCode is reset before every send so a stale code from an earlier command is
			// never reported with this status.
			ISOErrorCode = 0;
            status = FEISC_0xB1_ISOCustAndPropCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, reqData, reqDataLen, rspData, rspDataLen, 0);
			if (status == 0x95)
			{
				ISOErrorCode = rspData[0];
			}

			return status;
		}
		public int ManageGPO(byte gpoVal)
		{
			byte[] reqData = new byte[32];
            byte[] rspData = new byte[32];
			int reqDataLen = 0;
			int[] rspDataLen = { rspData.Length };

			reqData[reqDataLen++] = 0xA9;						// STM Command Code for GPO_CTRL

			int status;
			if (nonAddressedMode == true)
			{
				reqData[reqDataLen++] = 0x00;					// flags: non-addressed mode
			}
			else if (tabItem.isSelected == true)
			{
				reqData[reqDataLen++] = 0x02;					// flags: selected mode
			}
			else
			{
				if (tabItem.uid.Length != NORTAVIO_ISO15693_ST25_UID_LEN)
					return -106;
				reqData[reqDataLen++] = 0x01;					// flags: addressed mode
				for (byte i = 0; i < NORTAVIO_ISO15693_ST25_UID_LEN; i++)			// UID_tag is the id of the tag to be accesssed
				{
					reqData[reqDataLen++] = tabItem.uid[i];
				}
			}

			reqData[reqDataLen++] = gpoVal;

			ISOErrorCode = 0;
            status = FEISC_0xB1_ISOCustAndPropCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, reqData, reqDataLen, rspData, rspDataLen, 0);
			if (status == 0x95)
			{
				ISOErrorCode = rspData[0];
			}

			return status;
		}
		public int WriteMBMsg(byte[] msg)
		{
			int msgLen = msg.Length;
			// A message longer than the 256-byte mailbox is refused with -106 before any frame is
			// built. The request buffer is twice that size, leaving room for the header bytes.
			if (msgLen > NORTAVIO_ISO15693_ST25_MAILBOX_SIZE)
				return -106;

			byte[] reqData = new byte[2 * NORTAVIO_ISO15693_ST25_MAILBOX_SIZE];
            byte[] rspData = new byte[32];
			int reqDataLen = 0;
			int[] rspDataLen = { rspData.Length };

			int i = 0;
			reqData[reqDataLen++] = 0xAA;						// STM Command Code for WRITE_MSG

			int status;
			if (nonAddressedMode == true)
			{
				reqData[reqDataLen++] = 0x00;					// flags: non-addressed mode
			}
			else if (tabItem.isSelected == true)
			{
				reqData[reqDataLen++] = 0x02;					// flags: selected mode
			}
			else
			{
				if (tabItem.uid.Length != NORTAVIO_ISO15693_ST25_UID_LEN)
					return -106;
				reqData[reqDataLen++] = 0x01;					// flags: addressed mode
				for (i = 0; i < NORTAVIO_ISO15693_ST25_UID_LEN; i++)			// UID_tag is the id of the tag to be accesssed
				{
					reqData[reqDataLen++] = tabItem.uid[i];
				}
			}

			// STM MsgLength byte: no. of data bytes -1
			reqData[reqDataLen++] = (byte)(msgLen-1);

			// STM Data
			for (i = 0; i < msgLen; i++)
			{
				reqData[reqDataLen++] = msg[i];
			}

			ISOErrorCode = 0;
            status = FEISC_0xB1_ISOCustAndPropCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, reqData, reqDataLen, rspData, rspDataLen, 0);
			if (status == 0x95)
			{
				ISOErrorCode = rspData[0];
			}

			return status;
		}
		public int ReadMBMsgLength(out uint msgLen)
		{
			msgLen = 0;

			byte[] reqData = new byte[32];
            byte[] rspData = new byte[32];
			int reqDataLen = 0;
			int[] rspDataLen = { rspData.Length };

			reqData[reqDataLen++] = 0xAB;						// STM Command Code for STATUS_MSG

			int status;
			if (nonAddressedMode == true)
			{
				reqData[reqDataLen++] = 0x00;					// flags: non-addressed mode
			}
			else if (tabItem.isSelected == true)
			{
				reqData[reqDataLen++] = 0x02;					// flags: selected mode
			}
			else
			{
				if (tabItem.uid.Length != NORTAVIO_ISO15693_ST25_UID_LEN)
					return -106;
				reqData[reqDataLen++] = 0x01;					// flags: addressed mode
				for (byte i = 0; i < NORTAVIO_ISO15693_ST25_UID_LEN; i++)			// UID_tag is the id of the tag to be accesssed
				{
					reqData[reqDataLen++] = tabItem.uid[i];
				}
			}

			ISOErrorCode = 0;
            status = FEISC_0xB1_ISOCustAndPropCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, reqData, reqDataLen, rspData, rspDataLen, 0);
			if (status == 0x95)
			{
				ISOErrorCode = rspData[0];
				return status;
			}
			else if (status != Nortavio.OK)
				return status;

			// The status reply must be exactly one byte, which is taken as the message length.
			if (rspDataLen[0] != 1)
				return -160;

			msgLen = rspData[0];

			return Nortavio.OK;
		}
		public int ReadMBMsg(byte MBPointer, uint msgLen, out byte[] msg)
		{
			msg = null;

			byte[] reqData = new byte[32];
            byte[] rspData = new byte[2 * NORTAVIO_ISO15693_ST25_MAILBOX_SIZE];
			int reqDataLen = 0;
			int[] rspDataLen = { rspData.Length };
			uint dataLen = 0;

			reqData[reqDataLen++] = 0xAC;						// STM Command Code for READ_MSG

			int status;
			if (nonAddressedMode == true)
			{
				reqData[reqDataLen++] = 0x00;					// flags: non-addressed mode
			}
			else if (tabItem.isSelected == true)
			{
				reqData[reqDataLen++] = 0x02;					// flags: selected mode
			}
			else
			{
				if (tabItem.uid.Length != NORTAVIO_ISO15693_ST25_UID_LEN)
					return -106;
				reqData[reqDataLen++] = 0x01;					// flags: addressed mode
				for (byte j = 0; j < NORTAVIO_ISO15693_ST25_UID_LEN; j++)			// UID_tag is the id of the tag to be accesssed
				{
					reqData[reqDataLen++] = tabItem.uid[j];
				}
			}

			reqData[reqDataLen++] = MBPointer;
			// Only the low byte of msgLen is sent, so a value of 256 or more wraps, e.g. 256
			// becomes 0.
			reqData[reqDataLen++] = (byte)(msgLen);

			ISOErrorCode = 0;
            status = FEISC_0xB1_ISOCustAndPropCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, reqData, reqDataLen, rspData, rspDataLen, 0);
			if (status == 0x95)
			{
				ISOErrorCode = rspData[0];
				return status;
			}
			else if (status != Nortavio.OK)
				return status;

			if (rspDataLen[0] == 0)
				return -160;

			// The first response byte is the data count minus one. For 4 data bytes it is 3, so
			// dataLen is 4 and the total response must be 5 bytes, otherwise -160.
			dataLen = (uint)rspData[0] + 1;
			if (dataLen != (rspDataLen[0] - 1))
				return -160;

			int i = 0;
			// The output array is sized from the caller's msgLen + 1, grown to dataLen from the
			// tag when the tag returns more bytes.
			msg = new byte[Math.Max(msgLen + 1, dataLen)];
			for (i = 0; i < dataLen; i++)
			{
				msg[i] = rspData[i + 1];
			}

			return Nortavio.OK;
		}
		public int ReadDynCfg(byte ptrAdr, out byte regVal)
		{
			regVal = 0;

			byte[] reqData = new byte[32];
            byte[] rspData = new byte[32];
			int reqDataLen = 0;
			int[] rspDataLen = { rspData.Length };

			reqData[reqDataLen++] = 0xAD;						// STM Command Code for READ_DYN_CFG

			int status;
			if (nonAddressedMode == true)
			{
				reqData[reqDataLen++] = 0x00;					// flags: non-addressed mode
			}
			else if (tabItem.isSelected == true)
			{
				reqData[reqDataLen++] = 0x02;					// flags: selected mode
			}
			else
			{
				if (tabItem.uid.Length != NORTAVIO_ISO15693_ST25_UID_LEN)
					return -106;
				reqData[reqDataLen++] = 0x01;					// flags: addressed mode
				for (byte i = 0; i < NORTAVIO_ISO15693_ST25_UID_LEN; i++)		// UID_tag is the id of the tag to be accesssed
				{
					reqData[reqDataLen++] = tabItem.uid[i];
				}
			}

			reqData[reqDataLen++] = ptrAdr;
			ISOErrorCode = 0;
            status = FEISC_0xB1_ISOCustAndPropCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, reqData, reqDataLen, rspData, rspDataLen, 0);
			if (status == 0x95)
			{
				ISOErrorCode = rspData[0];
				return status;
			}
			else if (status != Nortavio.OK)
				return status;

			if (rspDataLen[0] != 1)
				return -160;

			regVal = rspData[0];

			return Nortavio.OK;
		}
		public int WriteDynCfg(byte ptrAdr, byte regVal)
		{
			byte[] reqData = new byte[32];
            byte[] rspData = new byte[32];
			int reqDataLen = 0;
			int[] rspDataLen = { rspData.Length };

			reqData[reqDataLen++] = 0xAE;						// STM Command Code for WRITE_DYN_CFG

			int status;
			if (nonAddressedMode == true)
			{
				reqData[reqDataLen++] = 0x00;					// flags: non-addressed mode
			}
			else if (tabItem.isSelected == true)
			{
				reqData[reqDataLen++] = 0x02;					// flags: selected mode
			}
			else
			{
				if (tabItem.uid.Length != NORTAVIO_ISO15693_ST25_UID_LEN)
					return -106;
				reqData[reqDataLen++] = 0x01;					// flags: addressed mode
				for (byte i = 0; i < NORTAVIO_ISO15693_ST25_UID_LEN; i++)			// UID_tag is the id of the tag to be accesssed
				{
					reqData[reqDataLen++] = tabItem.uid[i];
				}
			}

			reqData[reqDataLen++] = ptrAdr;
			reqData[reqDataLen++] = regVal;

			ISOErrorCode = 0;
            status = FEISC_0xB1_ISOCustAndPropCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, reqData, reqDataLen, rspData, rspDataLen, 0);
			if (status == 0x95)
			{
				ISOErrorCode = rspData[0];
			}

			return status;
		}
        public int WritePassword(byte passwordNumber, string password)
        {
            byte[] reqData = new byte[32];
            byte[] rspData = new byte[32];
            int reqDataLen = 0;
            int[] rspDataLen = { rspData.Length };
            byte[] pwd = null;

            // The password is given as a hex string and must convert to exactly 8 bytes, i.e. 16
            // hex digits; anything else gives -106.
            pwd = FeHexConvert.HexStringToByteArray(password, 0, password.Length);
            if ((pwd == null) || (pwd.Length != 8))
                return -106;

            reqData[reqDataLen++] = 0xB1;						// STM Command Code for WRITE_PWD

            int status;
			if (nonAddressedMode == true)
			{
				reqData[reqDataLen++] = 0x00;					// flags: non-addressed mode
			}
			else if (tabItem.isSelected == true)
			{
				reqData[reqDataLen++] = 0x02;					// flags: selected mode
			}
			else
			{
				if (tabItem.uid.Length != NORTAVIO_ISO15693_ST25_UID_LEN)
					return -106;
				reqData[reqDataLen++] = 0x01;					// flags: addressed mode
				for (byte i = 0; i < NORTAVIO_ISO15693_ST25_UID_LEN; i++)			// UID_tag is the id of the tag to be accesssed
				{
					reqData[reqDataLen++] = tabItem.uid[i];
				}
			}
			// Frame tail is the password number followed by the 8 password bytes.
			reqData[reqDataLen++] = passwordNumber;
			for (int i = 0; i < 8; i++)
				reqData[reqDataLen++] = pwd[i];

			ISOErrorCode = 0;
            status = FEISC_0xB1_ISOCustAndPropCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, reqData, reqDataLen, rspData, rspDataLen, 0);
			if (status == 0x95)
			{
				ISOErrorCode = rspData[0];
			}

			return status;
        }
        public int PresentPassword(byte passwordNumber, string password)
        {
            byte[] pwd = null;

            // Validation happens before any buffer is built, so a bad password string returns -106
            // without contacting the reader.
            pwd = FeHexConvert.HexStringToByteArray(password, 0, password.Length);
            if ((pwd == null) || (pwd.Length != 8))
                return -106;

            byte[] reqData = new byte[32];
            byte[] rspData = new byte[32];
            int reqDataLen = 0;
            int[] rspDataLen = { rspData.Length };

            reqData[reqDataLen++] = 0xB3;						// STM Command Code for PRESENT_PWD

            int status;
			if (nonAddressedMode == true)
			{
				reqData[reqDataLen++] = 0x00;					// flags: non-addressed mode
			}
			else if (tabItem.isSelected == true)
			{
				reqData[reqDataLen++] = 0x02;					// flags: selected mode
			}
			else
			{
				if (tabItem.uid.Length != NORTAVIO_ISO15693_ST25_UID_LEN)
					return -106;
				reqData[reqDataLen++] = 0x01;					// flags: addressed mode
				for (byte i = 0; i < NORTAVIO_ISO15693_ST25_UID_LEN; i++)			// UID_tag is the id of the tag to be accesssed
				{
					reqData[reqDataLen++] = tabItem.uid[i];
				}
			}
			reqData[reqDataLen++] = passwordNumber;
			for (int i = 0; i < pwd.Length; i++)
				reqData[reqDataLen++] = pwd[i];

			ISOErrorCode = 0;
            status = FEISC_0xB1_ISOCustAndPropCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, reqData, reqDataLen, rspData, rspDataLen, 0);
			if (status == 0x95)
			{
				ISOErrorCode = rspData[0];
			}

			return status;

        }
	}
}

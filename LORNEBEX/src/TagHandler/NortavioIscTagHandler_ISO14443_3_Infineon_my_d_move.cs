using System;
using System.Runtime.InteropServices;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents the ISO 14443-3 Infineon my-d move
    /// handler for 
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move:
        NortavioIscTagHandler_ISO14443_3
    {
        /// <summary>
        /// Handler type 42 identifies this tag family.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 42, tabItem)
        {
            tagName = "ISO 14443-3 Type A : Infineon my-d move";
        }//public NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 14443-3 Type A : Infineon my-d move";
        }//internal NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

        //-------------------------------------------------------------------------------------		
		[DllImport("feisc", CharSet=CharSet.Ansi, EntryPoint="FEISC_0xBD_ISOTranspCmd",
			  ExactSpelling=false)]
		private static extern int FEISC_0xBD_ISOTranspCmd(int ReaderHandle,
														  int BusAddress,
														  byte Mode,
														  int RspLength,
														  ref byte ReqData,
														  int ReqLen,
														  ref byte RspData,
														  ref int iRspLen,
														  int iDataFormat);

		/// <summary>
		/// Read 4 blocks from transponder
		/// </summary>
		/// <param name="Address">Address of the first memory block</param>
		/// <param name="Data">Returns the data</param>
		/// <returns><c>0</c> if report is valid data, otherwise nonzero.</returns>
		public int Read4Blocks(byte Address, out byte[] Data)
		{
			// Data stays null on every path except a CRC-checked success.
			Data = null;
			// check address
			if(Address < 0 || Address > 37)
			{
				// A byte is never below 0, so only addresses above 37 are rejected.
				return -106;
			}

			byte[] baReqData = new byte[8];
			byte[] baRspData = new byte[64];
			int iRspLen = 0;

			// ISO commands have fixed sequences
			baReqData[0] = 0x7F;
			// Byte 1 of the request depends on reader family; any reader outside 82 to 86 returns
			// -122 before anything is sent.
			switch(iscReader.GetReaderType())
			{
				case 82:
				case 83:
				case 85:
				case 86:
					baReqData[1] = 0x05;
					break;

				case 84:
					baReqData[1] = 0x07;
					break;
				default:
					return -122;
			}
			baReqData[2] = 0x00;
			baReqData[3] = 0x00;
			baReqData[4] = 0x00;
			// Request header bytes 2 to 6 are fixed for this command; the block address follows in
			// byte 7.
			baReqData[5] = 0x10;
			baReqData[6] = 0x30;
			baReqData[7] = Address;

			// HF command
			int errorcode = FEISC_0xBD_ISOTranspCmd(iscReader.GetReaderHandle(),
													iscReader.GetBusAddress(),
													3,
													144,
													ref baReqData[0],
													8,
													ref baRspData[0],
													ref iRspLen,
													0);
			// Response layout: bytes 0 and 1 form a big-endian frame ID, and the payload starts at
			// byte 2.
			if (errorcode == NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR)
			{
			    // CmdFrameID
				uint cmdFrameID = (uint)baRspData[0] << 8 | (uint)baRspData[1];
				// Frame ID 4 with payload byte 0x00 or 0x01 is a tag error and returns 1.
				if (cmdFrameID == 4)
				{
					// tag error
					if (baRspData[2] == 0x00 || 
						baRspData[2] == 0x01)
					{
						return 1;
					}
				}

				// report is OK
				if (cmdFrameID == 144)
				{
					// Check CRC
					if (CalcCRC16Csum(baRspData, 2, (uint)(16 + 2)) == 0)
					{
						// copy data
						Data = new byte[16];
						// Only the 16 data bytes are copied out; the trailing CRC is dropped.
						System.Array.Copy(baRspData, 2, Data, 0, 16);
						return NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR;
					}
					return 1;
				}
				// Any frame ID other than 144 is treated as failure.
				return 1;
			}
			// A non-zero status from the native call is passed through unchanged.
			return errorcode;
		}//public int Read4Blocks(byte Address, out byte[] Data)

		/// <summary>
		/// Write 1 block to transponder
		/// </summary>
		/// <param name="Address">Address of the first memory block</param>
		/// <param name="Data">Data</param>
		/// <returns><c>0</c> if report is valid data, otherwise nonzero.</returns>
		public int Write1Block(byte Address, byte[] Data)
		{
			if (Data == null)
			{
				// A null buffer throws, while a short buffer only returns -104.
				throw new NortavioException("Data object is null!", -121);
			}

			// Only the first 4 bytes are sent; any extra bytes are ignored.
			if (Data.Length < 4)
				return -104;

			// Only addresses 2 to 36 are accepted; anything outside returns -106 before the reader
			// is contacted.
			if(Address < 2 || Address > 36)
			{
				return -106;
			}

			byte[] baReqData = new byte[12];
			byte[] baRspData = new byte[64];
			int iRspLen = 0;

			// ISO commands have fixed sequences
			baReqData[0] = 0x7F;
			switch (iscReader.GetReaderType())
			{
				case 82:
				case 83:
				case 85:
				case 86:
					baReqData[1] = 0x05;
					break;

				case 84:
					baReqData[1] = 0x07;
					break;
				default:
					return -122;
			}
			baReqData[2] = 0x00;
			baReqData[3] = 0x00;
			baReqData[4] = 0x00;
			baReqData[5] = 0x30;
			baReqData[6] = 0xA2;
			baReqData[7] = Address;
			// The 4 data bytes fill request bytes 8 to 11 after the address byte.
			System.Array.Copy(Data, 0, baReqData, 8, 4);

            // HF command
			int errorcode = 
                FEISC_0xBD_ISOTranspCmd(iscReader.GetReaderHandle(),
                iscReader.GetBusAddress(),
				3,
				4,
				ref baReqData[0],
				12,
				ref baRspData[0],
				ref iRspLen,
				0);
			// Writes expect a 4-byte reply whose payload byte 0x0A is the acknowledge; any other
			// value returns 1.
			if (errorcode == NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR)
			{
				// CmdFrameID
				uint cmdFrameID = (uint)baRspData[0] << 8 | (uint)baRspData[1];
				if (cmdFrameID == 4)
                {
					// tag error
					if (baRspData[2] == 0x00 ||
						baRspData[2] == 0x01)
					{
						return 1;
					}
				}

				// report is OK
				if (cmdFrameID == 4)
				{
					// check acknowledge
					if (baRspData[2] == 0x0A)
					{
						return NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR;
					}
					return 1;
				}
				return 1;
			}
			return errorcode;
        }//public int Write1Block(byte Address, byte[] Data)

		/// <summary>
		/// Write 2 blocks Compatibility Mode to transponder
		/// </summary>
		/// <param name="Address">Address of the first memory block</param>
		/// <param name="Data">Data</param>
		/// <returns><c>0</c> if report is valid data, otherwise nonzero.</returns>
		public int CompatibilityWriteCmd(byte Address, byte[] Data)
		{
			if(Data == null)
			{
				throw new NortavioException("Data object is null!", -121);
			}

			// Only the first 16 bytes are sent; a shorter buffer returns -104.
			if(Data.Length < 16)
				return -104;

			// Same address window as Write1Block.
			if(Address < 2 || Address > 36)
			{
				return -106;
			}

			int errorcode = 0;

			byte[] baReqData = new byte[22];
			byte[] baRspData = new byte[64];
			int iRspLen = 0;

			// ISO commands have fixed sequences
			baReqData[0] = 0x7F;
			switch (iscReader.GetReaderType())
			{
				case 82:
				case 83:
				case 85:				
                case 86:
					baReqData[1] = 0x05;
					break;

				case 84:
					baReqData[1] = 0x07;
					break;
				default:
					return -122;
			}
			baReqData[2] = 0x00;
			baReqData[3] = 0x00;
			baReqData[4] = 0x00;
			baReqData[5] = 0x10;
			baReqData[6] = (byte)0xA0;
			// The first frame carries only the command and address; the 16 data bytes go in a
			// second frame after it is acknowledged.
			baReqData[7] = Address;

			// HF command
			errorcode = 
                FEISC_0xBD_ISOTranspCmd(iscReader.GetReaderHandle(),
                iscReader.GetBusAddress(),
				3,
				4,
				ref baReqData[0],
				8,
				ref baRspData[0],
				ref iRspLen,
				0);
			if (errorcode == NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR)
			{
				// CmdFrameID
				uint cmdFrameID = (uint)baRspData[0] << 8 | (uint)baRspData[1];
				if (cmdFrameID == 4)
				{
					// tag error
					if (baRspData[2] == 0x00 || 
						baRspData[2] == 0x01)
					{
						return 1;
					}
				}

				// check acknowledge
				if (cmdFrameID != 4 || baRspData[2] != 0x0A)
				{
					return 1;
				}
			}
			else
			{
				return errorcode;
			}

			// The request buffer is reused, so bytes 0 to 5 are rewritten here and the data then
			// covers bytes 6 to 21.
			iRspLen = 0;
			baReqData[0] = 0x7F;
			switch (iscReader.GetReaderType())
			{
				case 82:
				case 83:
				case 85:				
                case 86:
					baReqData[1] = 0x05;
					break;

				case 84:
					baReqData[1] = 0x07;
					break;
				default:
					return -122;
			}
			baReqData[2] = 0x00;
			baReqData[3] = 0x00;
			baReqData[4] = 0x00;
			baReqData[5] = 0x80;
			// 6 header bytes plus 16 data bytes make the 22-byte length passed below.
			System.Array.Copy(Data, 0, baReqData, 6, 16);

            // HF command
			errorcode = 
                FEISC_0xBD_ISOTranspCmd(iscReader.GetReaderHandle(),
                iscReader.GetBusAddress(),
				3,
				4,
				ref baReqData[0],
				22,
				ref baRspData[0],
				ref iRspLen,
				0);
			if (errorcode == NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR)
			{
				// CmdFrameID
				uint cmdFrameID = (uint)baRspData[0] << 8 | (uint)baRspData[1];
				if (cmdFrameID == 4)
				{
					// tag error
					if (baRspData[2] == 0x00 || 
						baRspData[2] == 0x01)
					{
						return 1;
					}
				}

				// report is OK
				if (cmdFrameID == 4)
				{
					// check acknowledge
					if (baRspData[2] == 0x0A)
					{
						return NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR;
					}
					return 1;
				}
				return 1;
			}
			return errorcode;
		}//public int CompatibilityWriteCmd(byte Address, byte[] Data)

		/// <summary>
		/// Read 2 blocks from transponder
		/// </summary>
		/// <param name="Address">Address of the first memory block</param>
		/// <param name="Data">Returns the data</param>
		/// <returns><c>0</c> if report is valid data, otherwise nonzero.</returns>
		public int Read2Blocks(byte Address, out byte[] Data)
		{
			Data = null;
			// check address
			if(Address < 0 || Address > 37)
			{
				return -106;
			}

			byte[] baReqData = new byte[8];
			byte[] baRspData = new byte[64];
			int iRspLen = 0;

			// ISO commands have fixed sequences
			baReqData[0] = 0x7F;
			switch (iscReader.GetReaderType())
			{
				case 82:
				case 83:
				case 85:
				case 86:
					baReqData[1] = 0x05;
					break;

				case 84:
					baReqData[1] = 0x07;
					break;
				default:
					return -122;
			}
			baReqData[2] = 0x00;
			baReqData[3] = 0x00;
			baReqData[4] = 0x00;
			baReqData[5] = 0x10;
			baReqData[6] = 0x31;
			baReqData[7] = Address;

            // HF command
			int errorcode = 
                FEISC_0xBD_ISOTranspCmd(iscReader.GetReaderHandle(),
                iscReader.GetBusAddress(),
				3,
				80,
				ref baReqData[0],
				8,
				ref baRspData[0],
				ref iRspLen,
				0);
			if (errorcode == NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR)
			{
				// CmdFrameID
				uint cmdFrameID = (uint)baRspData[0] << 8 | (uint)baRspData[1];
				if (cmdFrameID == 4)
				{
					// tag error
					if (baRspData[2] == 0x00 || 
						baRspData[2] == 0x01)
					{
						return 1;
					}
				}

				// report is OK
				if (cmdFrameID == 80)
				{
					// Check CRC
					if (CalcCRC16Csum(baRspData, 2, (uint)(8 + 2)) == 0)
					{
						// copy data
						Data = new byte[8];
						// Returns 8 bytes and drops the CRC.
						System.Array.Copy(baRspData, 2, Data, 0, 8);
						return NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR;
					}
					return 1;
				}
				return 1;
			}
			return errorcode;
		}//public int Read2Blocks(byte Address, out byte[] Data)

		/// <summary>
		/// Write 2 blocks to transponder
		/// </summary>
		/// <param name="Address">Address of the memory block</param>
		/// <param name="Data">Data</param>
		/// <returns><c>0</c> if report is valid data, otherwise nonzero.</returns>
		public int Write2Blocks(byte Address, byte[] Data)
		{
			if (Data == null)
			{
				throw new NortavioException("Data object is null!", -121);
			}

			// Only the first 8 bytes are sent.
			if(Data.Length < 8)
				return -104;

			// Only even addresses from 4 to 34 are accepted, so each block pair starts on an even
			// address.
			if(Address < 4 || Address > 34)
			{
				return -106;
			}

			// An odd address returns -106.
			if(Address % 2 > 0)
			{
				return -106;
			}

			byte[] baReqData = new byte[16];
			byte[] baRspData = new byte[64];
			int iRspLen = 0;

			// ISO commands have fixed sequences
			baReqData[0] = 0x7F;
			switch (iscReader.GetReaderType())
			{
				case 82:
				case 83:
				case 85:
				case 86:
					baReqData[1] = 0x05;
					break;

				case 84:
					baReqData[1] = 0x07;
					break;
				default:
					return -122;
			}
			baReqData[2] = 0x00;
			baReqData[3] = 0x00;
			baReqData[4] = 0x00;
			baReqData[5] = 0x50;
			baReqData[6] = (byte)0xA1;
			baReqData[7] = Address;

			// The 8 data bytes fill request bytes 8 to 15.
			System.Array.Copy(Data, 0, baReqData, 8, 8);

            // HF command
			int errorcode = 
                FEISC_0xBD_ISOTranspCmd(iscReader.GetReaderHandle(),
                iscReader.GetBusAddress(),
				3,
				4,
				ref baReqData[0],
				16,
				ref baRspData[0],
				ref iRspLen,
				0);
			if (errorcode == NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR)
			{
				// CmdFrameID
				uint cmdFrameID = (uint)baRspData[0] << 8 | (uint)baRspData[1];
				if (cmdFrameID == 4)
				{
					// tag error
					if (baRspData[2] == 0x00 || 
						baRspData[2] == 0x01)
					{
						return 1;
					}
				}

				// report is OK
				if (cmdFrameID == 4)
				{
					// check acknowledge
					if (baRspData[2] == 0x0A)
					{
						return NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR;
					}
					return 1;
				}
				return 1;
			}
			return errorcode;
		}//public int Write2Blocks(byte Address, byte[] Data)

		/// <summary>
		/// Set the Password with Password Management Command
		/// </summary>
		/// <param name="reqPassword">Requested Password</param>
		/// <param name="rspPassword">Response Password</param>
		/// <returns><c>0</c> if report is valid data, otherwise nonzero.</returns>
		public int SetPassword(string reqPassword, out string rspPassword)
		{
			if (reqPassword == null)
			{
				throw new NortavioException("Password object is null!", -121);
			}

			// rspPassword is only assigned after the null check, so the throw leaves it unset.
			rspPassword = null;
			// At least 8 hex characters are required, which is 4 bytes; longer strings are cut to
			// their first 4 bytes by the copy.
			if(reqPassword.Length < 8)
			{
				return -107;
			}

			int errorcode = 0;
			byte[] baReqData = new byte[11];
			byte[] baRspData = new byte[64];
			int iRspLen = 0;

			// ISO commands have fixed sequences
			baReqData[0] = 0x7F;
			switch (iscReader.GetReaderType())
			{
				case 82:
				case 83:
				case 85:
				case 86:
					baReqData[1] = 0x05;
					break;

				case 84:
					baReqData[1] = 0x07;
					break;
				default:
					return -122;
			}
			baReqData[2] = 0x00;
			baReqData[3] = 0x00;
			baReqData[4] = 0x00;
			baReqData[5] = 0x28;
			baReqData[6] = 0xB1;

			// Only the first 4 converted bytes reach the request in bytes 7 to 10.
			byte[] baPassword = FeHexConvert.HexStringToByteArray(reqPassword);
			System.Array.Copy(baPassword, 0, baReqData, 7, 4);

            // HF command
			errorcode = 
                FEISC_0xBD_ISOTranspCmd(iscReader.GetReaderHandle(),
                iscReader.GetBusAddress(), 
				3,
				48,
				ref baReqData[0],
				11,
				ref baRspData[0],
				ref iRspLen,
				0);
			if (errorcode == NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR)
			{
				// CmdFrameID
				uint cmdFrameID = (uint)baRspData[0] << 8 | (uint)baRspData[1];
				if (cmdFrameID == 4)
				{
					// tag error
					if (baRspData[2] == 0x00 || 
						baRspData[2] == 0x01)
					{
						return 1;
					}
				}

				// report is OK
				if (cmdFrameID == 48)
				{
					// Check CRC
					if (CalcCRC16Csum(baRspData, 2, (uint)(4 + 2)) == 0)
					{
						// copy data
						baPassword = new byte[4];
						// This copy is never used; the returned string is built from the response
						// buffer directly.
						System.Array.Copy(baRspData, 2, baPassword, 0, 4);
						// Converts response bytes 2 to 5, skipping the frame ID and the CRC.
						rspPassword = FeHexConvert.ByteArrayToHexString(baRspData, 2, 4);
						return NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR;
					}
					return 1;
				}
				return 1;
			}
			return errorcode;
		}//public int SetPassword(string reqPassword, out string rspPassword)

		/// <summary>
		/// Match the requested access status against the current status of the transponder
		/// </summary>
		/// <param name="Password">Password</param>
		/// <returns><c>0</c> if report is valid data, otherwise nonzero.</returns>
		public int Access(string Password)
		{
			if (Password == null)
			{
				throw new NortavioException("Password object is null!", -121);
			}
			// Same 8-hex-character minimum as SetPassword; only 4 bytes are sent.
			if(Password.Length < 8)
			{
				return -107;
			}

			int errorcode = 0;
			byte[] baReqData = new byte[11];
			byte[] baRspData = new byte[64];
			int iRspLen = 0;

			// ISO commands have fixed sequences
			baReqData[0] = 0x7F;
			switch (iscReader.GetReaderType())
			{
				case 82:
				case 83:
				case 85:
				case 86:
					baReqData[1] = 0x05;
					break;

				case 84:
					baReqData[1] = 0x07;
					break;
				default:
					return -122;
			}
			baReqData[2] = 0x00;
			baReqData[3] = 0x00;
			baReqData[4] = 0x00;
			baReqData[5] = 0x28;
			// Access answers with an acknowledge only, so a 4-byte response is expected, unlike
			// SetPassword.
			baReqData[6] = (byte)0xB2;
			System.Array.Copy(FeHexConvert.HexStringToByteArray(Password), 0, baReqData, 7, 4);

            // HF command
			errorcode = 
                FEISC_0xBD_ISOTranspCmd(iscReader.GetReaderHandle(),
                iscReader.GetBusAddress(),
				3,
				4,
				ref baReqData[0],
				11,
				ref baRspData[0],
				ref iRspLen,
				0);
			if (errorcode == NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR)
			{
				// CmdFrameID
				uint cmdFrameID = (uint)baRspData[0] << 8 | (uint)baRspData[1];
				if (cmdFrameID == 4)
				{
					// tag error
					if (baRspData[2] == 0x00 || 
						baRspData[2] == 0x01)
					{
						return 1;
					}
				}

				// report is OK
				if (cmdFrameID == 4)
				{
					// check acknowledge
					if (baRspData[2] == 0x0A)
					{
						return NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR;
					}
					return 1;
				}
				return 1;
			}
			return errorcode;
		}//public int Access(string Password)

		/// <summary>
		/// Write the result of a decrement command attempt to host interface
		/// </summary>
		/// <param name="reqCounterValue">Requested counter value</param>
		/// <param name="rspCounterValue">Returns current counter value</param>
		/// <returns><c>0</c> if report is valid data, otherwise nonzero.</returns>
		public int Decrement(uint reqCounterValue, out uint rspCounterValue)
		{
            rspCounterValue = 0;
			// The counter is 12 bits, so values above 0xFFF, which is 4095, return -106.
			if (reqCounterValue > 0xFFF)
			{
				return -106;
			}

			int errorcode = 0;
			byte[] baReqData = new byte[9];
			byte[] baRspData = new byte[64];
			int iRspLen = 0;

			// ISO commands have fixed sequences
			baReqData[0] = 0x7F;
			switch (iscReader.GetReaderType())
			{
				case 82:
				case 83:
				case 85:
				case 86:
					baReqData[1] = 0x05;
					break;

				case 84:
					baReqData[1] = 0x07;
					break;
				default:
					return -122;
			}
			baReqData[2] = 0x00;
			baReqData[3] = 0x00;
			baReqData[4] = 0x00;
			baReqData[5] = 0x18;
			baReqData[6] = (byte)0xD0;
			// Little-endian: 0x123 is sent as byte 7 = 0x23 and byte 8 = 0x01.
			baReqData[7] = (byte)(reqCounterValue & 0x00FF);
			baReqData[8] = (byte)((reqCounterValue >> 8) & 0x00FF);

            // HF command
			errorcode = FEISC_0xBD_ISOTranspCmd(
				iscReader.GetReaderHandle(),
				iscReader.GetBusAddress(),
				3,
				32,
				ref baReqData[0],
				9,
				ref baRspData[0],
				ref iRspLen,
				0);
			if (errorcode == NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR)
			{
				// CmdFrameID
				uint cmdFrameID = (uint)baRspData[0] << 8 | (uint)baRspData[1];
				if (cmdFrameID == 4)
				{
					// tag error
					if (baRspData[2] == 0x00 || 
						baRspData[2] == 0x01)
					{
						return 1;
					}
				}

				// report is OK
				if (cmdFrameID == 32)
				{
					// Check CRC
					if (CalcCRC16Csum(baRspData, 2, (uint)(2 + 2)) == 0)
					{
						// copy data
						rspCounterValue = baRspData[2];
						// Reassembled little-endian: bytes 0x23 and 0x01 give 0x123.
						rspCounterValue = rspCounterValue | ((uint)baRspData[3] << 8);
						return NORTAVIO_ISC_ERROR.NORTAVIO_ISC_NO_ERROR;
					}
					return 1;
				}
				return 1;
			}
			return errorcode;
		}//public int Decrement(uint reqCounterValue, out uint rspCounterValue)
		
		/// <summary>
		/// write CRC 16bit
		/// </summary>
		/// <param name="pucData"></param>
		/// <param name="uiDataLen"></param>
		/// <returns></returns>
		private ushort CalcCRC16Csum(byte[] pucData, int index, uint uiDataLen)
		{
			// Start value 0x6363, which is the ISO 14443 Type A CRC; run across data followed by
			// its CRC, it yields 0.
			ushort uiCRC = 0x6363; // initial value
			byte ucByte;
			int iter = index;
			// A do-while loop, so at least one byte is read; a length of 0 would wrap the unsigned
			// counter and run past the array.
			do
			{
				ucByte = pucData[iter++];
				ucByte ^= (byte)(uiCRC & 0x00FF);
				ucByte = (byte)(ucByte ^ (ucByte << 4));
				uiCRC = (ushort)(uiCRC >> 8);
				uiCRC = (ushort)(uiCRC ^ (ushort)((ushort)ucByte << 8));
				uiCRC = (ushort)(uiCRC ^ (ushort)((ushort)ucByte << 3));
				uiCRC = (ushort)(uiCRC ^ (ushort)((ushort)ucByte >> 4));
			} while(--uiDataLen > 0);
			return uiCRC;
		}//private ushort CalcCRC16Csum(byte[] pucData, int index, uint uiDataLen)

    }//public class NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move: NortavioIscTagHandler_ISO14443_3
}

/*
 * Drives MIFARE Plus commands on a reader in three steps: request fields are written with
 * iscReader.SetData, the request is sent with SendProtocol, and after a failure the error fields
 * are read back with GetData. Every command method sets its fields in the same order: command
 * byte, a zero feature byte, its own parameters, then the send. All fields must be set before
 * SendProtocol, because the send call takes only the protocol byte. The error source and code are
 * cleared on a zero status, filled from the reader on a 0x97 status, and left untouched on any
 * other status. The security-level subclasses change only the handler type and name, except SL3,
 * which adds authentication reset, block read and write, and value commands.
 */
using System;
using System.IO.Ports;

namespace LORNEBEX.TagHandler
{
	public class NortavioIscTagHandler_ISO14443_4_MIFARE_Plus : NortavioIscTagHandler_ISO14443_4
	{
		/// <summary>
		/// Zeroed after a successful command and filled from the reader after a 0x97 status; the
		/// SL3 commands update this same pair.
		/// </summary>
		internal byte m_ucErrorSource;
		internal uint m_uiErrorCode;

		/// <summary>
		/// Public constructors fix the handler type (50 here, 52 to 54 for SL1 to SL3); the
		/// internal overloads let subclasses pass their own type.
		/// </summary>
		public NortavioIscTagHandler_ISO14443_4_MIFARE_Plus(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
			: base(iscReader, 50u, tabItem)
		{
			tagName = "ISO 14443-4 Type A : MIFARE Plus";
			// Called from both constructors, so every subclass starts with a zeroed error pair
			// without calling Init itself.
			Init();
		}

		internal NortavioIscTagHandler_ISO14443_4_MIFARE_Plus(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
			: base(iscReader, tagHandlerType, tabItem)
		{
			tagName = "ISO 14443-4 Type A : MIFARE Plus";
			Init();
		}

		public override void Init()
		{
			// Base state is reset first, then the error pair, so calling Init on a reused handler
			// also clears an earlier failure.
			base.Init();
			m_ucErrorSource = 0;
			m_uiErrorCode = 0;
		}

		public byte GetErrorSource() { return m_ucErrorSource; }

		public uint GetErrorCode() { return m_uiErrorCode; }

		public int FirstAuthent(uint uiAesKeyBlockNumber, byte[] pucPcdCap2, byte ucReaderKeyIndex)
		{
			// The command byte is written first, then the zero feature byte, the same order every
			// command method in this file uses.
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0x70);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			iscReader.SetData("03 10 45 03 02 00 00", uiAesKeyBlockNumber);			//	AES Key Block Number
			// The capability length is always written, so an empty array sends a length of zero
			// and skips the data field; a null array throws before SendProtocol is reached.
			iscReader.SetData("03 10 45 05 01 00 00", (long)pucPcdCap2.Length);
			if (pucPcdCap2.Length > 0)															//	PCD Capability 2 Data
				iscReader.SetData("03 10 45 06 06 00 00", pucPcdCap2);
			iscReader.SetData("03 10 45 02 01 00 00", ucReaderKeyIndex);				//	Reader Key Index
			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 cmd-set
			// Any return other than zero or 0x97 leaves the error pair from the previous call
			// unchanged, so check iRet before trusting those fields.
			if (iRet == 0)					//	Authentication ok
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		/// <summary>
		/// Same exchange as FirstAuthent but with command byte 0x76 and no PCD capability fields.
		/// </summary>
		public int FollowingAuthent(uint uiAesKeyBlockNumber, byte ucReaderKeyIndex)
		{
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0x76);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			iscReader.SetData("03 10 45 03 02 00 00", uiAesKeyBlockNumber);			//	AES Key Block Number
			iscReader.SetData("03 10 45 02 01 00 00", ucReaderKeyIndex);				//	Reader Key Index
			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 cmd-set
			if (iRet == 0)					//	Authentication ok
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}
	};

	public class NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL1 : NortavioIscTagHandler_ISO14443_4_MIFARE_Plus
	{
		/// <summary>
		/// Only the handler type (52) and name differ from the parent; Init runs through the parent
		/// constructor.
		/// </summary>
		public NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL1(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
			: base(iscReader, 52u, tabItem)
		{
			tagName = "ISO 14443-4 Type A : MIFARE Plus in Security Level 1";
		}

		internal NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL1(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
			: base(iscReader, tagHandlerType, tabItem)
		{
			tagName = "ISO 14443-4 Type A : MIFARE Plus in Security Level 1";
		}
	};

	public class NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL2 : NortavioIscTagHandler_ISO14443_4_MIFARE_Plus
	{
		/// <summary>
		/// Only the handler type (53) and name differ from the parent.
		/// </summary>
		public NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL2(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
			: base(iscReader, 53u, tabItem)
		{
			tagName = "ISO 14443-4 Type A : MIFARE Plus in Security Level 2";
		}

		internal NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL2(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
			: base(iscReader, tagHandlerType, tabItem)
		{
			tagName = "ISO 14443-4 Type A : MIFARE Plus in Security Level 2";
		}
	};

	public class NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL3 : NortavioIscTagHandler_ISO14443_4_MIFARE_Plus
	{
		/// <summary>
		/// Uses handler type 54; the block read and write variants below share the private Read and
		/// Write helpers and differ only in command byte.
		/// </summary>
		public NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL3(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
			: base(iscReader, 54u, tabItem)
		{
			tagName = "ISO 14443-4 Type A : MIFARE Plus in Security Level 3";
		}

		internal NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL3(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
			: base(iscReader, tagHandlerType, tabItem)
		{
			tagName = "ISO 14443-4 Type A : MIFARE Plus in Security Level 3";
		}

		public int ResetAuthentication()
		{
			// Sends command byte 0x78 with no fields beyond the feature byte.
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0x78);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 cmd-set
			if (iRet == 0)					//	Authentication ok
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		/// <summary>
		/// The eight read variants map to command bytes 0x30 through 0x37 in declaration order;
		/// Read bounds Ext against the receive buffer.
		/// </summary>
		public int Read_Encrypted(uint BlockNo, byte Ext, out byte[] ResponseData)
		{ return Read(0x30, BlockNo, Ext, out ResponseData); }

		public int Read_EncryptedMaced(uint BlockNo, byte Ext, out byte[] ResponseData)
		{ return Read(0x31, BlockNo, Ext, out ResponseData); }

		public int Read_Plain(uint BlockNo, byte Ext, out byte[] ResponseData)
		{ return Read(0x32, BlockNo, Ext, out ResponseData); }

		public int Read_PlainMaced(uint BlockNo, byte Ext, out byte[] ResponseData)
		{ return Read(0x33, BlockNo, Ext, out ResponseData); }

		public int Read_EncryptedUnmaced(uint BlockNo, byte Ext, out byte[] ResponseData)
		{ return Read(0x34, BlockNo, Ext, out ResponseData); }

		public int Read_EncryptedUnmaced_RespondMaced(uint BlockNo, byte Ext, out byte[] ResponseData)
		{ return Read(0x35, BlockNo, Ext, out ResponseData); }

		public int Read_PlainUnmaced(uint BlockNo, byte Ext, out byte[] ResponseData)
		{ return Read(0x36, BlockNo, Ext, out ResponseData); }

		public int Read_PlainUnmaced_RespondMaced(uint BlockNo, byte Ext, out byte[] ResponseData)
		{ return Read(0x37, BlockNo, Ext, out ResponseData); }

		/// <summary>
		/// The four write variants use command bytes 0xA0 through 0xA3; Write bounds Length against
		/// the transmit buffer.
		/// </summary>
		public int Write_Encrypted(uint BlockNo, byte Length, byte[] RequestData)
		{ return Write(0xA0, BlockNo, Length, RequestData); }

		public int Write_EncryptedMaced(uint BlockNo, byte Length, byte[] RequestData)
		{ return Write(0xA1, BlockNo, Length, RequestData); }

		public int Write_Plain(uint BlockNo, byte Length, byte[] RequestData)
		{ return Write(0xA2, BlockNo, Length, RequestData); }

		public int Write_PlainMaced(uint BlockNo, byte Length, byte[] RequestData)
		{ return Write(0xA3, BlockNo, Length, RequestData); }

		public int Increment_Encrypted(uint SourceBlockNo, uint Value)
		{
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0xB0);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			// Increment and decrement commands set only the source block field, not the
			// destination field that Transfer uses.
			iscReader.SetData("03 10 45 15 02 00 00", SourceBlockNo);					//	Block Number
			iscReader.SetData("03 10 45 22 04 00 00", Value);							//	Value

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		public int Increment_EncryptedMaced(uint SourceBlockNo, uint Value)
		{
			// Same fields as Increment_Encrypted; only the command byte 0xB1 differs.
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0xB1);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			iscReader.SetData("03 10 45 15 02 00 00", SourceBlockNo);					//	Block Number
			iscReader.SetData("03 10 45 22 04 00 00", Value);							//	Value

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		public int Decrement_Encrypted(uint SourceBlockNo, uint Value)
		{
			// Decrement variants (0xB2, 0xB3) use the same source-block and value fields as the
			// increments.
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0xB2);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			iscReader.SetData("03 10 45 15 02 00 00", SourceBlockNo);					//	Block Number
			iscReader.SetData("03 10 45 22 04 00 00", Value);							//	Value

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		public int Decrement_EncryptedMaced(uint SourceBlockNo, uint Value)
		{
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0xB3);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			iscReader.SetData("03 10 45 15 02 00 00", SourceBlockNo);					//	Block Number
			iscReader.SetData("03 10 45 22 04 00 00", Value);							//	Value

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		public int Transfer(uint DestinationBlockNo)
		{
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0xB4);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			// Transfer sets only the destination block field, a different field from the source
			// block written by the increment and decrement commands.
			iscReader.SetData("03 10 45 17 02 00 00", DestinationBlockNo);				//	Block Number

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		public int Transfer_Maced(uint DestinationBlockNo)
		{
			// Same field as Transfer; only the command byte 0xB5 differs.
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0xB5);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			iscReader.SetData("03 10 45 17 02 00 00", DestinationBlockNo);				//	Block Number

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		public int Increment_Transfer_Encrypted(uint SourceBlockNo, uint DestinationBlockNo, uint Value)
		{
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0xB6);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			// The combined variants (0xB6 to 0xB9) set source, destination and value and send them
			// in a single SendProtocol call.
			iscReader.SetData("03 10 45 15 02 00 00", SourceBlockNo);					//	Source Block Number
			iscReader.SetData("03 10 45 17 02 00 00", DestinationBlockNo);				//	Destination Block Number
			iscReader.SetData("03 10 45 22 04 00 00", Value);							//	Value

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		public int Increment_Transfer_EncryptedMaced(uint SourceBlockNo, uint DestinationBlockNo, uint Value)
		{
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0xB7);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			iscReader.SetData("03 10 45 15 02 00 00", SourceBlockNo);					//	Source Block Number
			iscReader.SetData("03 10 45 17 02 00 00", DestinationBlockNo);				//	Destination Block Number
			iscReader.SetData("03 10 45 22 04 00 00", Value);							//	Value

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		public int Decrement_Transfer_Encrypted(uint SourceBlockNo, uint DestinationBlockNo, uint Value)
		{
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0xB8);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			iscReader.SetData("03 10 45 15 02 00 00", SourceBlockNo);					//	Source Block Number
			iscReader.SetData("03 10 45 17 02 00 00", DestinationBlockNo);				//	Destination Block Number
			iscReader.SetData("03 10 45 22 04 00 00", Value);							//	Value

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		public int Decrement_Transfer_EncryptedMaced(uint SourceBlockNo, uint DestinationBlockNo, uint Value)
		{
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0xB9);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			iscReader.SetData("03 10 45 15 02 00 00", SourceBlockNo);					//	Source Block Number
			iscReader.SetData("03 10 45 17 02 00 00", DestinationBlockNo);				//	Destination Block Number
			iscReader.SetData("03 10 45 22 04 00 00", Value);							//	Value

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		public int Restore(uint SourceBlockNo)
		{
			// Restore sets only the source block field; its command byte 0xC2 happens to equal the
			// protocol byte passed to SendProtocol, but the two go to separate places.
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0xC2);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			iscReader.SetData("03 10 45 15 02 00 00", SourceBlockNo);					//	Block Number

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		public int Restore_Maced(uint SourceBlockNo)
		{
			// Same field as Restore; only the command byte 0xC3 differs.
			iscReader.SetData("03 10 45 00 01 00 00", (byte)0xC3);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			iscReader.SetData("03 10 45 15 02 00 00", SourceBlockNo);					//	Block Number

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		int Read(byte CmdByte, uint BlockNo, byte Ext, out byte[] ResponseData)
		{
			// ResponseData stays null on every non-zero return, including -104 and reader errors.
			ResponseData = null;
			uint uiTagData = 0;

			// The request is bounded before the reader is touched: with a 64-byte receive buffer,
			// Ext 4 needs 64 bytes and passes, while Ext 5 needs 80 and returns -104.
			if ((Ext * 16) > tabItem.rxPubData.Length)
				return -104;

			iscReader.SetData("03 10 45 00 01 00 00", CmdByte);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			iscReader.SetData("03 10 45 12 02 00 00", BlockNo);							//	Block Number
			iscReader.SetData("03 10 45 14 01 00 00", Ext);								//	Ext

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				// Only the low byte of BlockNo is passed to GetTableData (BlockNo 0x4004 gives
				// 0x04), with Ext passed alongside it.
				uiTagData = BlockNo & 0x00ff;
				iscReader.GetTableData((int)tabItem.tabIndex, 2, 0x04000001L, (int)uiTagData, (int)Ext, out ResponseData);

				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}

		int Write(byte CmdByte, uint BlockNo, byte Length, byte[] RequestData)
		{
			// Length times 16 is checked against the transmit buffer before any field is set; for
			// example, Length 3 needs 48 bytes, and any larger requirement returns -104.
			if ((Length * 16) > tabItem.txPubData.Length)
				return -104;

			uint uiTagData = 0;

			iscReader.SetData("03 10 45 00 01 00 00", CmdByte);
			iscReader.SetData("03 10 45 01 01 00 00", (byte)0);							//	CMD Feature Byte

			iscReader.SetData("03 10 45 12 02 00 00", BlockNo);							//	Block Number
			iscReader.SetData("03 10 45 14 01 00 00", Length);							//	Block Numbers

			// Low byte of BlockNo, derived the same way as in Read.
			uiTagData = BlockNo & 0x00ff;
			// The value 16 is written to the table first and passed again with the request data,
			// the same 16 used in the bound check; both table writes precede SendProtocol.
			iscReader.SetTableData((int)tabItem.tabIndex, 2, 0x04000004L, (byte)16);

			// RequestData is handed over with Length, but the array's own size is not compared
			// with Length times 16 here.
			iscReader.SetTableData((int)tabItem.tabIndex, 2, 0x04000002L, (int)uiTagData, (int)Length, 16, RequestData);	//	Request Data

			int iRet = iscReader.SendProtocol((byte)0xC2);	//	send ISO 14443-4 MIFARE Plus cmd-set
			if (iRet == 0)
			{
				m_ucErrorSource = 0;
				m_uiErrorCode = 0;
			}
			else if (iRet == 0x97)
			{
				iscReader.GetData("03 10 47 00 01 00 00", out m_ucErrorSource);
				iscReader.GetData("03 10 47 01 02 00 00", out m_uiErrorCode);
			}
			return iRet;
		}
	};
};

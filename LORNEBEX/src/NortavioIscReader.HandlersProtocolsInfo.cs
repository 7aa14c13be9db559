using System;
using System.Collections.Generic;
using LORNEBEX.TagHandler;

namespace LORNEBEX
{
	#region NortavioIscReader
	///<summary>
	///<para>
	///This class defines an identification reader of the type ID ISC. 
	///</para>
	///</summary>
	public partial class NortavioIscReader
	{
		/// <summary>Error (-155) when the tag handler type is not a known value.</summary>
		public const int ERRCODE_UNKNOWN_TAGHANDLERTYPE = Nortavio.ERROR_UNKNOWN_TAG_HANDLER_TYPE;
		/// <summary>Error (-156) when the tag handler is not of type EPC Class 1 Gen 2.</summary>
		public const int ERRCODE_COMBINATION_NO_SUPPORTED = Nortavio.ERROR_UNSUPPORTED_TRANSPONDER_TYPE;
		/// <summary>Error (-106) when the manufacturer code and tag handler type combination is not supported.</summary>
		public const int ERRCODE_UNSUPPORTED_MFRCODE_OR_TAGHANDLER_TYPE = Nortavio.ERROR_PARAMETER;

		#region protocol definitions
		/// <summary>
		/// <para>
		/// This method initialises a NortavioIscTagHandler.
		/// </para>
		/// </summary>
		/// <param name="TagHandlerType">Type of tag handler.</param>
		/// <returns>
		/// <para>
		/// The new NortavioIscTagHanler.
		/// </para>
		/// </returns>
		/// <exception cref="NortavioException">
		/// <para>
		/// <list type="bullet">
		/// 	<item>
		///		<description>
		///		(-118):	Non-addressed mode is not supported for this transponder type.
		///		</description>
		///		</item>
		/// 	<item>
		///		<description>
		///		ERRCODE_UNKNOWN_TAGHANDLERTYPE(-155):	TagHandler type is not a known value.
		///		</description>
		///		</item>
		///		</list>
		/// </para>
		/// </exception>
		public LORNEBEX.TagHandler.NortavioIscTagHandler CreateNonAddressedTagHandler(uint TagHandlerType)
		{
			// Held from here to every return or rethrow; each catch below releases it before
			// rethrowing, so a new exit path must release it too or later callers block.
			mutex.WaitOne();
			logger.TraceWPara(0x02000010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "TagHandlerType=0x" + FeHexConvert.LongToHexString(TagHandlerType));

			LORNEBEX.TagHandler.NortavioIscTagHandler tagHandler = null;

			try
			{
				// Non-addressed handlers live in table item 0 of table 2; every case reads or
				// replaces the handler stored there, so only one non-addressed handler exists at a
				// time.
				NortavioIsoTableItem tableItem = (NortavioIsoTableItem)GetTableItem(0, NortavioIscReaderConst.ISO_TABLE);
				switch (TagHandlerType)
				{
					case NortavioIscTagHandler.TYPE_BASIC:				// generic TagHandler
						// Reuse the stored handler when it already has the requested type, so
						// repeated calls return the same object instead of replacing it.
						if (tableItem.tagHandler.GetTagHandlerType() == NortavioIscTagHandler.TYPE_BASIC)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						// A new handler is stored back into the table item, which drops the
						// previous one for all later callers.
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler(this,NortavioIscTagHandler.TYPE_BASIC,tableItem);
						tableItem.tagHandler = tagHandler;
						break;
					case NortavioIscTagHandler.TYPE_EPC_CLASS1_GEN2:			// EPC Class 1 Gen 2
						if (tableItem.tagHandler.GetTagHandlerType() == NortavioIscTagHandler.TYPE_EPC_CLASS1_GEN2)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_EPC_Class1_Gen2(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;
					case NortavioIscTagHandler.TYPE_ISO14443:
					case NortavioIscTagHandler.TYPE_ISO14443_2:
					case NortavioIscTagHandler.TYPE_ISO14443_2_INNOVISION_JEWEL:
					case NortavioIscTagHandler.TYPE_ISO14443_2_STM_SR176:
					case NortavioIscTagHandler.TYPE_ISO14443_2_STM_SRIxxx:
					case NortavioIscTagHandler.TYPE_ISO14443_3:
					case NortavioIscTagHandler.TYPE_ISO14443_3_INFINEON_MY_D:
					case NortavioIscTagHandler.TYPE_ISO14443_3_INFINEON_MY_D_MOVE:
					case NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_CLASSIC:
					case NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_ULTRALIGHT:
					case NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_PLUS_SL1:
					case NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_PLUS_SL2:
					case NortavioIscTagHandler.TYPE_ISO14443_4:
					case NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_DESFIRE:
					case NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_PLUS_SL1:
					case NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_PLUS_SL2:
					case NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_PLUS_SL3:
						// These types have no non-addressed handler; the message names the handler
						// currently stored, not the requested type.
						logger.Trace((Byte)EnNortavioTrace.FTR_ERROR, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " non-addressed mode is not supported by " + tableItem.tagHandler.GetTagName());
						// Throws, so the break below is reached only if this call returns
						// normally, and then tagHandler stays null.
						ExecuteNortavioException(-118, "GetNonAddressedTagHandler");
						break;
					case NortavioIscTagHandler.TYPE_ISO15693:	// ISO 15693
						if (tableItem.tagHandler.GetTagHandlerType() == NortavioIscTagHandler.TYPE_ISO15693)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;
					case NortavioIscTagHandler.TYPE_ISO15693_EM:	// ISO 15693 EM
						if (tableItem.tagHandler.GetTagHandlerType() == NortavioIscTagHandler.TYPE_ISO15693_EM)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_EM(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;
					case NortavioIscTagHandler.TYPE_ISO15693_Fujitsu:	// ISO 15693 Fujitsu
						if (tableItem.tagHandler.GetTagHandlerType() == NortavioIscTagHandler.TYPE_ISO15693_Fujitsu)
						{
							tagHandler =  tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Fujitsu(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;
					case NortavioIscTagHandler.TYPE_ISO15693_NXP:	// ISO 15693 NXP
						if (tableItem.tagHandler.GetTagHandlerType() == NortavioIscTagHandler.TYPE_ISO15693_NXP)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO15693_STM:	// ISO 15693 STM
						if (tableItem.tagHandler.GetTagHandlerType() == NortavioIscTagHandler.TYPE_ISO15693_STM)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO15693_TI:	// ISO 15693 TI
						if (tableItem.tagHandler.GetTagHandlerType() == NortavioIscTagHandler.TYPE_ISO15693_TI)
						{
							tagHandler =  tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_TI(this, tableItem);
						tableItem.tagHandler =tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO15693_TI_Tag_it_HFI_Pro:	// TI Tag-it HFI Pro
						if (tableItem.tagHandler.GetTagHandlerType() == NortavioIscTagHandler.TYPE_ISO15693_TI_Tag_it_HFI_Pro)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Pro(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO15693_EM_4034:	// EM 4034
						// From here on the reuse check tests the concrete class rather than the
						// type number.
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_EM_4034)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_EM_4034(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO15693_Fujitsu_MB89R1xx:	// Fujitsu MB89R1xx
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Fujitsu_MB89R1xx)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Fujitsu_MB89R1xx(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO15693_Infineon:	// Infineon
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO15693_Infineon_my_d:	// Infineon my-d
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon_my_d)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon_my_d(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					// ST LRI2 series
					case NortavioIscTagHandler.TYPE_ISO15693_STM_LRI2K:
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_LRI2K)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_LRI2K(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					// ST LRIS2 Series
					case NortavioIscTagHandler.TYPE_ISO15693_STM_LRIS2K:
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_LRIS2K)
						{
							tagHandler =  tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_LRIS2K(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO15693_STM_LRIS64K:	// ST LRIS64K
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_LRIS64K)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_LRIS64K(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					// ST M24LR series
					case NortavioIscTagHandler.TYPE_ISO15693_STM_M24LR64R:
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_M24LR64R)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_M24LR64R(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					// ST M24LRxxER
					case NortavioIscTagHandler.TYPE_ISO15693_STM_M24LRxxER:
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_M24LRxxER)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_M24LRxxER(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					// ST ST25DVxx family
					case NortavioIscTagHandler.TYPE_ISO15693_STM_ST25DVxxK:
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_ST25DVxxK)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_ST25DVxxK(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					// TI Tag-it HFI Plus 
					case NortavioIscTagHandler.TYPE_ISO15693_TI_Tag_it_HFI_Plus:
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Plus)
						{
							tagHandler =  tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Plus(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					// NXP ICODE SLI, SLI-S, SLI-L
					case NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_SLI:
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI(this, tableItem);
						tableItem.tagHandler =  tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_SLI_L:
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_L)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_L(this, tableItem);
						tableItem.tagHandler =  tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_SLI_S:
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					// NXP ICODE SLIX, SLIX-S, SLIX-L
					case NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_SLIX:
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_SLIX_L:
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_L)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_L(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_SLIX_S:
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_S)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_S(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_DNA:	// NXP ICODE DNA
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_DNA)
						{
							tagHandler = tableItem.tagHandler;
							break;
						}
						tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_DNA(this, tableItem);
						tableItem.tagHandler = tagHandler;
						break;

					case NortavioIscTagHandler.TYPE_ISO18000_3M3:			// ISO 18000-3 Mode 3
						if (tableItem.tagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_ISO18000_3M3)
						{
							tagHandler =  tableItem.tagHandler;
							break;
						}
                        tagHandler = new LORNEBEX.TagHandler.NortavioIscTagHandler_ISO18000_3M3(this, tableItem);
						tableItem.tagHandler =  tagHandler;
						break;

					default:
						// Any value not listed, including zero, ends here.
						logger.Trace((Byte)EnNortavioTrace.FTR_ERROR, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " Unknown TagHandler Type");
						ExecuteNortavioException(ERRCODE_UNKNOWN_TAGHANDLERTYPE, "GetNonAddressedTagHandler");
						break;
				}
			}
			catch (NortavioException error)
			{
				// Stores the error code on the reader so it can be read back after the exception
				// is caught by the caller.
				reader.SetLastError(error.Errorcode);
				mutex.ReleaseMutex();
				throw (error);
			}
			catch (FePortDriverException porterror)
			{
				reader.SetLastError(porterror.ErrorCode);
				mutex.ReleaseMutex();
				throw (porterror);
			}
			catch (FeReaderDriverException readererror)
			{
				reader.SetLastError(readererror.Errorcode);
				mutex.ReleaseMutex();
				throw (readererror);
			}
			catch (Exception other)
			{
				// Exceptions of other types are rethrown without setting a last error.
				mutex.ReleaseMutex();
				throw (other);
			}
			// Only a handler returned through this method is switched to non-addressed mode; a
			// handler reused from the table is switched again each time.
			if (tagHandler != null)
				tagHandler.nonAddressedMode = true;
			mutex.ReleaseMutex();
			return  tagHandler;
		}

		/// <summary>
		/// This method would convert an EPC Class 1 Gen 2 Tag Handler into a manufacturer specific one. No manufacturer code is supported, so an exception is always raised.
		/// </summary>
		/// <param name="pTagHandler">Pointer to TagHandler</param>
		/// <param name="ucMfrCode">Manufacturer Code, as defined in the Gen2 memory bank TID word</param>
		/// <param name="uiTagHandlerType">ID of the target TagHandler</param>
		/// <exception cref="NortavioException">
		/// <para>
		/// <list type="bullet">
		/// 	<item>
		///		<description>
		///		ERRCODE_UNSUPPORTED_MFRCODE_OR_TAGHANDLER_TYPE(-106):	Manufacturer Code and TagHandlerType combinatin not supported – Try again with different combination of Manufacturer ID and TagHandlerType.
		///		</description>
		///		</item>
		/// 	<item>
		///		<description>
		///		ERRCODE_COMBINATION_NO_SUPPORTED(-156):	The supplied TagHandler corresponds to a type other than EPC Class 1 GEN 2. Create a TagHandler of type EPC Class 1 GEN 2 before trying this function.
		///		</description>
		///		</item>
		///		</list>
		/// </para>
		/// </exception>
		public NortavioIscTagHandler Convert_EPC_C1_G2_TagHandler(NortavioIscTagHandler pTagHandler, byte ucMfrCode, uint uiTagHandlerType) 
		{
			// The values are appended in decimal despite the "0x" text, and there is no separator
			// between the two parts.
			logger.Trace(0x00010010, "MfrCode=0x" + ucMfrCode + "TagHandlerType=0x" + uiTagHandlerType);

			try
			{
				// A handler of any other type, or null, fails here with the combination error
				// before the manufacturer code is looked at.
				if (!(pTagHandler is LORNEBEX.TagHandler.NortavioIscTagHandler_EPC_Class1_Gen2))
				{
					logger.Trace((Byte)EnNortavioTrace.FTR_ERROR, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "TagHandler is not of type EPC C1G2");
					ExecuteNortavioException(ERRCODE_COMBINATION_NO_SUPPORTED, "Convert_EPC_C1_G2_TagHandler");
					return null;
				}
				// Every manufacturer code and target type reaches this throw, so the method never
				// returns a handler.
				logger.Trace((Byte)EnNortavioTrace.FTR_ERROR,GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " Unsupported manufacturer code");
				ExecuteNortavioException(ERRCODE_UNSUPPORTED_MFRCODE_OR_TAGHANDLER_TYPE,"Convert_EPC_C1_G2_TagHandler");
				return null;
			}
			catch (NortavioException ex)
			{
				reader.SetLastError(ex.Errorcode);
				throw ex ;
			}
			catch (FePortDriverException pex)
			{
				reader.SetLastError(pex.ErrorCode);
				throw pex;
			}
			catch (FeReaderDriverException rex)
			{
				reader.SetLastError(rex.Errorcode);
				throw rex;
			}
			catch (Exception other)
			{
				throw other;
			}

		} // END Convert_EPC_C1_G2_TagHandler
		#endregion protocol definitions

		#region FeIscProtocol
		/// <summary>
		///	<para>
		///  Constructs the send protocol.
		///	</para>
		/// </summary>
		/// <param name="prt">FeIscProtocol</param>
		/// <returns>
		/// <para>
		/// byte[] sendProtocol: Send protocol
		/// </para>
		/// </returns>
		public byte[] BuildSendProtocol(FeIscProtocol prt)
		{
            logger.Trace(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);

			// Frame size before payload: 3 header bytes plus 2 CRC bytes. The extended frame adds
			// 2 more below.
			int crc = 0;
			int lenSendProtocol = 5; // len protocolHead(3) + len crc(2)
			if (prt.sendData != null)
				lenSendProtocol += prt.sendData.Length;

			switch (prt.protocolFrame)
			{
				case Nortavio.PRT_FRAME_STANDARD: 
				{
					// The standard frame keeps its total length in a single byte, so a payload
					// over 250 bytes cannot be framed and null is returned with sendProtocol left
					// unchanged.
					if (lenSendProtocol > 255)
						return null;

					prt.sendProtocol = new byte[lenSendProtocol];

					// Standard layout: [len][bus address][command][data...][CRC hi][CRC lo]. An
					// empty payload gives a 5-byte frame with the length byte set to 5.
					prt.sendProtocol[0] = (byte)(lenSendProtocol & 0xFF);
					prt.sendProtocol[1] = prt.busAddress;
					prt.sendProtocol[2] = prt.cmdByte;
					if (prt.sendData != null)
						for (int i=0; i<prt.sendData.Length; i++)
							prt.sendProtocol[3+i] = prt.sendData[i];

					// The CRC covers every byte except the last two, which are still zero at this
					// point and are filled in next.
					crc = CalcCRC16CheckSum(prt.sendProtocol, CRC16_POLYNOM, CRC16_PRESET, true, false);

					// The CRC was byte-swapped inside CalcCRC16CheckSum, so writing the high byte
					// first puts the low byte of the raw register on the wire first.
					prt.sendProtocol[lenSendProtocol-2] = (byte) ((crc & 0xFF00) >> 8);
					prt.sendProtocol[lenSendProtocol-1] = (byte) (crc & 0xFF);
					break;
				}

				case Nortavio.PRT_FRAME_ADVANCED: 
				{
					// This check runs before the 2 extra header bytes are added, so a total of
					// 65536 or 65537 passes and its length bytes wrap.
					if (lenSendProtocol > 65535)
						return null;
					// Extended layout: [0x02][len hi][len lo][bus address][command][data...][CRC
					// hi][CRC lo]. The length counts the whole frame, so an empty payload gives 7.
					lenSendProtocol += 2;

					prt.sendProtocol = new byte[lenSendProtocol];

					prt.sendProtocol[0] = 0x02;			
					prt.sendProtocol[1] = (byte) ((lenSendProtocol & 0xFF00) >> 8);	
					prt.sendProtocol[2] = (byte) ( lenSendProtocol & 0xFF);			
					prt.sendProtocol[3] = prt.busAddress;
					prt.sendProtocol[4] = prt.cmdByte;
					if (prt.sendData != null)
						for (int i=0; i<prt.sendData.Length; i++)
							prt.sendProtocol[5+i] = prt.sendData[i];

					crc = CalcCRC16CheckSum(prt.sendProtocol, CRC16_POLYNOM, CRC16_PRESET, true, false);
					
					prt.sendProtocol[lenSendProtocol-2] = (byte) ((crc & 0xFF00) >> 8);
					prt.sendProtocol[lenSendProtocol-1] = (byte) (crc & 0xFF);
					break;
				}
			}

			// With a frame type other than 1 or 2 nothing is built, and the frame left over from a
			// previous call is returned, or null.
			return prt.sendProtocol;
		}	// END BuildSendProtocol

		/// <summary>
		/// <para>
		/// This method slices the received protocol.
		/// </para>
		/// </summary>
		/// <param name="prt">Protocol of serial device.</param>
		/// <returns>
		/// <para>
		/// The status byte.
		/// </para>
		/// </returns>
		public int SplitRecProtocol(FeIscProtocol prt)
		{
            logger.Trace(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);

			// An empty or missing frame returns -109 with no exception, and recData keeps its old
			// value.
			if ((prt.recProtocol == null) || (prt.recProtocol.Length == 0))
			{
				logger.Trace((Byte)EnNortavioTrace.FTR_ERROR,GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " No protocol data");
				return (-109) ;
			}

			// A first byte of 5 or more is read as a standard-frame length. Standard frames are
			// checked first, so 0x02 can only mean the extended-frame marker because a standard
			// frame is never shorter than 5.
			if (prt.recProtocol[0] >= 5) 
			{
				#region protocol

				int lenRecProtocol = (prt.recProtocol[0] & 0xFF);
				// The length byte must equal the buffer size exactly; a truncated frame or one
				// with trailing bytes fails here before the CRC check.
				if (lenRecProtocol != prt.recProtocol.Length)
				{
					logger.Trace((Byte)EnNortavioTrace.FTR_ERROR,GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + GetErrorText(-4030));
					return -4030;
				}
				// The CRC is read high byte first, matching how BuildSendProtocol writes it, and
				// is compared with the swapped value that CalcCRC16CheckSum returns.
				int crc = (((prt.recProtocol[prt.recProtocol.Length-2]&0xFF) << 8) |
					(prt.recProtocol[prt.recProtocol.Length-1]) & 0xFF);

				if (crc != CalcCRC16CheckSum(prt.recProtocol, CRC16_POLYNOM, CRC16_PRESET, true, false))
				{
					logger.Trace((Byte)EnNortavioTrace.FTR_ERROR,GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + GetErrorText(-4031));
					return -4031;
				}

				prt.busAddress = (byte) (prt.recProtocol[1] & 0xFF);
				prt.cmdByte = prt.recProtocol[2];
				// Standard receive layout: [len][bus address][command][status][data...][CRC
				// hi][CRC lo], which is 6 bytes of overhead. A 6-byte frame has no data and sets
				// recData to null.
				if ((lenRecProtocol - 6) > 0)
				{
					prt.recData = new byte[lenRecProtocol - 6];
					for (int i=0; i<(lenRecProtocol - 6); i++)
						prt.recData[i] = prt.recProtocol[i+4];
				}
				else
					prt.recData = null;

				// On success the status byte is returned, from 0 to 255, while failures are
				// negative. Callers tell them apart by sign.
				return (prt.recProtocol[3]&0xFF);

				#endregion
			}
			else if (prt.recProtocol[0] == 0x02)
			{
				#region protocol=extended mode

				// The extended length is a big-endian 16-bit value covering the whole frame. For
				// example, bytes 0x01 0x04 mean 260.
				int lenRecProtocol = ((prt.recProtocol[1] & 0xFF) << 8);
				lenRecProtocol += (prt.recProtocol[2] & 0xFF);
				
				// A first byte of 0x02 with fewer than 3 bytes would throw
				// IndexOutOfRangeException here. The exact-length check below protects only the
				// later indexing.
				if (lenRecProtocol != prt.recProtocol.Length)
				{
					logger.Trace((Byte)EnNortavioTrace.FTR_ERROR,GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + GetErrorText(-4030));
					return -4030;
				}
				int crc = (((prt.recProtocol[prt.recProtocol.Length-2]&0xFF) << 8) |
					(prt.recProtocol[prt.recProtocol.Length-1]) & 0xFF);

				if (crc != CalcCRC16CheckSum(prt.recProtocol, CRC16_POLYNOM, CRC16_PRESET, true, false))
				{
					logger.Trace((Byte)EnNortavioTrace.FTR_ERROR,GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + GetErrorText(-4031));
					return -4031;
				}

				prt.busAddress = (byte) (prt.recProtocol[3] & 0xFF);
				prt.cmdByte = prt.recProtocol[4];
				// Extended receive layout adds the marker byte and a 2-byte length, giving 8 bytes
				// of overhead, with data starting at index 6 after the status byte at index 5.
				if ((lenRecProtocol - 8) > 0)
				{
					prt.recData = new byte[lenRecProtocol - 8];
					for (int i=0; i<(lenRecProtocol - 8); i++)
						prt.recData[i] = prt.recProtocol[i+6];
				}
				else
					prt.recData = null;

				return (prt.recProtocol[5]&0xFF);

				#endregion
			}

			// First bytes 0, 1, 3 and 4 are no valid frame start and are reported as a length
			// error.
			logger.Trace((Byte)EnNortavioTrace.FTR_ERROR,GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + GetErrorText(-4030));
			return -4030;
		}	// END SplitRecProtocol
		#endregion FeIscProtocol

		#region misc
		/// <summary>
		/// <para>
		/// This method calculates the CRC16 checksum.
		/// </para>
		/// </summary>
		/// <param name="buffer">Message</param>
		/// <param name="polynom">Polynom value</param>
		/// <param name="preset">Preset value</param>
		/// <param name="byteFlow">Byteflow true/false</param>
		/// <param name="bitFlow">Bitflow true/false</param>
		/// <returns>
		/// <para>
		/// crc value
		/// </para>
		/// </returns>
		private int CalcCRC16CheckSum(byte[] buffer, int polynom, int preset, bool byteFlow, bool bitFlow)
		{
			int i;
			int j;
			int crc = preset;		

			// The last two bytes, the CRC field, are always skipped, so the same call works for
			// building a frame, where they are still zero, and for checking a received one. A
			// buffer shorter than 2 bytes runs no iterations and returns the preset.
			for (i=0; i<(buffer.Length - 2); i++) 
			{
				// This is the reflected form, shifting right from the least significant bit, so
				// the polynomial constant is expected in bit-reversed form.
				crc = (crc ^ (buffer[i] & 0xFF));				/* XOR byte into least sig. byte of shift register	*/
				for (j=0; j<8; j++) 
				{				
					if ((crc & 1) != 0)
						crc = ((crc >> 1) ^ polynom);		/* LSB is set then Shift right and XOR polynom	*/
					else
						crc = (crc >> 1);					/* LSB is not set then Shift right  */
				}
			}
			// Both frame paths pass byteFlow true and bitFlow false, so the returned CRC always
			// has its two bytes swapped.
			if (byteFlow == true)
				crc = ByteReverseInWord(crc);

			if (bitFlow == true)
				crc = BitReverseInWord(crc);

			// Masking keeps 16 bits, which also clears the sign extension of the Int16 returned by
			// ByteReverseInWord when its top bit is set.
			return (crc & 0xFFFF);
		}	// END CalcCRC16CheckSum
		
		/// <summary>
		/// <para>
		/// This method swaps the bytes of a 2 byte integer.
		/// </para>
		/// </summary>
		/// <param name="word">Bytes in wrong order</param>
		/// <returns>
		/// <para>
		/// Bytes in right order
		/// </para>
		/// </returns>
		private Int16 ByteReverseInWord(int word)
		{
			// The result can be negative as an Int16. For example, 0x12AB gives 0xAB12, which is
			// read as -21742 until the caller masks it with 0xFFFF.
			return (Int16) (((Int16)((word & 0xFF) << 8)) + ((Int16)((word & 0xFF00) >> 8)));
			}

		/// <summary>
		/// <para>
		/// This method mirrors the bits of a hex number.
		/// </para>
		/// </summary>
		/// <param name="word">Hex number to mirror bits</param>
		/// <returns>
		/// <para>
		/// Mirrored hex number
		/// </para>
		/// </returns>
		private int BitReverseInWord(int word)
			{
			int i;
			// Only bits 0 to 15 of word are read. For example, 0x0001 becomes 0x8000 and 0x00F0
			// becomes 0x0F00.
			UInt16 swapped = 0;
			UInt16 mask = 0x0001;
			UInt16 setbit = 0x8000;
			
			for (i=0; i<16; i++)
			{
				if ((word & mask) != 0)
					swapped |= setbit;
				mask *= 2;
				setbit /= 2;
			}

			return swapped;
			}
		#endregion misc

		#region read reader info and diagnostic

		/// <summary>
		/// <para>
		/// This method returns the class NortavioIscReaderInfo.
		/// </para>
		/// </summary>
		/// <returns>
		/// <para>
		/// Class  NortavioIscReaderInfo.
		/// </para>
		/// </returns>
		public NortavioIscReaderInfo GetReaderInfo()
		{
			return m_ReaderInfo;
		}

		/// <summary>
		///	<para>Method getting the map of people counters</para>
		/// </summary>
		public Dictionary<byte,NortavioIscPeopleCounter> GetPeopleCounterMap()
		{
			return mapPeopleCounter;
		}

		/// <summary>
		/// <para>
		/// This method reads a report of the built-in reader diagnostic system of the LORNEBEX ISC.
		/// </para>
		/// </summary>
		/// <returns>
		/// <para>
		/// Class NortavioIscReaderDiagnostic.
		/// </para>
		/// </returns>
		/// <exception cref="NortavioException">
		/// <para>
		/// ERRCODE_COMMAND_NOT_EXECUTED(-205): Command can not be executed by reader.
		/// ERRCODE_CMD_PARA(-15): Settings are unreasonable or not admissible.
		/// ERRCODE_TABLE_ITEM(-14): The table contains no data with the specified index.
		/// ERRCODE_SIZE(-12): Number of bytes to be read is too few.
		/// ERRCODE_TABLE(-5): Invalid or unknown table ID.
		/// ERRCODE_ALLOC_MEMORY_FAILURE(-4): Function can not allocate enough memory.
		/// </para>
		/// </exception>
		/// <example>
		/// <para>
		/// C#:
		/// </para>
		/// <code>
		/// NortavioIscReaderDiagnostic diag =  reader.ReadReaderDiagnostic();
		/// </code>
		/// </example>
		/// <example>
		/// <para>
		/// Visual Basic:
		/// </para>
		/// <code language="VisualBasic">
		/// Dim diag As NortavioIscReaderDiagnostic = NortavioIscReader.ReadReaderDiagnostic()
		/// </code>
		/// </example>
		/// <example>
		/// <para>
		/// C++:
		/// </para>
		/// <code language="C++">
		/// NortavioIscReaderDiagnostic* diag = NortavioIscReader-&gt;ReadReaderDiagnostic();
		/// </code>
		/// </example>
		public NortavioIscReaderDiagnostic ReadReaderDiagnostic()
		{
			// The checks below are ordered. The fixed codes 18 and 25 come first, then the
			// negative ranges from narrowest to widest, with any other negative value last.
			mutex.WaitOne();
			logger.Trace(0x01000010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
			int ret = reader.ReadReaderDiagnostic();
			if (ret == 18)
			{
				// Each branch releases before throwing because the throw leaves the method.
				// Without that, the release at the end would never run.
				mutex.ReleaseMutex();
				ExecuteNortavioException(ret, "ReadReaderDiagnostic - Authent error");
			}
			else if(ret == 25)
			{
				mutex.ReleaseMutex();
				ExecuteNortavioException(ret, "ReadReaderDiagnostic - Crypto processing error");
			}
			else if ((ret > -1000) && (ret <= -100))
			{
				mutex.ReleaseMutex();
				ExecuteNortavioException(ret, "ReadReaderDiagnostic");
			}
			else if ((ret > -1100) && (ret <= -1000))
			{
				mutex.ReleaseMutex();
				ExecutePortDriverException(ret, "ReadReaderDiagnostic");
			}
			else if ((ret > -1200) && (ret <= -1100))
			{
				mutex.ReleaseMutex();
				ExecutePortDriverException(ret, "ReadReaderDiagnostic");
			}
			else if ((ret > -1300) && (ret <= -1200))
			{
				mutex.ReleaseMutex();
				ExecutePortDriverException(ret, "ReadReaderDiagnostic");
			}
			else if ((ret > -4100) && (ret < -4000))
			{
				mutex.ReleaseMutex();
				ExecuteReaderDriverException(ret, "ReadReaderDiagnostic");
			}
			else if (ret < 0)
			{
				mutex.ReleaseMutex();
				ExecuteNortavioException(ret, "ReadReaderDiagnostic");
			}
			
			// Zero and positive codes other than 18 and 25 count as success. The mutex is released
			// before GetReaderDiagnostic takes it again.
			mutex.ReleaseMutex();
			return GetReaderDiagnostic();
		}	// END ReadReaderDiagnostic

		/// <summary>
		/// <para>
		/// This method reads the results of the self-diagnostic of the ISC reader.
		/// </para>
		/// </summary>
		/// <returns>
		/// <para>
		/// The class NortavioIscReaderDiagnostic.
		/// </para>
		/// </returns>
		/// <example>
		/// <para>
		/// C#:
		/// </para>
		/// <code>
		/// NortavioIscReaderDiagnostic diagnosticInfo =  reader.GetReaderDiagnostic();
		/// </code>
		/// </example>
		/// <example>
		/// <para>
		/// Visual Basic:
		/// </para>
		/// <code language="VisualBasic">
		/// Dim diag As NortavioIscReaderDiagnostic = NortavioIscReader.GetReaderDiagnostic()
		/// </code>
		/// </example>
		/// <example>
		/// <para>
		/// C++:
		/// </para>
		/// <code language="C++">
		/// NortavioIscReaderDiagnostic* diag = NortavioIscReader-&gt;GetReaderDiagnostic();
		/// </code>
		/// </example>
		public NortavioIscReaderDiagnostic GetReaderDiagnostic()
		{
            mutex.WaitOne();
            NortavioIscReaderDiagnostic diag = new NortavioIscReaderDiagnostic();
            // Init runs first so that fields not filled in by a mode stay at their initial values.
            diag.Init();
                
            /* get availability of reader module diagnostics */
            reader.GetReaderDiag(0x01, out diag.bIsMode0x01Read);
            reader.GetReaderDiag(0x03, out diag.bIsMode0x03Read);
            reader.GetReaderDiag(0x04, out diag.bIsMode0x04Read);
            reader.GetReaderDiag(0x05, out diag.bIsMode0x05Read);
            reader.GetReaderDiag(0x10, out diag.bIsMode0x10Read);
            reader.GetReaderDiag(0x20, out diag.bIsMode0x20Read);
            reader.GetReaderDiag(0x21, out diag.bIsMode0x21Read);

            /* get diagnostic data - status messages */
            reader.GetReaderDiag(0x01, 1, out diag.FlagsA);
            reader.GetReaderDiag(0x01, 2, out diag.FlagsB);

            /* get diagnostic data - multiplex status for 8-channel-reader */
            reader.GetReaderDiag(0x03, 1, out diag.MuxStatusCh1);
            reader.GetReaderDiag(0x03, 2, out diag.MuxStatusCh2);
            reader.GetReaderDiag(0x03, 3, out diag.MuxStatusCh3);
            reader.GetReaderDiag(0x03, 4, out diag.MuxStatusCh4);
            reader.GetReaderDiag(0x03, 5, out diag.MuxStatusCh5);
            reader.GetReaderDiag(0x03, 6, out diag.MuxStatusCh6);
            reader.GetReaderDiag(0x03, 7, out diag.MuxStatusCh7);
            reader.GetReaderDiag(0x03, 8, out diag.MuxStatusCh8);

            /* get diagnostic data - interrupt error */
            reader.GetReaderDiag(0x04, 1, out diag.intErrorA);
            reader.GetReaderDiag(0x04, 2, out diag.intErrorB);

            /* get diagnostic data - multiplex phase error */
            reader.GetReaderDiag(0x05, 1,  out diag.MuxStatus_Out1);
            reader.GetReaderDiag(0x05, 2,  out diag.MuxPhaseError_LT50R_Out1);
            reader.GetReaderDiag(0x05, 3,  out diag.MuxPhaseError_GT50R_Out1);
            reader.GetReaderDiag(0x05, 4,  out diag.MuxStatus_Out2);
            reader.GetReaderDiag(0x05, 5,  out diag.MuxPhaseError_LT50R_Out2);
            reader.GetReaderDiag(0x05, 6,  out diag.MuxPhaseError_GT50R_Out2);
            reader.GetReaderDiag(0x05, 7,  out diag.MuxStatus_Out3);
            reader.GetReaderDiag(0x05, 8,  out diag.MuxPhaseError_LT50R_Out3);
            reader.GetReaderDiag(0x05, 9,  out diag.MuxPhaseError_GT50R_Out3);
            reader.GetReaderDiag(0x05, 10, out diag.MuxStatus_Out4);
            reader.GetReaderDiag(0x05, 11, out diag.MuxPhaseError_LT50R_Out4);
            reader.GetReaderDiag(0x05, 12, out diag.MuxPhaseError_GT50R_Out4);

            /* get diagnostic data - battery voltage */
            reader.GetReaderDiag(0x10, 1, out diag.BatteryVoltage);

            /* get diagnostic data - firmware status */
            reader.GetReaderDiag(0x20, 1, out diag.sFirmwareStatus);

            /* get diagnostic data - configuration paramter change */
            reader.GetReaderDiag(0x21, 1, out diag.ConfigParaChangeStatus);

			// The text report is added last, after all fields are filled, under the same lock.
			diag.AddReport(reader.GetReaderDiagReport());
			mutex.ReleaseMutex();
            return diag;
        }	// END GetReaderDiagnostic
		#endregion read reader data

		#region read reader info
		/// <summary>
		///	<para>Method reading reader info.</para>
		/// </summary>
		public NortavioIscReaderInfo ReadReaderInfo()
		{
			return ReadReaderInfo(true);
		}
		#endregion

	}	// END class NortavioIscReader
	#endregion NortavioIscReader
}	// END namespace LORNEBEX

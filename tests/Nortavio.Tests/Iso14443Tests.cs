/*
 * Exercises ISO 14443 tag handlers on the simulated field at two levels: the reader object's
 * handlers from NortavioIscReader.TagInventory and TagSelect, and the Core wrappers from
 * module.ITag, whose GetTagHandlerImpl exposes the lower handler. Tests inventory the field, pick
 * a card by its UID key, select it with a driver number that decides the handler class, and then
 * run that family's commands. The constructor connects before every test and Dispose only disposes
 * the module, with no reboot. For that reason tests write zeros back or delete what they created,
 * so the simulated cards stay as they were found.
 */
using System;
using System.Collections.Generic;
using LORNEBEX;
using LORNEBEX.TagHandler;
using NORTAVIO.Core;
using NORTAVIO.Core.TagHandler;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>ISO 14443 tag handlers of each family on the simulated field, at both levels.</summary>
	public class Iso14443Tests : IDisposable
	{
		/// <summary>
		/// UIDs of the simulated cards as hex strings, the form the inventory dictionaries use as
		/// keys; UID_7_BYTES has 14 digits, the others 16.
		/// </summary>
		private const string JEWEL = "4A45574C00000001", SR176 = "D00204A100000002", SRIX = "D0020CA200000003", CTX = "4354580000000004",
			INNOVATRON = "494E4E4F00000005", CARD_3 = "1443300000000006", CLASSIC = "C1A5510000000007", ULTRALIGHT = "55AA1C0000000804",
			MY_D = "4D59440000000009", MY_D_MOVE = "4D44560000003005", PLUS_SL1 = "504C310000000011", PLUS_SL2 = "504C320000000012",
			PLUS_SL3 = "504C330000000013", DESFIRE = "D35F000000000A04", CARD_4 = "1443400000000015", MAX66000 = "2B00000066000016",
			MAX66020 = "2B00000066020017", MAX66040 = "2B00000066040018", UID_7_BYTES = "04A1B2C3D4E5F6";
		/// <summary>Reader key store indexes of the settings.</summary>
		private const byte KEY_SECTOR1 = 1, KEY_ULTRALIGHT = 2, KEY_DESFIRE = 3, KEY_MY_D = 4, KEY_AES = 5, KEY_NONE = 6;

		private readonly ReaderModule module = new ReaderModule();
		/// <summary>
		/// The module's own reader object, kept so a test can use both levels over one connection.
		/// </summary>
		private readonly NortavioIscReader reader;

		public Iso14443Tests()
		{
			reader = module.GetReaderImpl();
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
		}

		public void Dispose()
		{
			module.Dispose();
		}

		private static byte[] Hex(string hex)
		{
			// Spaces are removed first, so expected data can be written in readable groups.
			return FeHexConvert.HexStringToByteArray(hex.Replace(" ", ""));
		}

		private T Select<T>(string uid, uint driver = 0) where T : NortavioIscTagHandler
		{
			// Runs a fresh inventory on every call; xUnit's IsType demands the exact runtime type,
			// so T must be the very class TagSelect returns for this driver, not a base class.
			return Assert.IsType<T>(reader.TagSelect(reader.TagInventory(true, 0x00, 0)[uid], driver));
		}

		private T CoreSelect<T>(string uid, uint driver = 0) where T : TH_Base
		{
			// The same at Core level; Inventory gives a Dictionary, so an absent UID throws
			// KeyNotFoundException before the select.
			return Assert.IsType<T>(module.ITag.Select(module.ITag.Inventory(true, 0x00, 0)[uid], driver));
		}

		[Fact]
		public void Iso14443_2CardsGetTheirHandlersAndKeepWrittenBlocks()
		{
			Dictionary<string, TH_Base> tags = module.ITag.Inventory(true, 0x00, 0);
			// These typed handlers come straight from the inventory, with no select.
			Assert.IsType<TH_ISO14443_2_STM_SR176>(tags[SR176]);
			Assert.IsType<TH_ISO14443_2_STM_SRIxxx>(tags[SRIX]);
			NortavioIscTagHandler_ISO14443_3_ASK_CTx ctx = (NortavioIscTagHandler_ISO14443_3_ASK_CTx)
				Assert.IsType<TH_ISO14443_3_ASK_CTx>(tags[CTX]).GetTagHandlerImpl();
			Assert.Equal(Hex("01020304"), new[] { ctx.GetProductCode(), ctx.GetFabCode(), ctx.GetAppCode(), ctx.GetEmbedderCode() });
			Assert.IsType<TH_ISO14443>(tags[CARD_3]);
			// chipID tells the two card kinds apart: 0x04 for SR176, 0x0C for SRIX.
			Assert.Equal(0x04, tags[SR176].GetTagHandlerImpl().GetTabItem().chipID);
			Assert.Equal(0x0C, tags[SRIX].GetTagHandlerImpl().GetTabItem().chipID);

			NortavioIscTagHandler jewel = Assert.IsType<TH_ISO14443_2_Innovision_Jewel>(tags[JEWEL]).GetTagHandlerImpl();
			// Arguments run first block, count, block size: one 8-byte block goes to block 2, so
			// reading two blocks from 1 gives an empty block 1 followed by the written data.
			Assert.Equal(0, jewel.WriteMultipleBlocks(2, 1, 8, Hex("0102030405060708")));
			Assert.Equal(0, jewel.ReadMultipleBlocks(1, 2, out uint blockSize, out byte[] data));
			Assert.Equal(8u, blockSize);
			Assert.Equal(Hex("0000000000000000 0102030405060708"), data);
			jewel.WriteMultipleBlocks(2, 1, 8, new byte[8]);
			// Reading blocks 14 and 15 returns 0x95, and the card's own code 0x10 is then
			// available from GetLastISOErrorCode.
			Assert.Equal(0x95, jewel.ReadMultipleBlocks(14, 2, out blockSize, out data));
			Assert.Equal(0x10, jewel.GetLastISOErrorCode());
		}

		[Fact]
		public void Iso14443_3CardGivesItsCardInfoAndAnswersNothingOnceHalted()
		{
			NortavioIscTagHandler_ISO14443_3 card = CoreSelect<TH_ISO14443_3>(CARD_3).GetTagHandlerImpl() as NortavioIscTagHandler_ISO14443_3;

			Assert.Equal(0, card.GetCardInfo(out byte format, out byte[] info));
			Assert.Equal(2, format);
			Assert.Equal(new byte[4], info);
			// After Halt the card stops answering: the read returns 0x01 and the card drops out of
			// the inventory.
			Assert.Equal(0, card.Halt());
			Assert.Equal(0x01, card.ReadMultipleBlocks(0, 1, out uint blockSize, out byte[] data));
			Assert.False(reader.TagInventory(true, 0x00, 0).ContainsKey(CARD_3));

			// a select wakes the card again
			reader.TagSelect(card, 0);
			// A fresh inventory and select give a new handler for the read of block 0.
			card = Select<NortavioIscTagHandler_ISO14443_3>(CARD_3);
			Assert.Equal(0, card.ReadMultipleBlocks(0, 1, out blockSize, out data));
			Assert.Equal(Hex("49534F33"), data);
		}

		[Fact]
		public void ClassicAuthenticatesSectorsAndRunsValueCommands()
		{
			NortavioIscTagHandler_ISO14443_3_MIFARE_Classic classic = (NortavioIscTagHandler_ISO14443_3_MIFARE_Classic)
				CoreSelect<TH_ISO14443_3_MIFARE_Classic>(CLASSIC).GetTagHandlerImpl();

			Assert.Equal(0, classic.Authent(4, 0, "A0A1A2A3A4A5"));
			Assert.Equal(0, classic.ValueCommand(0xC1, 5, 10, 6));
			Assert.Equal(0, classic.ReadMultipleBlocks(6, 1, out uint blockSize, out byte[] data));
			Assert.Equal(16u, blockSize);
			// Worked value block: 0x6E is 110 little-endian, block 5's value after increment
			// command 0xC1 by 10, stored in block 6; then come its complement 0xFFFFFF91, the
			// value again, and the address byte 05 with its complement FA, twice.
			Assert.Equal(Hex("6E000000 91FFFFFF 6E000000 05FA05FA"), data);
			Assert.Equal(0, classic.WriteMultipleBlocks(6, 1, 16, new byte[16]));
			// This overload takes a key store index in place of a hex key.
			Assert.Equal(0, classic.Authent(6, 0, KEY_SECTOR1));

			// Key type 1 with the same key is refused, and the following read of block 1 fails
			// with 0x95, ISO code 0x04 and null data.
			Assert.Equal(0x95, classic.Authent(1, 1, "A0A1A2A3A4A5"));
			Assert.Equal(0x95, classic.ReadMultipleBlocks(1, 1, out blockSize, out data));
			Assert.Equal(0x04, classic.GetLastISOErrorCode());
			Assert.Null(data);
		}

		[Fact]
		public void UltralightAndMyDAuthenticateWithTheReadersKeys()
		{
			NortavioIscTagHandler_ISO14443_3_MIFARE_Ultralight ultralight = (NortavioIscTagHandler_ISO14443_3_MIFARE_Ultralight)
				CoreSelect<TH_ISO14443_3_MIFARE_Ultralight>(ULTRALIGHT).GetTagHandlerImpl();
			// Key store index 2 holds a key the card accepts; index 6 does not.
			Assert.Equal(0, ultralight.Authent(KEY_ULTRALIGHT));
			Assert.Equal(0x95, ultralight.Authent(KEY_NONE));

			NortavioIscTagHandler_ISO14443_3_Infineon_my_d myd = (NortavioIscTagHandler_ISO14443_3_Infineon_my_d)
				CoreSelect<TH_ISO14443_3_Infineon_my_d>(MY_D).GetTagHandlerImpl();
			Assert.Equal(0, myd.Authent(2, 3, 0, KEY_MY_D));
			Assert.Equal(0x95, myd.Authent(1, 3, 0, KEY_MY_D));
		}

		[Fact]
		public void MyDMoveExchangesFramesOnAMyDMoveReader()
		{
			NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move move = (NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move)
				CoreSelect<TH_ISO14443_3_Infineon_my_d_move>(MY_D_MOVE).GetTagHandlerImpl();
			byte type = reader.GetReaderType();
			// On the reader type the connection started with, the call returns -122; only after
			// switching to type 82 do the frames go through, and finally puts the original type
			// back.
			Assert.Equal(-122, move.Read4Blocks(4, out byte[] data));
			reader.SetReaderType(82);
			try
			{
				Assert.Equal(0, move.Write1Block(5, Hex("11223344")));
				// Sixteen bytes are sent, but the read below shows only the first four landing in
				// block 6; block 7 stays zero.
				Assert.Equal(0, move.CompatibilityWriteCmd(6, Hex("55667788 00000000 00000000 00000000")));
				Assert.Equal(0, move.Read4Blocks(4, out data));
				Assert.Equal(Hex("00000000 11223344 55667788 00000000"), data);
				// Clears blocks 4 and 5, then block 6; the two-block read from 5 confirms that 5
				// and 6 are both empty.
				Assert.Equal(0, move.Write2Blocks(4, new byte[8]));
				Assert.Equal(0, move.Write1Block(6, new byte[4]));
				Assert.Equal(0, move.Read2Blocks(5, out data));
				Assert.Equal(new byte[8], data);
				Assert.Equal(0, move.Access("12345678"));
				Assert.Equal(1, move.Access("87654321"));
			}
			finally
			{
				reader.SetReaderType(type);
			}
		}

		[Fact]
		public void MifarePlusAuthenticatesAndKeepsBlocksAndValues()
		{
			NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL1 sl1 = (NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL1)
				CoreSelect<TH_ISO14443_3_MIFARE_Plus_SL1>(PLUS_SL1, 4).GetTagHandlerImpl();
			Assert.Equal(0, sl1.AESAuthent(KEY_AES));
			// A refused key returns 0x97, and error source 1 with code 0x06 then describes the
			// refusal.
			Assert.Equal(0x97, sl1.AESAuthent(KEY_NONE));
			Assert.Equal(1, sl1.GetErrorSource());
			Assert.Equal(0x06u, sl1.GetErrorCode());
			CoreSelect<TH_ISO14443_4_MIFARE_Plus_SL1>(PLUS_SL1, 5);

			NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2 sl2 = (NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2)
				CoreSelect<TH_ISO14443_3_MIFARE_Plus_SL2>(PLUS_SL2).GetTagHandlerImpl();
			// Before authentication the read is refused with 0x97; after it a 16-byte block
			// round-trips and is zeroed again.
			Assert.Equal(0x97, sl2.MultiBlockRead(4, 1, out byte[] data));
			Assert.Equal(0, sl2.AESandCrypto1Authent(4, 0, 0, KEY_AES));
			Assert.Equal(0, sl2.MultiBlockWrite(4, 1, Hex("000102030405060708090A0B0C0D0E0F")));
			Assert.Equal(0, sl2.MultiBlockRead(4, 1, out data));
			Assert.Equal(Hex("000102030405060708090A0B0C0D0E0F"), data);
			sl2.MultiBlockWrite(4, 1, new byte[16]);
			CoreSelect<TH_ISO14443_4_MIFARE_Plus_SL2>(PLUS_SL2, 7);

			NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL3 sl3 = (NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL3)
				CoreSelect<TH_ISO14443_4_MIFARE_Plus_SL3>(PLUS_SL3).GetTagHandlerImpl();
			Assert.Equal(0, sl3.FirstAuthent(0x4000, new byte[0], KEY_AES));
			Assert.Equal(0, sl3.Write_Plain(4, 1, Hex("F0F1F2F3F4F5F6F7F8F9FAFBFCFDFEFF")));
			Assert.Equal(0, sl3.Read_Encrypted(4, 1, out data));
			Assert.Equal(Hex("F0F1F2F3F4F5F6F7F8F9FAFBFCFDFEFF"), data);
			Assert.Equal(0, sl3.Increment_Transfer_Encrypted(5, 6, 5));
			Assert.Equal(0, sl3.Read_Plain(6, 1, out data));
			// Worked value: 0xED030000 is 1005 little-endian, block 5's value plus 5 transferred
			// to block 6, followed by its complement 0xFFFFFC12 and a zero word.
			Assert.Equal(Hex("ED030000 12FCFFFF ED030000 00000000"), data);
			sl3.Write_Plain(4, 1, new byte[16]);
			sl3.Write_Plain(6, 1, new byte[16]);
			// Once authentication is reset, a plain read fails with 0x97 and error code 0x0B.
			Assert.Equal(0, sl3.ResetAuthentication());
			Assert.Equal(0x97, sl3.Read_Plain(4, 1, out data));
			Assert.Equal(0x0Bu, sl3.GetErrorCode());
		}

		[Fact]
		public void DesfireRunsTheCardsCommandsWithTheReadersKeys()
		{
			NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_SoftCrypto desfire = ((NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire)
				CoreSelect<TH_ISO14443_4_MIFARE_DESFire>(DESFIRE).GetTagHandlerImpl()).SoftCrypto;
			const uint AID = 0x123456;

			Assert.Equal(0, desfire.CreateApplication(AID, 0x0F, 0x01, 0, null, out byte[] rsp));
			Assert.Equal(Hex("00"), rsp);
			Assert.Equal(0, desfire.SetConfiguration(Hex("00 00"), out rsp));
			Assert.Equal(Hex("00"), rsp);
			try
			{
				Assert.Equal(0, desfire.GetApplicationIDs(out rsp));
				// Worked: after status byte 00 the AID 0x123456 appears least significant byte
				// first, as 56 34 12.
				Assert.Equal(Hex("00 563412"), rsp);
				Assert.Equal(0, desfire.SelectApplication(AID, out rsp));
				Assert.Equal(0, desfire.CreateStdDataFile(1, false, 0, 0x00, 0, 0, 0, 0, 16, out rsp));
				Assert.Equal(0, desfire.CreateValueFile(2, 0x00, 0, 0, 0, 0, 0, 1000, 100, 0, out rsp));
				Assert.Equal(Hex("00"), rsp);

				// the reader selects the application and authenticates with its key for each secured command
				Assert.Equal(0, desfire.Authenticate(AID, KEY_DESFIRE, 0));
				Assert.Equal(0, desfire.WriteStandardData(AID, KEY_DESFIRE, 0, 1, 0x00, 2, 3, Hex("C0FFEE")));
				Assert.Equal(0, desfire.ReadStandardData(AID, KEY_DESFIRE, 0, 1, 0x00, 0, 6, out byte[] data));
				// Three bytes written at offset 2 read back inside six bytes from offset 0: 00 00
				// C0 FF EE 00.
				Assert.Equal(Hex("0000C0FFEE00"), data);
				Assert.Equal(0, desfire.Credit(AID, KEY_DESFIRE, 0, 2, 0x00, 50));
				Assert.Equal(0, desfire.Debit(AID, KEY_DESFIRE, 0, 2, 0x00, 30));
				Assert.Equal(0, desfire.CommitTransaction(out rsp));
				Assert.Equal(0, desfire.GetValue(AID, KEY_DESFIRE, 0, 2, 0x00, out uint value));
				// Worked: the value file was created with 100; +50 and -30, made final by
				// CommitTransaction, give 120.
				Assert.Equal(120u, value);
			}
			finally
			{
				// Selecting AID 0 goes back to card level so the application can be deleted even
				// after a failed assert; afterwards the ID list holds only status 00.
				Assert.Equal(0, desfire.SelectApplication(0, out rsp));
				Assert.Equal(0, desfire.DeleteApplication(AID, out rsp));
			}
			Assert.Equal(0, desfire.GetApplicationIDs(out rsp));
			Assert.Equal(Hex("00"), rsp);
		}

		[Fact]
		public void DesfireRunsTheCardsCommandsWithTheKeysOfTheSam()
		{
			NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire_SamCrypto desfire =
				Select<NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire>(DESFIRE).SamCrypto;

			Assert.Equal(0, desfire.Authenticate(1, 0, 0, 0, 0, 0, null));
			Assert.Equal(0, desfire.GetVersion(1, 0, out byte[] version));
			// Twenty-eight bytes; the third 7-byte group equals the first 14 digits of the DESFIRE
			// constant.
			Assert.Equal(Hex("04010101001805 04010101001805 D35F000000000A 00000000000000"), version);
		}

		[Fact]
		public void DesfireRefusesAWrongKey()
		{
			NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire card = Select<NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire>(DESFIRE);

			// Both paths refuse the key with 0x97, error source 1 and card code 0xAE; the SAM call
			// with first argument 2 returns 0x01 instead.
			Assert.Equal(0x97, card.SoftCrypto.Authenticate(0, KEY_NONE, 0));
			Assert.Equal(1, card.SoftCrypto.GetErrorSource());
			Assert.Equal(0xAEu, card.SoftCrypto.GetErrorCode());
			Assert.Equal(0x97, card.SamCrypto.Authenticate(1, 0, 0, 0, 1, 0, null));
			Assert.Equal(1, card.SamCrypto.GetErrorSource());
			Assert.Equal(0xAEu, card.SamCrypto.GetErrorCode());
			Assert.Equal(0x01, card.SamCrypto.Authenticate(2, 0, 0, 0, 0, 0, null));
		}

		[Fact]
		public void Iso14443_4CardsAnswerTheirApdus()
		{
			NortavioIscTagHandler_ISO14443_4 card = (NortavioIscTagHandler_ISO14443_4)CoreSelect<TH_ISO14443_4>(CARD_4).GetTagHandlerImpl();
			Assert.Equal(0, card.Apdu(Hex("00B0000003"), out byte[] rsp));
			// The three data bytes come back followed by the ISO 7816 status word 90 00.
			Assert.Equal(Hex("49534F9000"), rsp);

			// Select returns the plain ISO 14443-4 handler here, since IsType demands that exact
			// class, so the chip handler is built by hand over the same table item.
			NortavioIsoTableItem item = Select<NortavioIscTagHandler_ISO14443_4>(MAX66020).GetTabItem();
			NortavioIscTagHandler_ISO14443_4_Maxim_MAX66020 max66020 = new NortavioIscTagHandler_ISO14443_4_Maxim_MAX66020(reader, item);
			Assert.Equal(0, max66020.WriteSingleBlock(3, Hex("0102030405060708"), out byte indicator));
			Assert.Equal(0, indicator);
			Assert.Equal(0, max66020.ReadSingleBlock(3, out indicator, out byte[] block));
			Assert.Equal(Hex("0102030405060708"), block);
			max66020.WriteSingleBlock(3, new byte[8], out indicator);
			// For block 16 the calls still return 0 but with indicator 0x01; GetSystemInformation
			// below reports 15 in blocks.
			Assert.Equal(0, max66020.ReadSingleBlockWithBlockSecurity(16, out indicator, out byte security, out block));
			Assert.Equal(0x01, indicator);
			Assert.Equal(0, max66020.ReadSingleBlock(16, out indicator, out block));
			Assert.Equal(0x01, indicator);
			Assert.Equal(0, max66020.GetSystemInformation(out indicator, out byte flags, out byte[] uid, out byte u1, out byte afi,
				out byte blocks, out byte blockSize, out byte icRef));
			Assert.Equal(Hex(MAX66020), uid);
			Assert.Equal(15, blocks);

			item = Select<NortavioIscTagHandler_ISO14443_4>(MAX66000).GetTabItem();
			Assert.Equal(0, new NortavioIscTagHandler_ISO14443_4_Maxim_MAX66000(reader, item).GetUID(out indicator, out uid));
			Assert.Equal(Hex(MAX66000), uid);

			item = Select<NortavioIscTagHandler_ISO14443_4>(MAX66040).GetTabItem();
			NortavioIscTagHandler_ISO14443_4_Maxim_MAX66040 max66040 = new NortavioIscTagHandler_ISO14443_4_Maxim_MAX66040(reader, item);
			Assert.Equal(0, max66040.GetMemoryPageData(1, out indicator, out byte[] page));
			// The card's MAC over page 1 must equal the one computed on the host from the secret,
			// the page data, page number 1 and the UID.
			Assert.Equal(0, max66040.ComputePageMAC(1, out indicator, out byte crcStatus, out byte[] mac));
			Assert.Equal(0, indicator);
			max66040.UserComputePageMAC(Hex("0102030405060708"), page, 1, Hex(MAX66040), out byte[] expected);
			Assert.Equal(expected, mac);
		}

		[Fact]
		public void InnovatronCardExchangesApdusUntilDiscarded()
		{
			NortavioIscTagHandler_ISO14443_Innovatron card = (NortavioIscTagHandler_ISO14443_Innovatron)
				CoreSelect<TH_ISO14443_Innovatron>(INNOVATRON).GetTagHandlerImpl();
			Assert.Equal(0x12, card.GetVerlog());
			Assert.Equal(0x34, card.GetConfig());
			Assert.Equal(Hex("3B8F8001804F"), card.GetAtr());
			Assert.Equal(Hex("5A"), card.GetCardInfo());

			Assert.Equal(0, card.Apdu(Hex("00B0000004"), out byte[] rsp));
			Assert.Equal(Hex("43414C599000"), rsp);
			// After Discard the card stops answering APDUs (0x01 and a null rsp), yet a TagSelect
			// on the same handler still returns a handler.
			Assert.Equal(0, card.Discard());
			Assert.Equal(0x01, card.Apdu(Hex("00B0000004"), out rsp));
			Assert.Null(rsp);
			Assert.NotNull(reader.TagSelect(card, 0));
		}

		[Fact]
		public void CardWithASevenByteUidIsSelected()
		{
			NortavioIscTagHandler_ISO14443_3 card = Select<NortavioIscTagHandler_ISO14443_3>(UID_7_BYTES);

			Assert.Equal(UID_7_BYTES, card.GetUid());
			Assert.Equal(0, card.ReadMultipleBlocks(0, 1, out uint blockSize, out byte[] data));
			Assert.Equal(Hex("55494437"), data);
		}

		[Fact]
		public void DesfireApplicationKeepsItsDfName()
		{
			NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire card = Select<NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire>(DESFIRE);
			const string DF_NAME = "D2760000850101";

			// The soft path and the SAM path each create one application with the same DF name, so
			// GetDFNames must list both.
			Assert.Equal(0, card.SoftCrypto.CreateApplication(0xA1, 0x0F, 0x21, 0xE1A1, DF_NAME, out byte[] rsp));
			Assert.Equal(0, card.SamCrypto.CreateApplication(1, 0, 0xA2, 0x0F, 0x21, 0xE1A2, DF_NAME));
			try
			{
				Assert.Equal(0, card.SoftCrypto.GetDFNames(out rsp));
				// Worked: AID 0xA1 shows as A1 00 00 and file ID 0xE1A1 as A1 E1, both least
				// significant byte first.
				Assert.Equal(Hex("00 A10000 A1E1" + DF_NAME + "A20000 A2E1" + DF_NAME), rsp);	// AID, ISO file ID, DF name of each
			}
			finally
			{
				card.SoftCrypto.DeleteApplication(0xA1, out rsp);
				card.SoftCrypto.DeleteApplication(0xA2, out rsp);
			}
		}
	}
}

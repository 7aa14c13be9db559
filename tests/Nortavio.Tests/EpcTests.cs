/*
 * Drives the Gen2, ISO 18000-3 Mode 3 and SL900A handlers against the simulated field reached
 * through SimSettings. Each test runs a fresh inventory and looks the tag up by its UID hex
 * string. Tags are reached at two levels: module.ITag gives TH_ wrappers whose GetTagHandlerImpl
 * yields the reader's handler, and reader.TagInventory gives those handlers directly. Tests that
 * write, lock or start logging put the tag back afterwards, in finally where a failed assertion
 * could stop them midway, so every test finds the tags in the same state.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using LORNEBEX;
using LORNEBEX.TagHandler;
using NORTAVIO.Core;
using NORTAVIO.Core.TagHandler;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>EPC Class 1 Gen 2, ISO 18000-3 Mode 3 and SL900A tag handlers on the simulated field.</summary>
	public class EpcTests : IDisposable
	{
		/// <summary>
		/// UIDs are hex strings as the inventory keys them; EPC_TID followed by TID2 is the UID of
		/// a tag that reports its TID along with its EPC.
		/// </summary>
		private const string EPC = "3034257BF7194E4000001A01", TID = "E2801105200000000000A001", ACCESS_PW = "11223344",
			EPC_TID = "3034257BF7194E4000001A02", TID2 = "E2801105200000000000A002", KILL_PW = "87654321",
			M3 = "300833B2DDD9014000000903", M3_ACCESS_PW = "55667788", SL900A = "3034257BF7194E4000000904";
		/// <summary>
		/// Memory bank numbers as the handlers take them, in Gen2 bank order.
		/// </summary>
		private const uint RESERVED = 0, EPC_BANK = 1, TID_BANK = 2, USER = 3;

		/// <summary>
		/// xUnit builds a new instance for each test and disposes it afterwards, so every test
		/// opens and closes its own connection.
		/// </summary>
		private readonly ReaderModule module = new ReaderModule();
		private readonly NortavioIscReader reader;

		public EpcTests()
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
			return FeHexConvert.HexStringToByteArray(hex);
		}

		/// <summary>Bank words as the table holds them: low byte first.</summary>
		private static byte[] Words(string hex)
		{
			byte[] b = Hex(hex);
			// Swaps each byte pair, e.g. "3000AABB" gives 00 30 BB AA; an odd last byte stays
			// where it is.
			for (int i = 0; i + 1 < b.Length; i += 2)
				(b[i], b[i + 1]) = (b[i + 1], b[i]);
			return b;
		}

		private T Tag<T>(string uid) where T : NortavioIscTagHandler
		{
			// Runs a full inventory on every call; a UID missing from the result throws, and
			// IsType fails unless the handler is exactly T, not a subclass.
			return Assert.IsType<T>(reader.TagInventory(true, 0x00, 0)[uid]);
		}

		[Fact]
		public void BanksAreReadAndWritten()
		{
			NortavioIscTagHandler_EPC_Class1_Gen2 tag = (NortavioIscTagHandler_EPC_Class1_Gen2)
				Assert.IsType<TH_EPC_Class1_Gen2>(module.ITag.Inventory(true, 0x00, 0)[EPC]).GetTagHandlerImpl();
			Assert.Equal(EPC, tag.GetEpcOfUid());
			Assert.False(tag.IsUidWithTid());
			Assert.Equal(0x3000u, tag.GetProtocolControl());
			Assert.Equal(0x001u, tag.GetMaskDesignerID());
			// 0x105 is the low 12 bits of the TID's second word 0x1105.
			Assert.Equal(0x105u, tag.GetTagModelNumber());

			// Two words at user block 8 are written, read back and then zeroed again.
			Assert.Equal(0, tag.WriteMultipleBlocks(USER, 8, 2, "", Hex("A1A2A3A4")));
			Assert.Equal(0, tag.ReadMultipleBlocks(USER, 8, 2, "", out byte[] data));
			Assert.Equal(Hex("A1A2A3A4"), data);
			tag.WriteMultipleBlocks(USER, 8, 2, "", new byte[4]);

			Assert.Equal(0, tag.ReadCompleteBank(EPC_BANK, "", out data, out uint blocks));
			Assert.Equal(18u, blocks);
			// Leaves out word 0 and compares words 1-7: the PC word 0x3000 followed by the six EPC
			// words.
			Assert.Equal(Words("3000" + EPC), data.AsSpan(2, 14).ToArray());
			Assert.Equal(0, tag.ReadCompleteBank(TID_BANK, "", out data, out blocks));
			Assert.Equal(Words(TID), data);
			// Blocks 30-33 are refused with 0x95, and the tag's own code 0x03 is then held by the
			// handler for GetLastISOErrorCode.
			Assert.Equal(0x95, tag.ReadMultipleBlocks(USER, 30, 4, "", out data));
			Assert.Equal(0x03, tag.GetLastISOErrorCode());
		}

		[Fact]
		public void WrittenEpcBecomesTheTagsIdentifier()
		{
			const string NEW_EPC = "3034257BF7194E400000BEEF";
			// Writing the EPC changes the key under which the next inventory lists the tag, so the
			// handler is looked up again by NEW_EPC.
			Assert.Equal(0, Tag<NortavioIscTagHandler_EPC_Class1_Gen2>(EPC).WriteEPC(NEW_EPC, ""));

			NortavioIscTagHandler_EPC_Class1_Gen2 tag = Tag<NortavioIscTagHandler_EPC_Class1_Gen2>(NEW_EPC);
			Assert.Equal(0, tag.ReadMultipleBlocks(EPC_BANK, 1, 7, "", out byte[] data));
			Assert.Equal(Words("3000" + NEW_EPC), data);
			Assert.Equal(0, tag.WriteEPC(EPC, ""));
			Assert.True(reader.TagInventory(true, 0x00, 0).ContainsKey(EPC));
		}

		[Fact]
		public void LockedBankIsWrittenOnlyWithTheAccessPassword()
		{
			NortavioIscTagHandler_EPC_Class1_Gen2 tag = Tag<NortavioIscTagHandler_EPC_Class1_Gen2>(EPC);
			byte UNCHANGED = NortavioIscTagHandler_EPC_Class1_Gen2.UNCHANGED;

			// A lock with a password other than ACCESS_PW is refused; with it, user-bank writes
			// afterwards need the access password, as the block below shows.
			Assert.Equal(0x95, tag.Lock("00000000", UNCHANGED, UNCHANGED, UNCHANGED, UNCHANGED, NortavioIscTagHandler_EPC_Class1_Gen2.LOCK));
			Assert.Equal(0, tag.Lock(ACCESS_PW, UNCHANGED, UNCHANGED, UNCHANGED, UNCHANGED, NortavioIscTagHandler_EPC_Class1_Gen2.LOCK));
			try
			{
				Assert.Equal(0x95, tag.WriteMultipleBlocks(USER, 10, 1, "", Hex("0102")));
				Assert.Equal(0x04, tag.GetLastISOErrorCode());
				Assert.Equal(0, tag.WriteMultipleBlocks(USER, 10, 1, ACCESS_PW, Hex("0102")));
				Assert.Equal(0, tag.ReadMultipleBlocks(USER, 10, 1, "", out byte[] data));
				Assert.Equal(Hex("0102"), data);
				Assert.Equal(0, tag.WriteMultipleBlocks(USER, 10, 1, ACCESS_PW, new byte[2]));
				// Reserved words 2-3 hold the access password, compared in the bank's
				// low-byte-first word order.
				Assert.Equal(0, tag.ReadMultipleBlocks(RESERVED, 2, 2, ACCESS_PW, out data));
				Assert.Equal(Words(ACCESS_PW), data);
			}
			finally
			{
				// Runs even when an assertion fails, so the user bank is not left locked for later
				// tests.
				Assert.Equal(0, tag.Lock(ACCESS_PW, UNCHANGED, UNCHANGED, UNCHANGED, UNCHANGED, NortavioIscTagHandler_EPC_Class1_Gen2.UNLOCK));
			}
		}

		[Fact]
		public void SelectUntraceableAndCryptoCommandsReachTheTag()
		{
			NortavioIscTagHandler_EPC_Class1_Gen2 tag = Tag<NortavioIscTagHandler_EPC_Class1_Gen2>(EPC);
			// Pointer 0x20 is bit 32 of the EPC bank, just past words 0 and 1, and the 16-bit mask
			// 3034 matches the first two bytes of EPC.
			Assert.Equal(0, tag.Select(4, 0, (byte)EPC_BANK, 0x20, 16, Hex("3034")));
			Assert.Equal(0, tag.Untraceable(ACCESS_PW, 0, 0, 0));
			Assert.Equal(0x95, tag.Untraceable("00000000", 0, 0, 0));
			Assert.Equal(0x04, tag.GetLastISOErrorCode());

			// Each value is one 16-byte block, so AES ECB with no padding yields exactly one block
			// to compare with the tag's answer.
			byte[] msg = Hex("00112233445566778899AABBCCDDEEFF"), challenge = Hex("0F0E0D0C0B0A09080706050403020100");
			using Aes aes = Aes.Create();
			aes.Key = Hex("00CF3BA3E3CC6CC2887CA4115725F521");
			Assert.Equal(0, tag.Authenticate("", 0, 0, 0, msg, out byte[] rsp));
			Assert.Equal(aes.EncryptEcb(msg, PaddingMode.None), rsp);
			// The same response comes before and after TagSelect, the second time with ACCESS_PW.
			reader.TagSelect(tag, 0);
			Assert.Equal(0, tag.Authenticate(ACCESS_PW, 0, 0, 0, msg, out rsp));
			Assert.Equal(aes.EncryptEcb(msg, PaddingMode.None), rsp);
			Assert.Equal(0, tag.Challenge(0, 0, 0, challenge));
			// Challenge leaves its result in the tag's buffer; reading 128 bits from offset 0
			// returns the 16-byte encrypted challenge.
			Assert.Equal(0, tag.ReadBuffer("", 0, 128, out byte[] buffer));
			Assert.Equal(aes.EncryptEcb(challenge, PaddingMode.None), buffer);
		}

		[Fact]
		public void KilledTagHasLeftTheField()
		{
			// This UID is the EPC followed by the TID, 24 hex digits each, which GetEpcOfUid and
			// GetTidOfUid split apart.
			NortavioIscTagHandler_EPC_Class1_Gen2 tag = Tag<NortavioIscTagHandler_EPC_Class1_Gen2>(EPC_TID + TID2);
			Assert.True(tag.IsUidWithTid());
			Assert.Equal(EPC_TID, tag.GetEpcOfUid());
			Assert.Equal(TID2, tag.GetTidOfUid());

			Assert.Equal(0x95, tag.Kill("00000000"));
			Assert.Equal(0x04, tag.GetLastISOErrorCode());
			// After a kill the handler's commands get 0x01 and no inventory lists the tag any
			// more.
			Assert.Equal(0, tag.Kill(KILL_PW));
			Assert.Equal(0x01, tag.ReadMultipleBlocks(USER, 0, 1, "", out byte[] data));
			Assert.False(reader.TagInventory(true, 0x00, 0).ContainsKey(EPC_TID + TID2));
		}

		[Fact]
		public void Iso18000_3M3TagPermalocksUserBlocks()
		{
			NortavioIscTagHandler_ISO18000_3M3 tag = (NortavioIscTagHandler_ISO18000_3M3)
				Assert.IsType<TH_ISO18000_3M3>(module.ITag.Inventory(true, 0x00, 0)[M3]).GetTagHandlerImpl();
			Assert.Equal(0, tag.ReadMultipleBlocks(USER, 0, 2, "", out byte[] data));
			Assert.Equal(Words("334D3300"), data);

			Assert.Equal(0x95, tag.BlockPermalock(USER, 0, 1, "", Hex("0001")));
			// Mask word 0x0001 sets only the last of 16 bits; with block 0 as the most significant
			// bit this permalocks block 15, so a write to block 15 is refused and block 14 is
			// still written.
			Assert.Equal(0, tag.BlockPermalock(USER, 0, 1, M3_ACCESS_PW, Hex("0001")));
			Assert.Equal(0, tag.ReadPermalockStatus(USER, 0, 1, M3_ACCESS_PW, out byte[] mask));
			Assert.Equal(Hex("0001"), mask);
			Assert.Equal(0x95, tag.WriteMultipleBlocks(USER, 15, 1, "", Hex("0102")));
			Assert.Equal(0, tag.WriteMultipleBlocks(USER, 14, 1, "", new byte[2]));
			// The crypto command the Gen2 handler accepts ends here with -156, not with a tag
			// status.
			Assert.Equal(-156, tag.Authenticate("", 0, 0, 0, new byte[16], out byte[] rsp));
		}

		[Fact]
		public void Sl900aKeepsItsLoggerSetupAndRefusesAWrongPassword()
		{
			// The SL900A handler is built from the inventoried tag's table item rather than taken
			// from the inventory result.
			NortavioIsoTableItem item = reader.TagInventory(true, 0x00, 0)[SL900A].GetTabItem();
			NortavioIscTagHandler_EPC_Class1_Gen2_IDS_SL900A sl900a = new NortavioIscTagHandler_EPC_Class1_Gen2_IDS_SL900A(reader, item);

			NortavioIscTagHandler_EPC_Class1_Gen2_IDS_SL900A.LIMITS limits = new NortavioIscTagHandler_EPC_Class1_Gen2_IDS_SL900A.LIMITS
			{
				extremeUpperLimit = 800, upperLimit = 600, lowerLimit = 200, extremeLowerLimit = 100,
			};
			NortavioIscTagHandler_EPC_Class1_Gen2_IDS_SL900A.START_TIME start = new NortavioIscTagHandler_EPC_Class1_Gen2_IDS_SL900A.START_TIME
			{
				year = 25, month = 6, day = 1, hour = 12, minute = 30, second = 0,
			};
			Assert.Equal(0, sl900a.SetLogLimits("", limits));
			Assert.Equal(0, sl900a.StartLog("", start));
			try
			{
				// These getters return only a status and fill the handler's m_ fields, which is
				// where the values written above are checked.
				Assert.Equal(0, sl900a.GetMeasurementSetup(""));
				Assert.Equal(600, sl900a.m_logLimits.upperLimit);
				Assert.Equal(100, sl900a.m_logLimits.extremeLowerLimit);
				Assert.Equal(30, sl900a.m_startTime.minute);
				Assert.Equal(0, sl900a.GetLogState(""));
				Assert.True(sl900a.m_systemStatus.active);
			}
			finally
			{
				// Ending the log in finally keeps a failed assertion from leaving the tag logging
				// for later tests.
				Assert.Equal(0, sl900a.EndLog(""));
			}
			Assert.Equal(0, sl900a.GetLogState(""));
			Assert.False(sl900a.m_systemStatus.active);
			Assert.Equal(0, sl900a.GetBatteryLevel("", 0));
			Assert.Equal(0x3FF, sl900a.m_batteryLevel);
			Assert.Equal(0, sl900a.GetSensorValue("", 0));
			Assert.Equal(0x123, sl900a.m_sensorValue);
			NortavioIscTagHandler_EPC_Class1_Gen2_IDS_SL900A.CALIBRATION calibration = new NortavioIscTagHandler_EPC_Class1_Gen2_IDS_SL900A.CALIBRATION
			{
				refTc = 5, offInt = 0x41, df = 0xA5,
			};
			Assert.Equal(0, sl900a.SetCalibrationData("", calibration));
			Assert.Equal(0, sl900a.GetCalibrationData(""));
			Assert.Equal(new byte[] { 5, 0x41, 0xA5 }, new[] { sl900a.m_calData.refTc, sl900a.m_calData.offInt, sl900a.m_calData.df });

			// The first area password is accepted and the second refused; the tag's error for the
			// refusal is read with GetTagError.
			Assert.Equal(0, sl900a.OpenArea("", 1, "00000000"));
			Assert.Equal(0x95, sl900a.OpenArea("", 1, "01020304"));
			Assert.Equal(0x04, sl900a.GetTagError());
		}
	}
}

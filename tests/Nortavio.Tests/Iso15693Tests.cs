/*
 * Exercises ISO 15693 tag handlers on the simulated field, mostly through NortavioIscReader's
 * handlers via Tag and in places through the Core TH_ wrappers via Th, both cast from a fresh
 * inventory keyed by UID. Tests run chip-family commands, check status codes and read values back.
 * A refusal shows as 0x95 at the lower level or 0x95u at Core level, with the tag's ISO error code
 * from GetLastISOErrorCode. Tests that change memory or settings write the earlier values back at
 * the end, so later tests find the tags as before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using LORNEBEX;
using LORNEBEX.TagHandler;
using NORTAVIO.Core;
using NORTAVIO.Core.TagHandler;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>ISO 15693 tag handlers of each family on the simulated field, at both levels.</summary>
	public class Iso15693Tests : IDisposable
	{
		/// <summary>
		/// UIDs as the inventory keys them, 16 hex digits, most significant byte first; the
		/// transparent-frame test reverses them for the wire.
		/// </summary>
		private const string GENERIC = "E0990000A0000001", SLI = "E004010011000001", SLIX = "E004011011000002", SLIX2 = "E004010811000003", DNA = "E004011811000004",
			SLI_S = "E004020011000005", LRI2K = "E002200012000001", LRIS2K = "E002280012000002", M24LR64R = "E0022C0012000004",
			M24LRXXER = "E0025C0012000005", ST25DV = "E002240012000006", TI_PLUS = "E007000013000001", TI_PRO = "E007C00013000002",
			MY_D = "E005000014000001", FUJITSU = "E008010015000001", EM4034 = "E016040016000001", KSW = "E017000017000001",
			IDS = "E036000018000001", MAXIM = "E02B000019000001";

		private readonly ReaderModule module = new ReaderModule();
		private readonly NortavioIscReader reader;

		public Iso15693Tests()
		{
			reader = module.GetReaderImpl();
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
		}

		public void Dispose()
		{
			module.Dispose();
		}

		private T Tag<T>(string uid) where T : NortavioIscTagHandler
		{
			// A direct cast, so a UID whose handler is another class throws InvalidCastException;
			// unlike IsType, a subclass also passes, and NortavioIscTagHandler accepts any tag.
			return (T)reader.TagInventory(true, 0x00, 0)[uid];
		}

		private T Th<T>(string uid) where T : TH_Base
		{
			// The same for the Core wrappers; Inventory gives a Dictionary, so an absent UID
			// throws KeyNotFoundException.
			return (T)module.ITag.Inventory(true, 0x00, 0)[uid];
		}

		private static byte[] Hex(string hex)
		{
			// Unlike the ISO 14443 tests' helper, this one keeps spaces, so expected data here is
			// written without them.
			return FeHexConvert.HexStringToByteArray(hex);
		}

		[Fact]
		public void WrittenBlocksReadBack()
		{
			NortavioIscTagHandler tag = Tag<NortavioIscTagHandler>(GENERIC);

			Assert.Equal(0, tag.WriteMultipleBlocks(4, 2, 4, Hex("1122334455667788")));
			Assert.Equal(0, tag.ReadMultipleBlocks(4, 2, out uint blockSize, out byte[] sec, out byte[] data));
			Assert.Equal(4u, blockSize);
			Assert.Equal(Hex("1122334455667788"), data);
			Assert.Equal(new byte[2], sec);
			tag.WriteMultipleBlocks(4, 2, 4, new byte[8]);
		}

		[Fact]
		public void BlockOutOfRangeGivesTheTagsError()
		{
			NortavioIscTagHandler tag = Tag<NortavioIscTagHandler>(GENERIC);

			// Worked range: memSize 0x031F gives a block count minus one of 0x1F, so blocks 0 to
			// 31; two blocks from 31 need block 32, so the tag refuses with ISO code 0x10 and data
			// stays null.
			Assert.Equal(0x95, tag.ReadMultipleBlocks(31, 2, out uint blockSize, out byte[] data));
			Assert.Equal(0x10, tag.GetLastISOErrorCode());
			Assert.Null(data);
		}

		[Fact]
		public void LockedBlockIsNotWritten()
		{
			NortavioIscTagHandler_ISO15693 tag = Tag<NortavioIscTagHandler_ISO15693>(GENERIC);

			// Security bytes 0 and 1 show block 31 locked, so the two-block write is refused with
			// 0x12, and block 30, though unlocked, keeps its zeros.
			Assert.Equal(0x95, tag.WriteMultipleBlocks(30, 2, 4, Hex("0102030405060708")));
			Assert.Equal(0x12, tag.GetLastISOErrorCode());
			Assert.Equal(0, tag.GetMultipleBlockSecurityStatus(30, 2, out byte[] sec));
			Assert.Equal(new byte[] { 0, 1 }, sec);
			tag.ReadMultipleBlocks(30, 1, out uint blockSize, out byte[] data);
			Assert.Equal(new byte[4], data);
		}

		[Fact]
		public void Iso15693OperationsWorkOnTheTag()
		{
			NortavioIscTagHandler_ISO15693 tag = Tag<NortavioIscTagHandler_ISO15693>(GENERIC);

			Assert.Equal(0, tag.WriteAFI(0x33));
			Assert.Equal(0, tag.WriteDSFID(0x44));
			Assert.Equal(0, tag.GetSystemInformation(out string uid, out byte afi, out uint memSize, out byte icRef));
			Assert.Equal(GENERIC, uid);
			Assert.Equal(0x33, afi);
			Assert.Equal(0x031Fu, memSize);
			Assert.Equal(1, icRef);
			// Locking block 29 succeeds once; the second attempt returns 0x95 with ISO code 0x11.
			Assert.Equal(0, tag.LockMultipleBlocks(29, 1));
			Assert.Equal(0x95, tag.LockMultipleBlocks(29, 1));
			Assert.Equal(0x11, tag.GetLastISOErrorCode());

			// After StayQuiet the tag is missing from the inventory until ResetToReady brings it
			// back; AFI and DSFID are then cleared for later tests.
			Assert.Equal(0, tag.StayQuiet());
			Assert.False(reader.TagInventory(true, 0x00, 0).ContainsKey(GENERIC));
			Assert.Equal(0, tag.ResetToReady());
			Assert.True(reader.TagInventory(true, 0x00, 0).ContainsKey(GENERIC));
			tag.WriteAFI(0);
			tag.WriteDSFID(0);
		}

		[Fact]
		public void LockedAfiAndDsfidStay()
		{
			NortavioIscTagHandler_ISO15693 tag = Tag<NortavioIscTagHandler_ISO15693>(SLIX);	// for good: a tag no other test uses

			// After both locks neither value can be written: 0x95 with ISO code 0x12.
			Assert.Equal(0, tag.LockAFI());
			Assert.Equal(0, tag.LockDSFID());
			Assert.Equal(0x95, tag.WriteAFI(0x01));
			Assert.Equal(0x12, tag.GetLastISOErrorCode());
			Assert.Equal(0x95, tag.WriteDSFID(0x01));
		}

		[Fact]
		public void AuthenticateChallengeAndReadBufferAnswerWithTheTagsKey()
		{
			NortavioIscTagHandler_ISO15693 tag = Tag<NortavioIscTagHandler_ISO15693>(GENERIC);
			byte[] msg = Hex("00112233445566778899AABBCCDDEEFF");
			byte[] expected;
			// The expected answer is computed on the host with AES in ECB mode and no padding over
			// the 16-byte message.
			using (Aes aes = Aes.Create())
			{
				aes.Key = Hex("00CF3BA3E3CC6CC2887CA4115725F521");
				expected = aes.EncryptEcb(msg, PaddingMode.None);
			}

			Assert.Equal(0, tag.Authenticate(0x00, 0x00, 0, 0, msg, out byte[] rsp));
			Assert.Equal(expected, rsp);
			// Challenge leaves the same result in the tag's buffer for ReadBuffer; key number 0x01
			// is refused with ISO code 0x03.
			Assert.Equal(0, tag.Challenge(0x00, 0x00, 0, 0, msg));
			Assert.Equal(0, tag.ReadBuffer(out byte[] buffer));
			Assert.Equal(expected, buffer);
			Assert.Equal(0x95, tag.Authenticate(0x00, 0x01, 0, 0, msg, out rsp));
			Assert.Equal(0x03, tag.GetLastISOErrorCode());
		}

		[Fact]
		public void TransparentFramesReadAndWriteSingleBlocks()
		{
			NortavioIscTagHandler_ISO15693 tag = Tag<NortavioIscTagHandler_ISO15693>(GENERIC);
			// The frame carries the UID least significant byte first, so the hex string is
			// reversed.
			byte[] uid = Hex(GENERIC).Reverse().ToArray();

			// Write frame: flags 0x22, ISO 15693 write-single-block 0x21, the UID, block 10 and
			// four data bytes; the read frame uses flags 0x62 (option flag set) and
			// read-single-block 0x20.
			byte[] write = new byte[] { 0x22, 0x21 }.Concat(uid).Concat(new byte[] { 10, 0xCA, 0xFE, 0xBA, 0xBE }).ToArray();
			Assert.Equal(0, tag.TransparentCommand(2, 24, 0x021F, 0, 0, write, out byte[] rsp));
			byte[] read = new byte[] { 0x62, 0x20 }.Concat(uid).Concat(new byte[] { 10 }).ToArray();
			Assert.Equal(0, tag.TransparentCommand(1, 72, 0x021F, 0, 0, read, out rsp));
			// Worked answer: response flags 00, the block security byte 00 that the option flag
			// asks for, the four data bytes, then two further bytes, eight in all.
			Assert.Equal(Hex("0000CAFEBABE"), rsp.Take(6).ToArray());
			Assert.Equal(8, rsp.Length);
			tag.WriteMultipleBlocks(10, 1, 4, new byte[4]);

			// Block 40 lies past block 31, the last one, so the tag refuses with 0x10.
			read[read.Length - 1] = 40;
			Assert.Equal(0x95, tag.TransparentCommand(1, 72, 0x021F, 0, 0, read, out rsp));
			Assert.Equal(0x10, tag.GetLastISOErrorCode());
		}

		[Fact]
		public void CoreIso15693ExMethodsUseTheRawFrames()
		{
			TH_ISO15693 tag = Th<TH_ISO15693>(GENERIC);

			Assert.Equal(0, tag.WriteMultipleBlocksEx(12, 2, 4, Hex("A1A2A3A4B1B2B3B4")));
			Assert.Equal(0, tag.ReadMultipleBlocksEx(12, 2, out uint blockSize, out byte[] sec, out byte[] data));
			Assert.Equal(Hex("A1A2A3A4B1B2B3B4"), data);
			Assert.Equal(0, tag.GetMultipleBlockSecurityStatusEx(30, 2, out sec));
			Assert.Equal(new byte[] { 0, 1 }, sec);
			Assert.Equal(0x95, tag.LockMultipleBlocksEx(31, 1));
			Assert.Equal(0, tag.GetSystemInformation(out TH_ISO15693.SystemInfo info));
			Assert.Equal(GENERIC, info.idd);
			// The Core SystemInfo keeps the raw counts: 31 and 3 are the two bytes of the memSize
			// 0x031F seen at the lower level.
			Assert.Equal(31, info.blockCount);
			Assert.Equal(0, tag.GetSystemInformationEx(out info));
			Assert.True(info.IsValidAFI());
			Assert.Equal(3, info.blockSize);
			Assert.Equal(0u, tag.ResetToReady());
			tag.WriteMultipleBlocksEx(12, 2, 4, new byte[8]);
		}

		[Fact]
		public void NxpPasswordsEasAndSystemInformation()
		{
			TH_ISO15693_NXP_ICODE_SLIX2 th = Th<TH_ISO15693_NXP_ICODE_SLIX2>(SLIX2);
			NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX2 tag = (NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX2)th.GetTagHandlerImpl();

			// SetPassword with this password gives ISO code 0x0F, and PasswordProtectEAS is
			// refused until the accepted password has been set.
			Assert.Equal(0x95, tag.SetPassword(0x10, "00000000"));
			Assert.Equal(0x0F, tag.GetLastISOErrorCode());
			Assert.Equal(0x95, tag.PasswordProtectEAS());
			Assert.Equal(0, tag.GetRandomNumber(out byte[] random));
			Assert.Equal(2, random.Length);
			Assert.Equal(0, tag.SetPassword(0x10, "10101010"));
			Assert.Equal(0, tag.PasswordProtectEAS());
			// EAS through the Core handler: the tag's status comes back as it is.
			Assert.Equal(0u, th.SetEAS());
			Assert.Equal(0u, th.EASAlarm());
			Assert.Equal(0u, th.ResetEAS());
			// Worked: EASAlarm answers 0 while EAS is set and 0x01 after ResetEAS.
			Assert.Equal(0x01u, th.EASAlarm());
			Assert.Equal(0, tag.ReadEPC(out byte[] epc));
			Assert.Equal(Hex("3034257BF7194E4000001A85"), epc);
			Assert.Equal(0, tag.ProtectPage(0x10, 0x01));
			// The pointer and condition just given to ProtectPage come back from
			// GetNxpSystemInformation.
			Assert.Equal(0, tag.GetNxpSystemInformation(out byte pointer, out byte cond, out byte lockBits, out int features));
			Assert.Equal(0x10, pointer);
			Assert.Equal(0x01, cond);
			Assert.Equal(0x11F, features);
			Assert.Equal(0, tag.ReadSignature(out byte[] signature));
			Assert.Equal(32, signature.Length);
		}

		[Fact]
		public void NxpDnaConfigurationAndSliSProtection()
		{
			NortavioIscTagHandler_ISO15693_NXP_ICODE_DNA dna = Tag<NortavioIscTagHandler_ISO15693_NXP_ICODE_DNA>(DNA);
			Assert.Equal(0, dna.WriteConfig(2, Hex("CAFE0001")));
			Assert.Equal(0, dna.ReadConfig(1, 1, out byte[] config));
			// The last four of these bytes are the value just written to config block 2, which is
			// zeroed again afterwards.
			Assert.Equal(Hex("11223344CAFE0001"), config.Take(8).ToArray());
			dna.WriteConfig(2, new byte[4]);
			Assert.Equal(0, dna.PickRandomID());

			NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S slis = Tag<NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S>(SLI_S);
			Assert.Equal(0, slis.ProtectPage(2, 0x01));
			Assert.Equal(0, slis.GetMultipleBlockProtectionStatus(7, 2, out byte[] status));
			Assert.Equal(new byte[] { 0, 2 }, status);
		}

		[Fact]
		public void StmPasswordsKillCodeAndSectors()
		{
			NortavioIscTagHandler_ISO15693_STM_LRI2K lri2k = Tag<NortavioIscTagHandler_ISO15693_STM_LRI2K>(LRI2K);
			Assert.Equal(0x95, lri2k.Kill("00000000"));
			Assert.Equal(0x0F, lri2k.GetLastISOErrorCode());
			Assert.Equal(0, lri2k.WriteKill("4B494C4C"));

			NortavioIscTagHandler_ISO15693_STM_LRIS2K lris2k = Tag<NortavioIscTagHandler_ISO15693_STM_LRIS2K>(LRIS2K);
			// WritePassword is refused until PresentPassword has opened password 1; it then writes
			// back the same value, leaving the tag as it was.
			Assert.Equal(0x95, lris2k.WritePassword(1, "12121212"));
			Assert.Equal(0, lris2k.PresentPassword(1, "11111111"));
			Assert.Equal(0, lris2k.WritePassword(1, "11111111"));
			Assert.Equal(0, lris2k.LockMemoryArea(32, 0x06));
			Assert.Equal(0, lris2k.GetMultipleBlockSecurityStatus(31, 2, out byte[] sec));
			// LockMemoryArea's 0x06 shows up as block 32's security byte, while block 31 stays 0.
			Assert.Equal(new byte[] { 0x00, 0x06 }, sec);
		}

		[Fact]
		public void StmM24lrUsesExtendedBlockAddresses()
		{
			NortavioIscTagHandler_ISO15693_STM_M24LR64R tag = Tag<NortavioIscTagHandler_ISO15693_STM_M24LR64R>(M24LR64R);

			// Block addresses above 255 work here; 2047 is the last block, so a two-block read
			// from it fails with 0x10.
			Assert.Equal(0, tag.WriteMultipleBlocks(2000, 2, 4, Hex("0102030405060708")));
			Assert.Equal(0, tag.ReadMultipleBlocks(2000, 2, out uint blockSize, out byte[] sec, out byte[] data));
			Assert.Equal(Hex("0102030405060708"), data);
			Assert.Equal(0, tag.GetMultipleBlockSecurityStatus(2046, 2, out sec));
			Assert.Equal(new byte[] { 0, 1 }, sec);
			Assert.Equal(0x95, tag.ReadMultipleBlocks(2047, 2, out blockSize, out sec, out data));
			Assert.Equal(0x10, tag.GetLastISOErrorCode());
			tag.WriteMultipleBlocks(2000, 2, 4, new byte[8]);

			TH_ISO15693_STM_M24LR64R th = Th<TH_ISO15693_STM_M24LR64R>(M24LR64R);
			Assert.Equal(0x95u, th.PresentSectorPassword(2, "00000000"));
			Assert.Equal(0u, th.PresentSectorPassword(2, "22222222"));
		}

		[Fact]
		public void StmM24lrxxeConfiguration()
		{
			NortavioIscTagHandler_ISO15693_STM_M24LRxxER tag = Tag<NortavioIscTagHandler_ISO15693_STM_M24LRxxER>(M24LRXXER);

			Assert.Equal(0, tag.WriteEHCfg(0x05));
			Assert.Equal(0, tag.WriteDOCfg(0x01));
			Assert.Equal(0, tag.ReadCfg(out byte cfg));
			// Worked: the configuration reads 0x0D, the 0x05 just written with bit 0x08 also set
			// after WriteDOCfg(0x01).
			Assert.Equal(0x0D, cfg);
			Assert.Equal(0, tag.SetRstEHEn(0x01));
			Assert.Equal(0, tag.CheckEHEn(out byte eh));
			Assert.Equal(0x01, eh);
			tag.WriteEHCfg(0x03);
			tag.WriteDOCfg(0x00);
			tag.SetRstEHEn(0x00);

			// The Core wraps it in its own class, not as an M24LR64-R.
			Assert.Equal(0u, Th<TH_ISO15693_STM_M24LRxxER>(M24LRXXER).ReadCfg(out cfg));
			// With the settings back at 0x03 and 0x00, the Core handler reads 0x03, bit 0x08 clear
			// again.
			Assert.Equal(0x03, cfg);
		}

		[Fact]
		public void StmSt25dvConfigurationMailboxAndPasswords()
		{
			NortavioIscTagHandler_ISO15693_STM_ST25DVxxK tag = Tag<NortavioIscTagHandler_ISO15693_STM_ST25DVxxK>(ST25DV);

			Assert.Equal(0x95, tag.PresentPassword(1, "FFFFFFFFFFFFFFFF"));
			Assert.Equal(0x0F, tag.GetLastISOErrorCode());
			Assert.Equal(0, tag.PresentPassword(0, "0000000000000000"));
			Assert.Equal(0, tag.WriteCfg(0x05, 0x12));
			Assert.Equal(0, tag.ReadCfg(0x05, out byte reg));
			Assert.Equal(0x12, reg);
			Assert.Equal(0, tag.WriteMBMsg(new byte[] { 1, 2, 3 }));
			Assert.Equal(0, tag.ReadMBMsgLength(out uint len));
			// Worked: three bytes were written and the length reads 2, one less than the byte
			// count; ReadMBMsg from offset 0 with that same 2 returns all three.
			Assert.Equal(2u, len);
			Assert.Equal(0, tag.ReadMBMsg(0, len, out byte[] msg));
			Assert.Equal(new byte[] { 1, 2, 3 }, msg);
			Assert.Equal(0, tag.WriteDynCfg(0x02, 0x40));
			Assert.Equal(0, tag.ReadDynCfg(0x02, out reg));
			Assert.Equal(0x40, reg);
			tag.WriteCfg(0x05, 0x00);
		}

		[Fact]
		public void CoreSt25dvUsesTransparentFramesOnThisReaderType()
		{
			TH_ISO15693_STM_ST25DVxxK tag = Th<TH_ISO15693_STM_ST25DVxxK>(ST25DV);

			Assert.Equal(0u, tag.PresentPassword(0, "0000000000000000"));
			// This test uses register 0x06, not the 0x05 of the lower-level test, and clears it
			// again.
			Assert.Equal(0u, tag.WriteCfg(0x06, 0x21));
			Assert.Equal(0u, tag.ReadCfg(0x06, out byte reg));
			Assert.Equal(0x21, reg);
			tag.WriteCfg(0x06, 0x00);
		}

		[Fact]
		public void TiTwoBlockWritesAndPasswordWrite()
		{
			TH_ISO15693_TI_Tag_it_HFI_Plus plus = Th<TH_ISO15693_TI_Tag_it_HFI_Plus>(TI_PLUS);
			// The write covers blocks 10 and 11, which the read below checks; after
			// Lock2Blocks(62) a write there returns 0x95u.
			Assert.Equal(0u, plus.Write2Blocks(10, 4, Hex("11111111"), Hex("22222222")));
			Assert.Equal(0u, plus.Lock2Blocks(62));
			Assert.Equal(0x95u, plus.Write2Blocks(62, 4, Hex("11111111"), Hex("22222222")));

			NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Plus tag = Tag<NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Plus>(TI_PLUS);
			Assert.Equal(0, tag.ReadMultipleBlocks(10, 2, out uint blockSize, out byte[] data));
			Assert.Equal(Hex("1111111122222222"), data);
			tag.Write2Blocks(10, 4, new byte[4], new byte[4]);

			NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Pro pro = Tag<NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Pro>(TI_PRO);
			// A wrong password is refused; the accepted one writes block 1, which is then zeroed
			// again.
			Assert.Equal(0x95, pro.WriteSingleBlockPwd("00000000", 1, Hex("01020304")));
			Assert.Equal(0, pro.WriteSingleBlockPwd("50524F00", 1, Hex("01020304")));
			pro.WriteSingleBlockPwd("50524F00", 1, new byte[4]);
		}

		[Fact]
		public void InfineonMyDReadsAndWritesEightByteBlocks()
		{
			NortavioIscTagHandler_ISO15693_Infineon_my_d tag = Tag<NortavioIscTagHandler_ISO15693_Infineon_my_d>(MY_D);
			Assert.Equal(0, tag.Write(4, 1, 8, Hex("0102030405060708")));
			// Blocks are eight bytes here, so reading two from block 3 puts block 4's data in
			// bytes 8 to 15, hence Skip(8).
			Assert.Equal(0, tag.Read(3, 2, out byte blockSize, out byte[] sec, out byte[] data));
			Assert.Equal(8, blockSize);
			Assert.Equal(Hex("0102030405060708"), data.Skip(8).ToArray());

			TH_ISO15693_Infineon_my_d th = Th<TH_ISO15693_Infineon_my_d>(MY_D);
			Assert.Equal(0u, th.SetAdvancedQuietBit(1));
			Assert.Equal(0u, th.Write(4, 1, 8, new byte[8]));
			Assert.Equal(0x95u, th.Read(31, 2, out blockSize, out sec, out data));
		}

		[Fact]
		public void FujitsuEasAnswersOnlyWhenSet()
		{
			// Without a select, EAS answers 0 once 0x01 is written; after a select with EAS
			// cleared it answers 0x01, and 0 again once EAS is set.
			TH_ISO15693_Fujitsu_MB89R1xx unselected = Th<TH_ISO15693_Fujitsu_MB89R1xx>(FUJITSU);
			Assert.Equal(0u, unselected.WriteEAS(0x01));
			Assert.Equal(0u, unselected.EAS());
			unselected.WriteEAS(0x00);
			TH_ISO15693_Fujitsu_MB89R1xx tag = (TH_ISO15693_Fujitsu_MB89R1xx)module.ITag.Select(Th<TH_Base>(FUJITSU), 0);

			Assert.Equal(0x01u, tag.EAS());
			Assert.Equal(0u, tag.WriteEAS(0x01));
			Assert.Equal(0u, tag.EAS());
			Assert.Equal(0u, tag.Refresh());
			tag.WriteEAS(0x00);
		}

		[Fact]
		public void EmLoginNeedsThePassword()
		{
			NortavioIscTagHandler_ISO15693_EM_4034 tag = Tag<NortavioIscTagHandler_ISO15693_EM_4034>(EM4034);
			Assert.Equal(0x95, tag.Login("00000000"));
			Assert.Equal(0x0F, tag.GetLastISOErrorCode());
			Assert.Equal(0, tag.Login("45344D30"));

			TH_ISO15693_EM_4034 th = Th<TH_ISO15693_EM_4034>(EM4034);
			// Two toggles leave EAS as it was.
			Assert.Equal(0u, th.ToggleEAS("45344D30"));
			Assert.Equal(0u, th.ToggleEAS("45344D30"));
		}

		[Fact]
		public void KswLogIsKeptAndLockNeedsThePassword()
		{
			// The inventory yields a generic handler, so a KSW handler is built on its table item
			// to reach the logging commands.
			NortavioIscTagHandler_ISO15693_KSW tag = new NortavioIscTagHandler_ISO15693_KSW(reader, Tag<NortavioIscTagHandler>(KSW).GetTabItem());

			Assert.Equal(0, tag.SetLog(0x81, 0x02, 600, 100, 300));
			Assert.Equal(0, tag.GetLogStatus(out byte flags, out byte pointer, out uint period, out uint low, out uint high, out uint ticks));
			// Flags, pointer, period and both limits read back as set; ticks goes unchecked.
			Assert.Equal(new uint[] { 0x81, 0x02, 600, 100, 300 }, new uint[] { flags, pointer, period, low, high });
			Assert.Equal(0x95, tag.Lock("000000000000"));
			Assert.Equal(0, tag.Lock("4B5357505744"));
			// While locked, SetLog is refused; Unlock with the same password opens the tag again.
			Assert.Equal(0x95, tag.SetLog(0, 0, 0, 0, 0));
			Assert.Equal(0, tag.Unlock("4B5357505744"));
			Assert.Equal(0, tag.Bist());
		}

		[Fact]
		public void IdsSensorTagKeepsItsSetupAndChecksPasswords()
		{
			NortavioIscTagHandler_ISO15693_IDS_SL13A tag = new NortavioIscTagHandler_ISO15693_IDS_SL13A(reader, Tag<NortavioIscTagHandler>(IDS).GetTabItem());

			Assert.Equal(0x95, tag.SetPassword(NortavioIscTagHandler_ISO15693_IDS_SL13A.PW_LEVEL_USER, "00000000"));
			// Errors of this handler come from GetTagError; VerifyPassword fails until SetPassword
			// has succeeded.
			Assert.Equal(0x0F, tag.GetTagError());
			Assert.Equal(0x95, tag.VerifyPassword(NortavioIscTagHandler_ISO15693_IDS_SL13A.PW_LEVEL_USER));
			Assert.Equal(0, tag.SetPassword(NortavioIscTagHandler_ISO15693_IDS_SL13A.PW_LEVEL_USER, "55534552"));
			Assert.Equal(0, tag.VerifyPassword(NortavioIscTagHandler_ISO15693_IDS_SL13A.PW_LEVEL_USER));
			Assert.Equal(0, tag.SetLogMode(0x12345678));
			Assert.Equal(0, tag.StartLog(0x01020304));
			Assert.Equal(0, tag.GetMeasurementSetup(out uint start, out uint limits, out uint mode, out uint delay));
			// StartLog's argument returns as start and SetLogMode's as mode; the log state is 1
			// once started.
			Assert.Equal(0x01020304u, start);
			Assert.Equal(0x12345678u, mode);
			Assert.Equal(0, tag.GetLogState(out uint status, out uint counters));
			Assert.Equal(1u, status);
			Assert.Equal(0, tag.GetBatteryLevel(out byte battery));
			Assert.Equal(0x9B, battery);
			Assert.Equal(0, tag.GetTemperature(out uint temperature));
			Assert.Equal(0x0213u, temperature);
			Assert.Equal(0, tag.SetPassive());
		}

		[Fact]
		public void MaximPageMacAndCopyBufferUseTheTagsSecret()
		{
			NortavioIscTagHandler tabTag = Tag<NortavioIscTagHandler>(MAXIM);
			NortavioIscTagHandler_ISO15693_Maxim_MAX66140 tag = new NortavioIscTagHandler_ISO15693_Maxim_MAX66140(reader, tabTag.GetTabItem());
			byte[] secret = Hex("0011223344556677"), uid = Hex(MAXIM);

			Assert.Equal(0, tag.GetMemoryPageData(0x22, 0, out byte[] page0));
			// The tag's MAC over page 0 must match the host's UserComputePageMAC from the secret,
			// the page data, page 0 and the UID.
			Assert.Equal(0, tag.ComputePageMAC(0x22, 0, out byte flags, out byte crc, out byte[] mac));
			tag.UserComputePageMAC(secret, page0, 0, uid, out byte[] expected);
			Assert.Equal(expected, mac);

			byte[] block = Hex("1020304050607080");
			Assert.Equal(0, tag.WriteBuffer(0x22, 5, block, out flags));
			Assert.Equal(0, tag.ReadBuffer(0x22, out flags, out byte bufferBlock, out byte[] buffer));
			Assert.Equal(5, bufferBlock);
			// The integrity bytes and page 1, read after the buffer write, both go into the copy
			// MAC below.
			Assert.Equal(0, tag.CustomReadBlock(0x22, 5, out flags, out byte sec, out byte[] data, out byte[] integrity));
			tag.GetMemoryPageData(0x22, 1, out byte[] page1);
			// A zero MAC is refused with ISO code 0xA6; the MAC built from secret, page 1, new
			// block, integrity bytes, page number 1 and UID lets CopyBuffer put the data into
			// block 5.
			Assert.Equal(0x95, tag.CopyBuffer(0x22, 5, new byte[20], out flags, out crc));
			Assert.Equal(0xA6, tag.GetLastISOErrorCode());
			tag.UserComputeCopyBufferMAC(secret, page1, block, integrity, 1, uid, out mac);
			Assert.Equal(0, tag.CopyBuffer(0x22, 5, mac, out flags, out crc));
			Assert.Equal(0, tag.ReadSingleBlock(0x22, 5, out flags, out sec, out data));
			Assert.Equal(block, data);

			// A second handler class over the same table item reads block 0 of the same tag.
			NortavioIscTagHandler_ISO15693_Maxim_MAX66120 max66120 = new NortavioIscTagHandler_ISO15693_Maxim_MAX66120(reader, tabTag.GetTabItem());
			Assert.Equal(0, max66120.ReadSingleBlock(0x22, 0, out flags, out sec, out data));
			Assert.Equal(Hex("4D41583636313430"), data);
		}

		[Fact]
		public void FujitsuKillTakesTheTagItIsCalledOn()
		{
			const string FUJITSU2 = "E008010015000002";
			Dictionary<string, TH_Base> tags = module.ITag.Inventory(true, 0x00, 0);

			Assert.Equal(0u, ((TH_ISO15693_Fujitsu_MB89R1xx)tags[FUJITSU]).Refresh());
			// Refresh on FUJITSU and Kill on FUJITSU2, then a new inventory, show the kill
			// reaching only the tag it was called on.
			Assert.Equal(0u, ((TH_ISO15693_Fujitsu_MB89R1xx)tags[FUJITSU2]).Kill());

			tags = module.ITag.Inventory(true, 0x00, 0);
			Assert.True(tags.ContainsKey(FUJITSU));
			Assert.False(tags.ContainsKey(FUJITSU2));
		}
	}
}

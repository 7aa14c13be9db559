/*
 * Checks, on the simulated field, that an inventory builds the handler class each tag calls for,
 * that antenna masks, select and non-addressed mode change which tag is reached, and that the ISO
 * table, table 2, can be searched, read and written field by field. Each test opens its own
 * connection, and most begin with an inventory, which fills the table the later calls read.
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
	/// <summary>Inventory, select, non-addressed handlers and the ISO table on the simulated field.</summary>
	public class InventoryTests : IDisposable
	{
		private const string GENERIC = "E0990000A0000001", SLIX2 = "E004010811000003", LRIS64K = "E002440012000003", FUJITSU = "E008010015000001";

		private readonly ReaderModule module = new ReaderModule();
		private readonly NortavioIscReader reader;

		public InventoryTests()
		{
			reader = module.GetReaderImpl();
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
		}

		public void Dispose()
		{
			module.Dispose();
		}

		[Fact]
		public void InventoryGivesOneHandlerPerTagOfTheClassItsUidSelects()
		{
			// Keys are UID hex strings; each value is a core wrapper whose GetTagHandlerImpl gives
			// the reader-level handler.
			Dictionary<string, TH_Base> tags = module.ITag.Inventory(true, 0x00, 0);

			Assert.IsType<NortavioIscTagHandler_ISO15693>(Assert.IsType<TH_ISO15693>(tags[GENERIC]).GetTagHandlerImpl());
			Assert.IsType<NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX2>(Assert.IsType<TH_ISO15693_NXP_ICODE_SLIX2>(tags[SLIX2]).GetTagHandlerImpl());
			Assert.IsType<NortavioIscTagHandler_ISO15693_STM_LRIS64K>(Assert.IsType<TH_ISO15693_STM_LRIS64K>(tags[LRIS64K]).GetTagHandlerImpl());
			// Every inventoried tag takes one row of table 2 and one entry of the reader's tag
			// list.
			Assert.Equal(reader.GetTableLength(2), tags.Count);
			Assert.Equal(tags.Count, reader.GetTagList().Count);
			Assert.IsType<NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX2>(reader.GetTagHandler(SLIX2));
			// A UID that was not inventoried gives null rather than an exception.
			Assert.Null(reader.GetTagHandler("E0FFFFFFFFFFFFFF"));
		}

		[Fact]
		public void AntennaMaskLimitsTheInventory()
		{
			// Only the antenna mask 0x02 differs from the other inventories here; with it FUJITSU
			// is seen and GENERIC is not.
			Dictionary<string, NortavioIscTagHandler> tags = reader.TagInventory(true, 0x10, 0x02);

			Assert.True(tags.ContainsKey(FUJITSU));
			Assert.False(tags.ContainsKey(GENERIC));
		}

		[Fact]
		public void SelectedTagIsAnsweredInSelectedMode()
		{
			TH_Base tag = module.ITag.Inventory(true, 0x00, 0)[GENERIC];

			TH_Base selected = Assert.IsType<TH_ISO15693>(module.ITag.Select(tag, 0));

			// Select returns a wrapper over the same handler, and the module keeps it as the
			// selected one.
			Assert.Same(tag.GetTagHandlerImpl(), selected.GetTagHandlerImpl());
			Assert.Same(selected, module.ITag.GetSelectedTagHandler());
			Assert.True(selected.IsSelected());
			Assert.Equal(0, selected.GetTagHandlerImpl().ReadMultipleBlocks(0, 2, out uint blockSize, out byte[] data));
			Assert.Equal("47454E45", FeHexConvert.ByteArrayToHexString(data, 0, 4));
		}

		[Fact]
		public void NonAddressedHandlerReadsTheTagOfTableEntryZero()
		{
			module.ITag.Inventory(true, 0x00, 0);
			string first = reader.GetTableItem(0, 2).GetUid();
			// The read through the addressed handler of row 0 gives the data the non-addressed
			// read must match.
			reader.GetTagHandler(first).ReadMultipleBlocks(0, 1, out uint size, out byte[] expected);

			TH_ISO15693 any = Assert.IsType<TH_ISO15693>(module.ITag.CreateNonAddressedTagHandler(0xE0000000));

			Assert.True(any.IsNonAddressedModeEnabled());
			Assert.Equal(0, any.ReadMultipleBlocksEx(0, 1, out uint blockSize, out byte[] data));
			Assert.Equal(4u, blockSize);
			Assert.Equal(expected, data);
		}

		[Fact]
		public void NonAddressedIso14443HandlerIsRefused()
		{
			NortavioException ex = Assert.Throws<NortavioException>(() => reader.CreateNonAddressedTagHandler(20));
			Assert.Equal(-118, ex.Errorcode);
		}

		[Fact]
		public void IsoTableRowsAndFieldsAreReadAndWritten()
		{
			Dictionary<string, NortavioIscTagHandler> tags = reader.TagInventory(true, 0x00, 0);
			// Searches table 2 from row 0 for the row whose field 0x08000002L, the UID as read
			// back below, equals GENERIC.
			int idx = reader.FindTableIndex(0, 2, 0x08000002L, GENERIC);
			NortavioIsoTableItem item = (NortavioIsoTableItem)reader.GetTableItem(idx, 2);

			Assert.Equal(256, reader.GetTableSize(2));
			Assert.Equal(tags.Count, reader.GetTable(2).Length);
			Assert.Equal(GENERIC, item.GetUid());
			Assert.Equal(0x03, item.transponderType);
			Assert.True(item.IsDataValid(0x08000002L));
			Assert.Equal(4, item.blockSize);

			// A field set with SetTableData is returned by GetTableData for the same row and data
			// id.
			reader.SetTableData(idx, 2, 0x0800000BL, (byte)0x5A);
			Assert.Equal(0, reader.GetTableData(idx, 2, 0x0800000BL, out byte afi));
			Assert.Equal(0x5A, afi);
			Assert.Equal(0, reader.GetTableData(idx, 2, 0x08000002L, out string uid));
			Assert.Equal(GENERIC, uid);

			// SetTableLength cuts the row count to 1, and ResetTable brings it to 0.
			reader.SetTableLength(2, 1);
			Assert.Equal(1, reader.GetTableLength(2));
			reader.ResetTable(2);
			Assert.Equal(0, reader.GetTableLength(2));
		}

		[Fact]
		public void UnknownTableRowValueIsNotFound()
		{
			reader.TagInventory(true, 0x00, 0);

			// A missing value gives this error code in place of an index, so the result must be
			// checked before it is passed to GetTableItem.
			Assert.Equal(NORTAVIO_Error_MC.NORTAVIO_ERROR_INVALID_TABLE, reader.FindTableIndex(0, 2, 0x08000002L, "E0FFFFFFFFFFFFFF"));
		}

		[Fact]
		public void IsoTableRowsKeepTheUidLengthTheyAreGiven()
		{
			string[] uids = { "E0040108110000030102030A", GENERIC, "E0990000A00001" };
			// UIDs of 12, 8 and 7 bytes; each row reads back with exactly its own length, neither
			// padded nor cut.
			reader.SetTable(Array.ConvertAll(uids, u => (NortavioTableItem)new NortavioIsoTableItem(0, reader) { uid = FeHexConvert.HexStringToByteArray(u), transponderType = 0x03 }));
			for (int i = 0; i < uids.Length; i++)
				Assert.Equal(uids[i], reader.GetTableItem(i, 2).GetUid());
		}

		[Fact]
		public void SelectingAnotherTagLeavesTheFirstOneAddressed()
		{
			Dictionary<string, NortavioIscTagHandler> tags = reader.TagInventory(true, 0x00, 0);
			NortavioIscTagHandler first = tags[GENERIC];

			reader.TagSelect(first, 0);
			// TagSelect returns the very handler it is given.
			Assert.Same(tags[SLIX2], reader.TagSelect(tags[SLIX2], 0));

			Assert.False(first.GetTabItem().isSelected);
			// The first tag, no longer selected, still answers an addressed read with the same
			// data it gives when selected.
			Assert.Equal(0, first.ReadMultipleBlocks(0, 1, out uint blockSize, out byte[] data));
			Assert.Equal("47454E45", FeHexConvert.ByteArrayToHexString(data));
		}

		[Fact]
		public void IsoTableGivesTheWholeEpcSerialNumber()
		{
			const string EPC_36_BIT_SERIAL = "3034257BF7194E45C0FFEE01";
			reader.TagInventory(true, 0x00, 0);
			int idx = reader.FindTableIndex(0, 2, 0x08000002L, EPC_36_BIT_SERIAL);

			Assert.Equal(0, reader.GetTableItem(idx, 2).GetData(NortavioIscCore.DATA_EPC_SNR, out long serial));
			// With the default EPC type the serial is the last 36 bits, the final nine hex digits
			// 5C0FFEE01 of the UID.
			Assert.Equal(0x5C0FFEE01L, serial);
			reader.SetTableData(idx, 2, NortavioIscCore.DATA_EPC_TYPE, NortavioIscCore.EPC_TYPE_GID_64BIT);
			Assert.Equal(0, reader.GetTableItem(idx, 2).GetData(NortavioIscCore.DATA_EPC_SNR, out serial));
			// Byte 3 is 0x7B, whose low two bits give the leading 3, and bytes 4-7 are F7194E45.
			Assert.Equal(0x3F7194E45L, serial);	// bits 32-33 in byte 3, then bytes 4-7
		}
	}
}

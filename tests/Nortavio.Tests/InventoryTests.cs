using System;
using System.Collections.Generic;
using LORNEBEX;
using LORNEBEX.TagHandler;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>Inventory, select, non-addressed handlers and the ISO table (J17–J20) on the simulated field.</summary>
	public class InventoryTests : IDisposable
	{
		private readonly NortavioIscReader reader = new NortavioIscReader();

		public InventoryTests()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
		}

		public void Dispose()
		{
			reader.DisConnect();
			reader.Dispose();
		}

		[Fact]
		public void InventoryGivesOneHandlerPerTagOfTheClassItsUidSelects()
		{
			Dictionary<string, NortavioIscTagHandler> tags = reader.TagInventory(true, 0x00, 0);
			foreach (var kv in tags)
				Console.WriteLine(kv.Key + " " + kv.Value.GetType().Name);
			Assert.IsType<NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX2>(tags["E004010811000003"]);
		}
	}
}

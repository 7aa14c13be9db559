/*
 * Drives a ReaderModule against the simulated reader at SimSettings.Host and SimSettings.Port and
 * checks the reader-level calls: info and diagnostic reads, RF switching, outputs and inputs, the
 * clock, login and raw protocol commands. xUnit builds a new instance for every test, so each test
 * gets a fresh, unconnected module, and Dispose runs after it. Tests that need the reader call
 * Connect first, while the error test stays unconnected on purpose. Since the simulated reader is
 * shared between tests, Dispose reboots it whenever a connection was made.
 */
using System;
using LORNEBEX;
using NORTAVIO.Core;
using NORTAVIO.Core.Utility;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>Reader-level jobs through ReaderModule: create, errors, info, reboot/RF, I/O, clock, login, commands.</summary>
	public class CoreReaderTests : IDisposable
	{
		/// <summary>
		/// Starts unconnected; the error test depends on that.
		/// </summary>
		private readonly ReaderModule module = new ReaderModule();

		/// <summary>
		/// Opens the TCP connection on the module's underlying reader object, which the module's
		/// calls in the tests then use.
		/// </summary>
		private void Connect()
		{
			module.GetReaderImpl().ConnectTCP(SimSettings.Host, SimSettings.Port);
		}

		public void Dispose()
		{
			// A reboot returns the shared reader to its settings' state (RF, outputs, clock, login).
			if (module.IPort.IsConnected())
				module.Reboot();
			module.Dispose();
		}

		[Fact]
		public void ModuleIsCreatedConnectedAndDisposed()
		{
			// A second module with its own connection; the field module stays unconnected, so
			// Dispose skips the reboot for this test.
			ReaderModule other = new ReaderModule();
			other.GetReaderImpl().ConnectTCP(SimSettings.Host, SimSettings.Port);
			Assert.True(other.IPort.IsConnected());
			other.Dispose();
			Assert.Contains("feisc: V" + Nortavio.VERSION, LibInfo.GetDependentLibVersions());
		}

		[Fact]
		public void LibraryErrorsBecomeFeException()
		{
			// Without Connect the read fails: the failure reaches the caller as FeException
			// carrying NOT_CONNECTED, and GetLastError keeps the same code afterwards.
			FeException ex = Assert.Throws<FeException>(() => module.IInfo.ReadReaderInfo());
			Assert.Equal(ErrorCode.NOT_CONNECTED, ex.ErrorCode);
			Assert.Equal(ErrorCode.NOT_CONNECTED, module.GetLastError());
			Assert.Equal("not connected", ErrorCode.GetErrorText(ErrorCode.NOT_CONNECTED));
		}

		[Fact]
		public void ReadsReaderInfo()
		{
			Connect();
			IInfoGroup.ReaderInfo info = module.IInfo.ReadReaderInfo();
			Assert.True(info.rfcFw.isValid);
			// The expected values are what the simulator answers; cpuInfo is expected to stay
			// invalid for this reader type.
			Assert.Equal(Const.ReaderType.ID_CPR74, info.GetReaderType());
			Assert.Equal(new byte[] { 0x03, 0x02 }, info.rfcFw.swVer);
			Assert.Equal(0x12345678u, info.GetDeviceID());
			Assert.Equal(1024u, info.GetRxBufferSize());
			Assert.Equal(0x56u, info.GetNoOfCfgPages());
			Assert.Equal(new byte[] { 0x00, 0xA0, 0xB1, 0xC2, 0xD3, 0xE4 }, info.lanInfo.mac.mac);
			Assert.Equal(new byte[] { 0x7F, 0x00, 0x00, 0x01 }, info.lanInfo.ip.V4);
			Assert.Equal(new byte[] { 0x00, 0xA0, 0xB1, 0xC2, 0xD3, 0xE5 }, info.wlanInfo.mac.mac);
			Assert.Equal(new byte[] { 0xC0, 0xA8, 0x00, 0x02 }, info.wlanInfo.ip.V4);
			Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0x00 }, info.wlanInfo.nm.V4);
			Assert.Equal(new byte[] { 0xC0, 0xA8, 0x00, 0x01 }, info.wlanInfo.gw.V4);
			Assert.Equal(new byte[] { 0x01, 0x04 }, info.fwComponents.rfStackSwVer);
			Assert.Equal(new byte[] { 0x02, 0x01 }, info.fwComponents.iso7816StackSwVer);
			Assert.Equal("SCAN-01", info.devInfo.scannerID);
			Assert.Equal(Convert.FromHexString("46573130000000000001"), info.cprFwFunction.fwIdentifier);
			Assert.False(info.cpuInfo.isValid);
			// Classification works from the stored info here and, just below, from a bare type ID
			// through the static Const.ReaderType helpers.
			Assert.True(info.IsISO14443Reader() && info.IsHfReader(0));
			Assert.False(info.IsUhfReader(0));
			Assert.True(Const.ReaderType.IsUhfReader(Const.ReaderType.ID_ISC_LRU1002));
			Assert.Equal("SIM-READER 74", Const.ReaderType.GetReaderName(info.GetReaderType()));
			// GetReaderInfo, called after ReadReaderInfo, must report the same reader type.
			Assert.Equal(info.GetReaderType(), module.IInfo.GetReaderInfo().GetReaderType());
		}

		[Fact]
		public void ReadsReaderDiagnostic()
		{
			Connect();
			IInfoGroup.ReaderDiagnostic diag = module.IInfo.ReadReaderDiagnostic();
			Assert.True(diag.readerStatus.isValid);
			Assert.Equal("OK", diag.fwStatus.statusText);
			IInfoGroup.ReaderDiagnostic.ExtMuxOutStatus outputs = diag.extMuxOutStatus;
			Assert.Equal(new byte[] { 0x31, 0x41, 0x51, 0x61 },
				new[] { outputs.mux1.muxStatus, outputs.mux2.MuxStatus, outputs.mux3.MuxStatus, outputs.mux4.muxStatus });
			// GetReport turns the diagnostic into text; the check only looks for the substring
			// "Mode 0x20".
			Assert.Contains("Mode 0x20", diag.GetReport());
			Assert.True(module.IInfo.GetReaderDiagnostic().cfgChange.isValid);
		}

		[Fact]
		public void RebootsAndSwitchesRfOnEachRebootFamily()
		{
			Connect();
			// 0x63; 0x64 mode 0; 0x64 mode 1
			foreach (uint type in new[] { Const.ReaderType.ID_ISC_M02, Const.ReaderType.ID_ISC_LR1002, Const.ReaderType.ID_ISC_LR2500_A })
			{
				// Each type selects the command family named in the comment above, and every call
				// below must return 0 on all three.
				module.SetReaderType(type);
				Assert.Equal(0, module.RfOff());
				Assert.Empty(module.ITag.Inventory(true, 0x00, 0));	// without the RF field no tag answers
				Assert.Equal(0, module.RfOn(1, true));
				Assert.NotEmpty(module.ITag.Inventory(true, 0x00, 0));
				Assert.Equal(0, module.RfReset());
				// Rebooting at the end of each pass lets the next reader type start from the
				// settings' state.
				Assert.Equal(0, module.Reboot());
			}
		}

		[Fact]
		public void SetsOutputsAndReadsInputs()
		{
			Connect();
			Assert.Equal(0, module.SetOutput(new[] { new OutputSetting(1, 0, 1, 0, 300) }));
			Assert.Equal(0, module.SetOutput(new[] { new OutputSetting(1, 0, 2, 2, 300), new OutputSetting(2, 0, 1, 0, 50), new OutputSetting(1, 1, 1, 0, 1000) }));
			// GetInput returns the status and hands the input bits out; they must equal the
			// configured SimSettings.Inputs.
			Assert.Equal(0, module.GetInput(out uint input));
			Assert.Equal(SimSettings.Inputs, input);
		}

		[Fact]
		public void ClockIsReadBackOnEachCommandPair()
		{
			Connect();
			DateTime set = new DateTime(2024, 5, 6, 13, 14, 15, 500);

			module.SetReaderType(Const.ReaderType.ID_ISC_LR1002);	// 0x85/0x86: time of day
			Assert.Equal(0, module.SetSystemClock(set));
			Assert.Equal(0, module.GetSystemClock(out DateTime time));
			// Worked case: this family returns only the time of day, so the read-back sits on
			// DateTime's earliest date; the window from 13:14:15.500 to 13:14:25.500 allows ten
			// seconds of clock running between the set and the read.
			Assert.InRange(time, new DateTime(1, 1, 1, 13, 14, 15, 500), new DateTime(1, 1, 1, 13, 14, 25, 500));

			module.SetReaderType(Const.ReaderType.ID_ISC_LRU1002);	// 0x87/0x88 by the hardware type
			Assert.Equal(0, module.SetSystemClock(set));
			Assert.Equal(0, module.GetSystemClock(out time));
			// This family keeps the date too, so the window starts at the full value that was set.
			Assert.InRange(time, set, set.AddSeconds(10));
		}

		[Fact]
		public void LogsInWithThePassword()
		{
			Connect();
			Assert.Equal(0, module.ReaderLogin(SimSettings.Password));
		}

		[Fact]
		public void SendsCommandsThroughTheReaderObject()
		{
			Connect();
			NortavioIscReader reader = module.GetReaderImpl();
			// The RF byte for 0x6A is staged in the reader's parameter store under this ID before
			// the command sends it; 0x74 then stores the inputs under the neighbouring ID that
			// GetData reads back.
			reader.SetData("03 10 01 01 01 00 00", (byte)0x00);
			Assert.Equal(0, reader.SendProtocol(0x6A));
			Assert.Equal(0, reader.SendProtocol(0x74));
			reader.GetData("03 10 01 00 01 00 00", out byte inputs);
			Assert.Equal(SimSettings.Inputs, inputs);

			// The string overloads take request data as hex and return the answer as hex; an empty
			// request to 0x74 yields the inputs byte as two hex digits.
			Assert.Equal(0, reader.SendProtocol(0x74, "", out string response));
			Assert.Equal(FeHexConvert.ByteToHexString(SimSettings.Inputs), response);
			Assert.Equal(0, reader.SendProtocol(0x6A, "01", out response));
			Assert.Equal("", response);
			// An extra "00" data byte makes the reader answer status 0x81 instead of 0.
			Assert.Equal(0x81, reader.SendProtocol(0x74, "00", out response));
			// The command group hands the library's refusal on as FeException.
			FeException ex = Assert.Throws<FeException>(() => module.ICmd.GetCommandPara("03 10 01 00", out uint value));
			Assert.Equal(ErrorCode.PARAMETER, ex.ErrorCode);
		}

		[Fact]
		public void HexConvertConvertsBothWays()
		{
			// Offset and length count hex characters here: characters 2 and 3 of "0A1B2C" give the
			// single byte 0x1B.
			Assert.Equal(new byte[] { 0x1B }, HexConvert.HexStringToByteArray("0A1B2C", 2, 2));
			// Here they count bytes: start at byte 1 and take 2, giving "1B2C".
			Assert.Equal("1B2C", HexConvert.ByteArrayToHexString(new byte[] { 0x0A, 0x1B, 0x2C }, 1, 2));
			Assert.Equal("0A 1B", HexConvert.ByteArrayToHexStringWithSpaces(new byte[] { 0x0A, 0x1B }));
			Assert.Equal("12345678", HexConvert.IntegerToHexString(0x12345678));
			Assert.Equal(0x123456789AL, HexConvert.HexStringToLong("123456789A"));
			Assert.False(HexConvert.IsHexString("0G"));
		}

		[Fact]
		public void SetOutputNeedsOneToEightOutputs()
		{
			Connect();
			// Both bounds are checked: zero settings and nine settings (outputs 1 to 9) are each
			// refused with PARAMETER.
			Assert.Equal(ErrorCode.PARAMETER, Assert.Throws<FeException>(() => module.SetOutput(new OutputSetting[0])).ErrorCode);
			OutputSetting[] nine = new OutputSetting[9];
			for (int i = 0; i < nine.Length; i++)
				nine[i] = new OutputSetting((byte)(i + 1), 0, 1, 0, 100);
			Assert.Equal(ErrorCode.PARAMETER, Assert.Throws<FeException>(() => module.SetOutput(nine)).ErrorCode);
		}

		[Fact]
		public void ReaderWithoutClockRefusesIt()
		{
			Connect();
			// With the simulator reporting CPR74, both clock directions must raise FeException
			// with UNSUPPORTED.
			Assert.Equal(Const.ReaderType.ID_CPR74, module.IInfo.GetReaderType());
			Assert.Equal(ErrorCode.UNSUPPORTED, Assert.Throws<FeException>(() => module.SetSystemClock(DateTime.Now)).ErrorCode);
			Assert.Equal(ErrorCode.UNSUPPORTED, Assert.Throws<FeException>(() => module.GetSystemClock(out DateTime time)).ErrorCode);
		}

		[Fact]
		public void RfOnKeepsHostModeInTheAntennaByte()
		{
			Connect();

			Assert.Equal(0, module.RfOn(1, true));

			// The RF byte that 0x6A took to the reader: antenna 1 | 0x80
			module.GetReaderImpl().GetData("03 10 01 01 01 00 00", out byte rf);
			Assert.Equal(0x81, rf);
		}
	}
}

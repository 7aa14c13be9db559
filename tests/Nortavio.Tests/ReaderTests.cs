using System;
using LORNEBEX;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>Reader-level jobs of NortavioIscReader: create, connect, parameters, authentication, errors, info.</summary>
	public class ReaderTests : IDisposable
	{
		private readonly NortavioIscReader reader = new NortavioIscReader();

		public void Dispose()
		{
			if (reader.Connected)
				reader.DisConnect();
			reader.Dispose();
		}

		[Fact]
		public void CreateReportsNativeLibraries()
		{
			Assert.NotEqual(0, reader.GetHandle());
			Assert.Equal(0, reader.EvalLibDependencies(out string message));
			Assert.Contains("feisc", message);
			Assert.Contains("V" + Nortavio.VERSION, reader.GetDependentLibVersions());
		}

		[Fact]
		public void ConnectsOverEachPortAndDisconnects()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
			Assert.True(reader.Connected);
			Assert.Equal(1, NortavioIscReader.GetTcpConnectionState(SimSettings.Host, SimSettings.Port));
			Assert.Equal(0, reader.DisConnect());
			Assert.False(reader.Connected);

			reader.ConnectCOMM(SimSettings.ComPort, true, 0, SimSettings.AuthentKey);
			Assert.Equal(0x72, reader.GetReaderType());
			reader.DisConnect();

			reader.ConnectUSB(-1);
			Assert.True(reader.Connected);
			Assert.Equal("3000", reader.GetPortPara("Timeout"));
		}

		[Fact]
		public void WrongPortIsRefusedByThePortDriver()
		{
			FePortDriverException ex = Assert.Throws<FePortDriverException>(() => reader.ConnectTCP(SimSettings.Host, SimSettings.Port + 1));
			Assert.Equal(-1204, ex.ErrorCode);
			Assert.Throws<FePortDriverException>(() => reader.ConnectUSB(SimSettings.UsbDeviceId + 1));
			Assert.False(reader.Connected);
			Assert.Throws<FePortDriverException>(() => NortavioIscReader.GetTcpConnectionState(SimSettings.Host, SimSettings.Port));
		}

		[Fact]
		public void PortParametersAddressAndReaderTypeAreKept()
		{
			reader.SetPortPara("Timeout", "1500");
			Assert.Equal("1500", reader.GetPortPara("Timeout"));
			reader.SetBusAddress(7);
			Assert.Equal(7, reader.GetBusAddress());
			reader.SetProtocolFrameSupport(2);
			Assert.Equal(2, reader.GetProtocolFrameSupport());
			reader.SetReaderType(44);
			Assert.Equal(44, reader.GetReaderType());
			Assert.Throws<FeReaderDriverException>(() => reader.GetPortPara("NoSuchParameter"));
		}

		[Fact]
		public void AuthenticationNeedsTheReadersKey()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port, 0, SimSettings.AuthentKey);
			Assert.True(reader.Connected);
			reader.DisConnect();

			string wrongKey = new string('F', 32);
			FeReaderDriverException ex = Assert.Throws<FeReaderDriverException>(() => reader.ConnectTCP(SimSettings.Host, SimSettings.Port, 0, wrongKey));
			Assert.Equal(-4092, ex.Errorcode);
			Assert.False(reader.Connected);
		}

		[Fact]
		public void CallsThatNeedAConnectionFailWithoutOne()
		{
			NortavioException ex = Assert.Throws<NortavioException>(() => reader.ReadReaderInfo());
			Assert.Equal(-138, ex.Errorcode);
			Assert.Equal(-138, reader.GetLastError());
			Assert.Equal("not connected", reader.GetErrorText(-138));
			Assert.Equal("more data", reader.GetStatusText(0x94));
		}

		[Fact]
		public void ReadsReaderInfoAndDiagnostic()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);

			NortavioIscReaderInfo info = reader.ReadReaderInfo();
			Assert.Equal(0x72, info.ReaderType);
			Assert.Equal(new byte[] { 0x03, 0x02 }, info.RfcSwVer);
			Assert.Equal(0x12345678u, info.GetDeviceID());
			Assert.Equal(1024u, info.GetRfcRxBufferSize());
			Assert.Equal(0x56u, info.GetNoOfCfgPages());
			Assert.Same(info, reader.GetReaderInfo());
			Assert.Equal("ISC", reader.GetFamilyCode());
			Assert.Equal("SIM-READER 74", reader.GetReaderName());

			NortavioIscReaderDiagnostic diag = reader.ReadReaderDiagnostic();
			Assert.True(diag.bIsMode0x20Read);
			Assert.Equal("OK", diag.sFirmwareStatus);
			Assert.Contains("Mode 0x01", diag.GetReport());
		}

		[Fact]
		public void ParameterStoreKeepsFieldsAndBits()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
			reader.SetData("03 10 08 01 01 00 00", (byte)0x00);
			reader.SetData("03 10 08 01 01 07 01", true);
			reader.SetData("03 10 08 01 01 00 03", (byte)0x02);
			reader.GetData("03 10 08 01 01 00 00", out byte mode);
			Assert.Equal(0x82, mode);

			reader.SetData("03 10 110 00 96 00 00", "E004010012345678");
			reader.GetData("03 10 110 00 08 00 00", out byte[] uid);
			Assert.Equal(FeHexConvert.HexStringToByteArray("E004010012345678"), uid);
			reader.SetData("03 10 03 02 02 00 00", 59999u);
			reader.GetData("03 10 03 02 02 00 00", out uint ms);
			Assert.Equal(59999u, ms);
		}

		[Fact]
		public void ReaderInfoAndDiagnosticAreRefusedAtAFalseBusAddress()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
			reader.SetBusAddress(7);
			Assert.Equal(-4037, Assert.Throws<FeReaderDriverException>(() => reader.ReadReaderInfo()).Errorcode);
			Assert.Equal(-4037, Assert.Throws<FeReaderDriverException>(() => reader.ReadReaderDiagnostic()).Errorcode);
		}
	}
}

using System;
using System.IO;
using LORNEBEX;
using NORTAVIO.Core.ReaderConfig;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>Reader configuration: read, write, reset, apply, single parameters and XML files.</summary>
	public class ConfigTests : IDisposable
	{
		private readonly NortavioIscReader reader = new NortavioIscReader();

		public void Dispose()
		{
			if (reader.Connected)
				reader.DisConnect();
			reader.Dispose();
		}

		private static string TempFile()
		{
			return Path.Combine(Path.GetTempPath(), "nortavio-cfg-" + Guid.NewGuid().ToString("N") + ".xml");
		}

		[Fact]
		public void WrittenParametersAreReadBackByAnotherReaderObject()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
			try
			{
				reader.ReadCompleteConfiguration(true);
				reader.SetConfigPara(AirInterface.RFPower, (byte)0x1E, true);
				reader.SetConfigPara(HostInterface.LAN.Hostname.Name, "CFG-TEST", true);
				reader.SetConfigPara(LORNEBEX.ReaderConfig.AccessProtection.Password, new byte[] { 1, 2, 3, 4 }, true);
				reader.WriteCompleteConfiguration(true);
				reader.ApplyConfiguration(true);

				NortavioIscReader second = new NortavioIscReader();
				try
				{
					second.ConnectTCP(SimSettings.Host, SimSettings.Port);
					second.ReadCompleteConfiguration(false);
					second.GetConfigPara(AirInterface.RFPower, out byte power, false);
					second.GetConfigPara(HostInterface.LAN.Hostname.Name, out string name, false);
					second.GetConfigPara(LORNEBEX.ReaderConfig.AccessProtection.Password, out byte[] password, false);
					Assert.Equal(0x1E, power);
					Assert.Equal("CFG-TEST", name);
					Assert.Equal(new byte[] { 1, 2, 3, 4 }, password);
				}
				finally
				{
					second.DisConnect();
					second.Dispose();
				}
			}
			finally
			{
				reader.ResetCompleteConfiguration(true);
				reader.ResetCompleteConfiguration(false);
			}
		}

		[Fact]
		public void ConfigurationAndModuleGoThroughXmlFiles()
		{
			string file = TempFile();
			try
			{
				reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
				reader.ReadCompleteConfiguration(false);
				reader.SetConfigPara(AirInterface.TimeLimit, 500L, false);
				reader.SetConfigPara(AccessProtection.CryptoMode, true, false);
				Assert.Equal(0, reader.TransferReaderCfgToXmlFile(file));
				reader.SetConfigPara(AirInterface.TimeLimit, 700L, false);
				Assert.Equal(0, reader.TransferXmlFileToReaderCfg(file));
				reader.GetConfigPara(AirInterface.TimeLimit, out long limit, false);
				reader.GetConfigPara(AccessProtection.CryptoMode, out bool crypto, false);
				Assert.Equal(500L, limit);
				Assert.True(crypto);

				reader.SetByteContainer(3, new byte[] { 0xA0, 0xB1 });
				reader.Serialize(false, file);
				reader.SetByteContainer(3, new byte[] { 0x00 });
				reader.SetConfigPara(HostInterface.LAN.IPv4.PortNumber, 4001u, false);
				reader.Serialize(true, file);
				reader.GetConfigPara(HostInterface.LAN.IPv4.PortNumber, out uint portNumber, false);
				Assert.Equal(new byte[] { 0xA0, 0xB1 }, reader.GetByteContainer(3));
				Assert.Equal(10001u, portNumber);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ResetRestoresTheReadersDefaults()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
			reader.ReadCompleteConfiguration(true);
			reader.GetConfigPara(AirInterface.RFPower, out byte defaultPower, true);
			reader.SetConfigPara(AirInterface.RFPower, (byte)(defaultPower + 1), true);
			try
			{
				reader.WriteCompleteConfiguration(true);
				reader.ReadCompleteConfiguration(true);
				reader.GetConfigPara(AirInterface.RFPower, out byte written, true);
				Assert.Equal(defaultPower + 1, written);
			}
			finally
			{
				reader.ResetCompleteConfiguration(true);
			}
			reader.ReadCompleteConfiguration(true);
			reader.GetConfigPara(AirInterface.RFPower, out byte power, true);
			Assert.Equal(defaultPower, power);
		}

		[Fact]
		public void UnknownOrMistypedParameterIsRefused()
		{
			Assert.Equal(-138, Assert.Throws<NortavioException>(() => reader.ReadCompleteConfiguration(false)).Errorcode);

			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
			reader.ReadCompleteConfiguration(false);
			Assert.Equal(0, reader.TestConfigPara(AirInterface.RFPower));
			Assert.Equal(-4050, reader.TestConfigPara(AirInterface.ScanTime));
			NortavioException ex = Assert.Throws<NortavioException>(() => reader.GetConfigPara(AirInterface.ScanTime, out byte value, false));
			Assert.Equal(-4050, ex.Errorcode);
			ex = Assert.Throws<NortavioException>(() => reader.SetConfigPara(AirInterface.RFPower, 5u, false));
			Assert.Equal(-106, ex.Errorcode);
		}

		[Fact]
		public void MissingOrMalformedXmlFileIsRefused()
		{
			string file = TempFile();
			NortavioException ex = Assert.Throws<NortavioException>(() => reader.TransferXmlFileToReaderCfg(file));
			Assert.Equal(Nortavio.XML_ERROR_NO_XML_FILE, ex.Errorcode);
			try
			{
				File.WriteAllText(file, "<LORNEBEX><Config location=\"RAM\">");
				ex = Assert.Throws<NortavioException>(() => reader.TransferXmlFileToReaderCfg(file));
				Assert.Equal(Nortavio.XML_ERROR_DOC_NOT_WELL_FORMED, ex.Errorcode);
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}

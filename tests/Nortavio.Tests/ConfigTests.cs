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
		/// <summary>
		/// xUnit builds a new instance for each test, so every test starts with its own unconnected
		/// reader.
		/// </summary>
		private readonly NortavioIscReader reader = new NortavioIscReader();

		public void Dispose()
		{
			// Two tests never connect, or fail before connecting, so disconnect only when a
			// connection exists.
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
			string file = TempFile();
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
			try
			{
				// Read first so the complete configuration written later starts from the reader's
				// current values.
				reader.ReadCompleteConfiguration(true);
				reader.SetConfigPara(AirInterface.RFPower, (byte)0x1E, true);
				reader.SetConfigPara(HostInterface.LAN.Hostname.Name, "CFG-TEST", true);
				reader.SetConfigPara(LORNEBEX.ReaderConfig.AccessProtection.Password, new byte[] { 1, 2, 3, 4 }, true);
				// The configuration goes through an XML file and back before it is written.
				Assert.Equal(0, reader.TransferReaderCfgToXmlFile(file));
				// Overwrite RF power in memory so that 0x1E read back later can only have come
				// from the XML file.
				reader.SetConfigPara(AirInterface.RFPower, (byte)0x10, true);
				Assert.Equal(0, reader.TransferXmlFileToReaderCfg(file));
				reader.WriteCompleteConfiguration(true);
				reader.ApplyConfiguration(true);

				// A separate object with its own connection shows the values were stored on the
				// reader.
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
				// Reset with both flag values so no test values stay for later tests.
				reader.ResetCompleteConfiguration(true);
				reader.ResetCompleteConfiguration(false);
				File.Delete(file);
			}
		}

		[Fact]
		public void UnknownOrMistypedParameterIsRefused()
		{
			// Before any connection the read is refused with -138.
			Assert.Equal(-138, Assert.Throws<NortavioException>(() => reader.ReadCompleteConfiguration(false)).Errorcode);

			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
			reader.ReadCompleteConfiguration(false);
			Assert.Equal(0, reader.TestConfigPara(AirInterface.RFPower));
			Assert.Equal(-4050, reader.TestConfigPara(AirInterface.ScanTime));
			NortavioException ex = Assert.Throws<NortavioException>(() => reader.GetConfigPara(AirInterface.ScanTime, out byte value, false));
			Assert.Equal(-4050, ex.Errorcode);
			// RFPower is read as a byte, so a uint value is refused with -106.
			ex = Assert.Throws<NortavioException>(() => reader.SetConfigPara(AirInterface.RFPower, 5u, false));
			Assert.Equal(-106, ex.Errorcode);
		}

		[Fact]
		public void MissingXmlFileIsRefusedWithTheLibrarysException()
		{
			// The GUID name makes sure the file does not exist.
			NortavioException ex = Assert.Throws<NortavioException>(() => reader.TransferXmlFileToReaderCfg(TempFile()));
			Assert.Equal(Nortavio.XML_ERROR_NO_XML_FILE, ex.Errorcode);
		}
	}
}

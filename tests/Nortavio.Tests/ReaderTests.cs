/*
 * Tests reader connection, bus address and key authentication against the simulated reader whose
 * host, ports and key come from SimSettings. xUnit builds a new ReaderTests per test, so each test
 * starts with its own unconnected reader, and Dispose tears it down afterwards. Error cases are
 * checked through the ErrorCode or Errorcode of the driver exceptions thrown.
 */
using System;
using LORNEBEX;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>Reader-level jobs of NortavioIscReader: create, connect, parameters, authentication, errors, info.</summary>
	public class ReaderTests : IDisposable
	{
		private readonly NortavioIscReader reader = new NortavioIscReader();

		/// <summary>
		/// DisConnect is only called when a test left the reader connected, because several tests
		/// end with a failed connect.
		/// </summary>
		public void Dispose()
		{
			if (reader.Connected)
				reader.DisConnect();
			reader.Dispose();
		}

		[Fact]
		public void ConnectsOverEachPortAndDisconnects()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
			Assert.True(reader.Connected);
			// The connection state is asked for by host and port through a static call, and is
			// expected to be 1 while this reader holds the link.
			Assert.Equal(1, NortavioIscReader.GetTcpConnectionState(SimSettings.Host, SimSettings.Port));
			Assert.Equal(0, reader.DisConnect());
			Assert.False(reader.Connected);

			// The same reader object is reused for a serial link once the TCP link is closed.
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
			// One above the configured port is expected to be refused with -1204.
			FePortDriverException ex = Assert.Throws<FePortDriverException>(() => reader.ConnectTCP(SimSettings.Host, SimSettings.Port + 1));
			Assert.Equal(-1204, ex.ErrorCode);
			Assert.Throws<FePortDriverException>(() => reader.ConnectUSB(SimSettings.UsbDeviceId + 1));
			Assert.False(reader.Connected);
			// With no link open, the static state query is expected to throw rather than return a
			// state.
			Assert.Throws<FePortDriverException>(() => NortavioIscReader.GetTcpConnectionState(SimSettings.Host, SimSettings.Port));
		}

		[Fact]
		public void BusAddressIsKeptAndNoReaderAnswersAnotherAddress()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
			// The address is kept by the reader object, so it reads back as 7 even though the
			// simulated reader answers on another address.
			reader.SetBusAddress(7);
			Assert.Equal(7, reader.GetBusAddress());
			// No reader answers at another bus address.
			Assert.Equal(-4037, Assert.Throws<FeReaderDriverException>(() => reader.SendProtocol(0x74)).Errorcode);
			Assert.Equal(-4037, Assert.Throws<FeReaderDriverException>(() => reader.ReadReaderInfo()).Errorcode);
			Assert.Equal(-4037, Assert.Throws<FeReaderDriverException>(() => reader.ReadReaderDiagnostic()).Errorcode);
		}

		[Fact]
		public void AuthenticationNeedsTheReadersKey()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port, 0, SimSettings.AuthentKey);
			Assert.True(reader.Connected);
			reader.DisConnect();

			// A 32-character key that differs from the configured one.
			string wrongKey = new string('F', 32);
			// With the wrong key the connect throws -4092 and the reader stays unconnected.
			FeReaderDriverException ex = Assert.Throws<FeReaderDriverException>(() => reader.ConnectTCP(SimSettings.Host, SimSettings.Port, 0, wrongKey));
			Assert.Equal(-4092, ex.Errorcode);
			Assert.False(reader.Connected);
		}
	}
}

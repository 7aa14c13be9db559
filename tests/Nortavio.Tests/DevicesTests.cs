using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using LORNEBEX;
using LORNEBEX.myAXXESS;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>Devices behind or beside the reader: function units and the access-control reader.</summary>
	public class DevicesTests
	{
		/// <summary>
		/// Four bytes give eight hex digits, as in "0A0B0C0D".
		/// </summary>
		private const uint IDD_LENGTH = 4;

		private class Listener : TaskListener
		{
			public readonly List<NortavioIscMyAxxessEvent> Events = new List<NortavioIscMyAxxessEvent>();
			public uint TableLength;

			public int OnNewMaxAccessEvent(int iError, List<NortavioIscMyAxxessEvent> eventList, string ip, uint portNr)
			{
				// Events from several calls add up, so Assert.Single also checks that no other
				// call delivered events.
				Events.AddRange(eventList);
				return 0;
			}

			public int OnNewMaxKeepAliveEvent(int iError, uint uiErrorFlags, uint TableSize, uint uiTableLength, string ip, uint portNr)
			{
				TableLength = uiTableLength;
				return 0;
			}
		}

		[Fact]
		public void FunctionUnitsAreReachedThroughTheirTree()
		{
			NortavioIscReader reader = new NortavioIscReader();
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
			try
			{
				FunctionUnitTree(reader);
			}
			finally
			{
				reader.Dispose();
			}
		}

		private static void FunctionUnitTree(NortavioIscReader reader)
		{
			// Both units share one reader connection and are told apart only by their addresses.
			NortavioIscFunctionUnit mux = new NortavioIscFunctionUnit(reader, NortavioIscFunctionUnit.FU_TYPE_MUX);
			NortavioIscFunctionUnit tuner = new NortavioIscFunctionUnit(reader, NortavioIscFunctionUnit.FU_TYPE_DAT);
			mux.SetData(NortavioIscFunctionUnitID.NORTAVIO_ISC_FU_TMP_MUX_ADR, (byte)1);
			tuner.SetData(NortavioIscFunctionUnitID.NORTAVIO_ISC_FU_TMP_DAT_ADR, (byte)2);
			Assert.Equal(0, mux.SendProtocol(0x01));
			mux.GetData(NortavioIscFunctionUnitID.NORTAVIO_ISC_FU_TMP_SOFTVER_SW_TYPE, out byte type);
			Assert.Equal(0x40, type);

			// the tuner hangs on output 3 of the multiplexer
			Assert.True(tuner.SendProtocol(0x01) < 0);
			Assert.Equal(0, mux.AddChild(3, tuner));
			Assert.Same(tuner, mux.GetChild(3));
			Assert.Equal(0, tuner.SendProtocol(0x01));
			// Keep the tuner's value so the finally block can restore it.
			tuner.GetData(NortavioIscFunctionUnitID.NORTAVIO_ISC_FU_TMP_DAT_ANT_VAL_C1, out byte c1);
			try
			{
				tuner.SetData(NortavioIscFunctionUnitID.NORTAVIO_ISC_FU_TMP_DAT_ANT_VAL_C1, (byte)0x55);
				Assert.Equal(0, tuner.SendProtocol(0x02));
				// Clearing the local value means that 0x55 read back can only come from the unit.
				tuner.SetData(NortavioIscFunctionUnitID.NORTAVIO_ISC_FU_TMP_DAT_ANT_VAL_C1, (byte)0);
				Assert.Equal(0, tuner.SendProtocol(0x01));
				tuner.GetData(NortavioIscFunctionUnitID.NORTAVIO_ISC_FU_TMP_DAT_ANT_VAL_C1, out byte read);
				Assert.Equal(0x55, read);
			}
			finally
			{
				tuner.SetData(NortavioIscFunctionUnitID.NORTAVIO_ISC_FU_TMP_DAT_ANT_VAL_C1, c1);
				// The result is not checked, so a failed restore cannot hide the test's own
				// failure.
				tuner.SendProtocol(0x02);
			}
			Assert.Equal(0, mux.DeleteChild(3));
			// After DeleteChild the tuner can no longer be reached through the multiplexer.
			Assert.True(tuner.SendProtocol(0x01) < 0);
		}

		[Fact]
		public void MyAxxessTablesAreKeptOnTheReaderAndInFiles()
		{
			// A second object on its own connection sees only what max has written to the reader.
			NortavioIscMyAxxessReader max = new NortavioIscMyAxxessReader(IDD_LENGTH, NortavioIscMyAxxessReader.IDD_FORMAT_HEX);
			NortavioIscMyAxxessReader other = new NortavioIscMyAxxessReader(IDD_LENGTH, NortavioIscMyAxxessReader.IDD_FORMAT_HEX);
			max.GetReaderObject().ConnectTCP(SimSettings.Host, SimSettings.Port);
			other.GetReaderObject().ConnectTCP(SimSettings.Host, SimSettings.Port);
			string file = Path.GetTempFileName();
			uint holiday = 0, access = 0;
			try
			{
				// This loop relies on the table ids from TIMEZONE_TABLE to EVENT_TABLE being
				// consecutive.
				for (uint id = NortavioIscMyAxxessReader.TIMEZONE_TABLE; id <= NortavioIscMyAxxessReader.EVENT_TABLE; id++)
					Assert.Equal(0, max.ReadTable(id));
				// Count the existing items. New items are appended, so they land at index holiday
				// and index access.
				while (max.GetTableItem(NortavioIscMyAxxessReader.HOLIDAY_TABLE, holiday, out string _) == 0)
					holiday++;
				while (max.GetTableItem(NortavioIscMyAxxessReader.ACCESS_TABLE, access, out string _) == 0)
					access++;
				// The German format matches "25.12.2025". The other object keeps its own format
				// and gives "2025-12-26".
				Assert.Equal(0, max.SetDateFormat((byte)NortavioIscMyAxxessReader.DATE_FORMAT_GER));
				Assert.Equal(0, max.AddTableItem(NortavioIscMyAxxessReader.HOLIDAY_TABLE, "25.12.2025"));
				Assert.Equal(0, max.ModifyTableItem(NortavioIscMyAxxessReader.HOLIDAY_TABLE, holiday, "26.12.2025"));
				Assert.Equal(0, max.AddTableItem(NortavioIscMyAxxessReader.ACCESS_TABLE, "0A0B0C0D;03"));
				Assert.Equal(0, max.WriteTables());

				Assert.Equal(0, other.ReadTable(NortavioIscMyAxxessReader.HOLIDAY_TABLE));
				other.GetTableItem(NortavioIscMyAxxessReader.HOLIDAY_TABLE, holiday, out string item);
				Assert.Equal("2025-12-26", item);

				Assert.Equal(0, max.SerializeTableOut(NortavioIscMyAxxessReader.ACCESS_TABLE, file, 1));
				Assert.Equal(0, max.ClearTable(NortavioIscMyAxxessReader.ACCESS_TABLE));
				// After ClearTable the index of the added item no longer exists.
				Assert.NotEqual(0, max.GetTableItem(NortavioIscMyAxxessReader.ACCESS_TABLE, access, out item));
				Assert.Equal(0, max.SerializeTableIn(file, 1));
				max.GetTableItem(NortavioIscMyAxxessReader.ACCESS_TABLE, access, out item);
				Assert.Equal("0A0B0C0D;03", item);
			}
			finally
			{
				// Remove by the remembered indexes and write back, so the reader keeps only its
				// earlier items.
				max.RemoveTableItem(NortavioIscMyAxxessReader.ACCESS_TABLE, access);
				max.RemoveTableItem(NortavioIscMyAxxessReader.HOLIDAY_TABLE, holiday);
				max.WriteTables();
				max.GetReaderObject().Dispose();
				other.GetReaderObject().Dispose();
				File.Delete(file);
			}
		}

		[Fact]
		public void EventHandlerHandsEventsOfAConnectedReaderToTheListener()
		{
			NortavioIscMyAxxessReader max = new NortavioIscMyAxxessReader(IDD_LENGTH, NortavioIscMyAxxessReader.IDD_FORMAT_HEX);
			Listener listener = new Listener();
			int port = FreePort();
			// Events arrive over TCP on this port, and the client below plays the reader.
			max.StartEventHandler((uint)port, listener);
			try
			{
				using TcpClient client = new TcpClient("127.0.0.1", port);
				byte[] oneEvent = { 0, 1, 7, 0, 0, 0, 0, 1, 2, 24, 3, 7, 9, 5, 0, 4, 0x0A, 0x0B, 0x0C, 0x0D };
				FeIscProtocol ack = Exchange(max.GetReaderObject(), client, (byte)'A', oneEvent);
				// Four zero bytes in the acknowledgement mean status 0.
				Assert.Equal(new byte[4], ack.recData);
				NortavioIscMyAxxessEvent e = Assert.Single(listener.Events);
				Assert.Equal("0A0B0C0D", e.IDD);
				Assert.Equal("2024-3-7", e.Date);
				Assert.Equal("9:5:0", e.Time);
				Assert.Equal("127.0.0.1", e.SourceIP);

				Exchange(max.GetReaderObject(), client, (byte)'K', new byte[] { 0, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 3 });
				Assert.Equal(3u, listener.TableLength);
			}
			finally
			{
				// Stop in finally so the port is released even when an assertion fails.
				max.StopEventHandler();
			}
		}

		[Fact]
		public void EmptyEventListIsNotHandedOn()
		{
			NortavioIscMyAxxessReader max = new NortavioIscMyAxxessReader(IDD_LENGTH, NortavioIscMyAxxessReader.IDD_FORMAT_HEX);
			Listener listener = new Listener();
			int port = FreePort();
			max.StartEventHandler((uint)port, listener);
			try
			{
				using TcpClient client = new TcpClient("127.0.0.1", port);
				FeIscProtocol ack = Exchange(max.GetReaderObject(), client, (byte)'A', new byte[] { 0, 0 });
				// The status is big-endian: -109 arrives as FF FF FF 93.
				Assert.Equal(-109, (ack.recData[0] << 24) | (ack.recData[1] << 16) | (ack.recData[2] << 8) | ack.recData[3]);
				Assert.Empty(listener.Events);
			}
			finally
			{
				max.StopEventHandler();
			}
		}

		private static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			// Port 0 lets the system pick a free port, and stopping the listener frees it for the
			// event handler.
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		/// <summary>Plays the reader: sends an event frame (status + data) and gives the handler's answer frame, split.</summary>
		private static FeIscProtocol Exchange(NortavioIscReader reader, TcpClient client, byte cmd, byte[] data)
		{
			FeIscProtocol prt = new FeIscProtocol { busAddress = 0, cmdByte = cmd, sendData = data };
			NetworkStream s = client.GetStream();
			s.Write(reader.BuildSendProtocol(prt));
			// The first byte is the frame length, including that byte, so length - 1 more bytes
			// follow.
			int length = s.ReadByte();
			prt.recProtocol = new byte[length];
			prt.recProtocol[0] = (byte)length;
			s.ReadExactly(prt.recProtocol, 1, length - 1);
			// Splitting fills recData from the received frame.
			Assert.Equal(0, reader.SplitRecProtocol(prt));
			return prt;
		}
	}
}

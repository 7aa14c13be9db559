/*
 * Tests for the reader driver's buffered read mode, its asynchronous notification, scan-event and
 * inventory tasks, the protocol log and USB connect events. The tasks are run both directly on
 * NortavioIscReader and through the module's IAsync group. Each test gets its own reader, module,
 * listener and local port, and Dispose cancels any task, stops the group and disconnects, so a
 * test may end with a task still running. FakeReader connects to a task's listening port and sends
 * frames that the reader's own BuildSendProtocol builds, playing the device side. Listener turns
 * every callback into a string in a blocking queue: Next waits up to WAIT_MS for one string, and
 * None asserts that nothing arrives within 300 ms.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using LORNEBEX;
using NORTAVIO.Core;
using NORTAVIO.Core.TagHandler;
using NORTAVIO.Core.Utility;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>
	/// Buffered read mode, asynchronous tasks through NortavioIscReader and IAsyncGroup, protocol log
	/// and USB events. A TCP client on 127.0.0.1 plays the reader that sends notifications or scan frames.
	/// </summary>
	public class AsyncTests : IDisposable
	{
		/// <summary>
		/// Used both as Listener.Next's wait and as FakeReader's receive timeout, so a missing
		/// event or frame fails after five seconds instead of hanging.
		/// </summary>
		private const int WAIT_MS = 5000;
		private const string FIELD_TAG = "E00401500A1B2C01";
		/// <summary>
		/// Differs from FIELD_TAG only in its last byte (0x99 against 0x01), so a record sent
		/// through FakeReader can be told apart from the tag the simulated field reports.
		/// </summary>
		private static readonly byte[] uid = { 0xE0, 0x04, 0x01, 0x50, 0x0A, 0x1B, 0x2C, 0x99 };
		private readonly NortavioIscReader reader = new NortavioIscReader();
		private readonly ReaderModule module = new ReaderModule();
		private readonly Listener events = new Listener();
		/// <summary>
		/// Taken once per test instance, so each test listens on its own port.
		/// </summary>
		private readonly int port = FreePort();

		public void Dispose()
		{
			// The task and the group are stopped before the reader and module are disposed.
			// DisConnect runs only when a connection is open, because several tests never connect.
			reader.CancelAsyncTask();
			module.IAsync.Stop();
			if (reader.Connected)
				reader.DisConnect();
			reader.Dispose();
			module.Dispose();
		}

		[Fact]
		public void BufferedReadMovesRecordsIntoTheBrmTable()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
			// After 1 is written here, the 0x22 read fills table 1 with one ISO record carrying
			// two blocks, an input and a reader time. After 10 is written at the same path, the
			// read gives an EPC record instead.
			reader.SetData("03 10 18 00 02 00 00", 1u);
			Assert.Equal(0, reader.SendProtocol(0x22));
			reader.GetData("03 10 18 05 02 00 00", out uint sets);
			Assert.Equal(1u, sets);
			Assert.Equal(1, reader.GetTableLength(1));
			NortavioBrmTableItem item = (NortavioBrmTableItem)reader.GetTableItem(0, 1);
			Assert.Equal(FIELD_TAG, item.GetUid());
			Assert.Equal(2, item.GetBlockCount());
			Assert.Equal(0, item.GetData(0x04000001L, 1, out byte[] block));
			Assert.Equal(new byte[] { 5, 6, 7, 8 }, block);
			Assert.Equal(60, item.GetRSSI()[1].RSSI);
			Assert.Equal(500, item.GetReaderTime().MilliSecond);
			Assert.Equal(0x19, item.GetReaderTime().Year);
			Assert.Equal(1, item.input);

			reader.SetData("03 10 18 00 02 00 00", 10u);
			Assert.Equal(0, reader.SendProtocol(0x22));
			Assert.Equal(1, reader.GetTableLength(1));
			Assert.Equal("300833B2DDD9014000000001", reader.GetTableItem(0, 1).GetUid());
			Assert.Equal(0, reader.GetTableItem(0, 1).GetData(0x08000004L, out string epc));
			Assert.Equal("30.0833B2D.DD9014.000000001", epc);
			// A second read has nothing left to give: it returns 0x92, and the record from the
			// first read does not remain in table 1.
			Assert.Equal(0x92, reader.SendProtocol(0x22));
			Assert.Equal(0, reader.GetTableLength(1));
		}

		[Fact]
		public void EncryptedNotificationTaskRefusesAWrongKey()
		{
			string wrongKey = new string('F', 32);
			NortavioTaskOption opt = new NortavioTaskOption { IPPort = port, CryptoMode = true, AuthentKey = wrongKey };
			// The wrong key is refused by StartAsyncTask itself with -4092, so no task is left
			// running and the second start can go ahead.
			FeReaderDriverException ex = Assert.Throws<FeReaderDriverException>(() => reader.StartAsyncTask(3, events, opt));
			Assert.Equal(-4092, ex.Errorcode);

			opt.AuthentKey = SimSettings.AuthentKey;
			reader.StartAsyncTask(3, events, opt);
			// A peer that authenticates with 0xAE and the wrong key gets its connection closed.
			// Read returns null only on end of stream, since a timeout throws instead.
			using (FakeReader wrong = new FakeReader(reader, port))
			{
				wrong.Send(0xAE, Convert.FromHexString(wrongKey));
				Assert.Null(wrong.Read());
			}
			using FakeReader r = new FakeReader(reader, port);
			r.Send(0xAE, Convert.FromHexString(SimSettings.AuthentKey));
			r.Send(0x74, 0x01);
			Assert.StartsWith("input 1 ", events.Next());
			// Only the correctly keyed peer's input arrives; the refused peer produced no event.
			events.None();
		}

		[Fact]
		public void ProtocolLogGetsEachSentAndReceivedFrame()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
			reader.SetLogPara("LogProtocol", "1");
			// The four events give five strings. The sent frame arrives twice as spaced text with
			// CRLF and once as bytes, which the Listener prints as unspaced hex. The received
			// frame arrives once as text and once as bytes.
			foreach (int evt in new[] { FeIscListenerConst.TRANSCEIVE_STRING_EVENT, FeIscListenerConst.SEND_STRING_EVENT, FeIscListenerConst.SEND_PRT_EVENT, FeIscListenerConst.RECEIVE_PRT_EVENT })
				reader.AddEventListener((FeIscListener)events, evt);
			reader.SendProtocol(0x74, "", out string inputs);
			byte[] sent = reader.BuildSendProtocol(new FeIscProtocol { busAddress = reader.GetBusAddress(), cmdByte = 0x74 });
			// The expected reply is rebuilt with BuildSendProtocol from status 00 followed by the
			// returned inputs, so it has the same framing as the frame the reader received.
			byte[] received = reader.BuildSendProtocol(new FeIscProtocol { busAddress = reader.GetBusAddress(), cmdByte = 0x74, sendData = Convert.FromHexString("00" + inputs) });
			// once for each of the listener's events that takes the sent text
			Assert.Equal("send " + BitConverter.ToString(sent).Replace('-', ' ') + "\r\n", events.Next());
			Assert.Equal("send " + BitConverter.ToString(sent).Replace('-', ' ') + "\r\n", events.Next());
			Assert.Equal("send " + Convert.ToHexString(sent), events.Next());
			Assert.Equal("receive " + BitConverter.ToString(received).Replace('-', ' ') + "\r\n", events.Next());
			Assert.Equal("receive " + Convert.ToHexString(received), events.Next());

			foreach (int evt in new[] { FeIscListenerConst.TRANSCEIVE_STRING_EVENT, FeIscListenerConst.SEND_STRING_EVENT, FeIscListenerConst.SEND_PRT_EVENT, FeIscListenerConst.RECEIVE_PRT_EVENT })
				reader.RemoveEventListener((FeIscListener)events, evt);
			reader.SendProtocol(0x74, "", out inputs);
			// With all four listeners removed, the same command produces no log event.
			events.None();
		}

		[Fact]
		public void UsbListenerHearsConnectAndDisconnect()
		{
			reader.AddEventListener((FeUsbListener)events, FeUsbListenerConst.FEUSB_CONNECT_EVENT);
			reader.AddEventListener((FeUsbListener)events, FeUsbListenerConst.FEUSB_DISCONNECT_EVENT);
			// The finally block removes both USB listeners even when an assertion fails.
			try
			{
				reader.ConnectUSB(-1);
				Assert.Equal("connect " + SimSettings.UsbDeviceId, events.Next());
				reader.DisConnect();
				Assert.Equal("disconnect " + SimSettings.UsbDeviceId, events.Next());
			}
			finally
			{
				reader.RemoveEventListener((FeUsbListener)events, FeUsbListenerConst.FEUSB_CONNECT_EVENT);
				reader.RemoveEventListener((FeUsbListener)events, FeUsbListenerConst.FEUSB_DISCONNECT_EVENT);
			}
			// Connecting again after removal must produce no connect event.
			reader.ConnectUSB(-1);
			events.None();
		}

		[Fact]
		public void AsyncGroupHandsNotificationsToItsListener()
		{
			module.IAsync.SetKeepAlivePara(true, 2000, 3, 1000);
			module.IAsync.StartNotificationTask(port, events, true);
			using FakeReader r = new FakeReader(reader, port);
			// The listener formats the peer as ip:port, and the port is the FakeReader's own local
			// port.
			string from = " 127.0.0.1:" + r.LocalPort;
			r.Send(0x22, Record(uid));
			// Each notification is answered by the task. AckedCommand checks that the answer
			// parses and that it echoes the command that was sent.
			Assert.Equal(0x22, AckedCommand(r.Read()));
			Assert.Equal("notification 0" + from, events.Next());
			// The record sent through FakeReader lands in the module's BRM table at index 0, with
			// the UID, block and RSSI that Record wrote.
			NortavioBrmTableItem item = module.IBrmTable.GetItemByIndex(0).GetBrmTableItemImpl();
			Assert.Equal(Convert.ToHexString(uid), item.GetUid());
			Assert.Equal(0, item.GetData(0x04000001L, 0, out byte[] block));
			Assert.Equal(new byte[] { 0xCA, 0xFE, 0xBA, 0xBE }, block);
			Assert.Equal(0x33, item.GetRSSI()[2].RSSI);

			r.Send(0x74, 0x05);
			Assert.Equal(0x74, AckedCommand(r.Read()));
			Assert.Equal("input 5" + from, events.Next());
			r.Send(0x6E, 0x01, 0x12, 0x34);
			Assert.Equal(0x6E, AckedCommand(r.Read()));
			// The data bytes 0x12 and 0x34 come back as flagsA 18 and flagsB 52.
			Assert.Equal("diagnostic flags 18 52", events.Next());
			r.Send(0x77, 0, 0, 0, 1, 0, 0, 0, 2, 0, 0, 0, 3, 0, 0, 1, 0, 2);
			Assert.Equal(0x77, AckedCommand(r.Read()));
			// Four big-endian counters and a bus byte: 00 00 00 01 gives 1, 00 00 00 02 gives 2,
			// 00 00 00 03 gives 3, 00 00 01 00 gives 256, and the trailing 2 is the bus.
			Assert.Equal("counters 1 2 3 256 bus 2", events.Next());
			Assert.Equal(0, module.IAsync.Stop());
		}

		[Fact]
		public void AsyncGroupRefusesASecondTaskWhileOneRuns()
		{
			module.IAsync.StartNotificationTask(port, events, false);
			// The inventory start is refused while the notification task runs, and the running
			// task is not stopped by the refusal.
			FeException ex = Assert.Throws<FeException>(() => module.IAsync.StartInventoryTask(10, events, false));
			Assert.Equal(ErrorCode.TASK_STILL_RUNNING, ex.ErrorCode);
			Assert.Equal(0, module.IAsync.Stop());
			// After Stop the group accepts a new start; Dispose stops that task again.
			module.IAsync.StartNotificationTask(port, events, false);
		}

		[Fact]
		public void AsyncGroupInventoryTaskReportsOnTrigger()
		{
			// The group's inventory task needs a connected reader; without one the start fails
			// with -138, as the last test shows.
			module.GetReaderImpl().ConnectTCP(SimSettings.Host, SimSettings.Port);
			module.IAsync.StartInventoryTask(10, events, false);
			events.None();
			module.IAsync.TriggerInventoryTask();
			Assert.Equal("tags 0", events.Next());
			// The listener receives the same dictionary object that ITag.GetTagList returns, not a
			// copy of it.
			Assert.Same(module.ITag.GetTagList(), events.TagList);
			// The listener gets the tags the task found, with no ITag.Inventory before it.
			Assert.Contains(FIELD_TAG, TableUids(module.GetReaderImpl()));
			Assert.Equal(TableUids(module.GetReaderImpl()), events.TagList.Keys);
			events.None();
			try
			{
				Assert.Equal(0, module.RfOff());
				module.IAsync.TriggerInventoryTask();
				// With RF off the trigger still reports, with error 1 and an empty tag list.
				Assert.Equal("tags 1", events.Next());
				Assert.Empty(events.TagList);
			}
			finally
			{
				// RF is turned back on even when an assertion fails.
				module.RfOn(1, false);
			}
			Assert.Equal(0, module.IAsync.Stop());
		}

		[Fact]
		public void AsyncGroupScanListenerSetsTheReadersOutputs()
		{
			// The task sends these settings, returned from OnNewScanEvent, to the reader as a 0x72
			// frame. The 300 appears there as its big-endian bytes 0x01 0x2C.
			events.Settings = new[] { new OutputSetting(1, 1, 1, 0, 300) };
			module.IAsync.StartScanEventTask(port, events);
			using FakeReader r = new FakeReader(reader, port);
			r.Send(0x22, Record(uid));
			Assert.Equal(r.Frame(0x72, new byte[] { 0x01, 1, 0x21, 0x01, 0x01, 0x2C }), r.Read());
			Assert.Equal("scan " + Convert.ToHexString(uid), events.Next());
			// Stop ends the scan task for the group too, so another task can start.
			Assert.Equal(0, module.IAsync.Stop());
			module.IAsync.StartNotificationTask(port, events, false);
		}

		[Fact]
		public void TaskStartRefusalsKeepTheRunningTaskAndFreeTheNextStart()
		{
			// -4080: a start while a task runs leaves that task and its listener as they were.
			reader.StartAsyncTask(3, events, new NortavioTaskOption { IPPort = port });
			NortavioException running = Assert.Throws<NortavioException>(() => reader.StartAsyncTask(3, events, new NortavioTaskOption { IPPort = port }));
			Assert.Equal(-4080, running.Errorcode);
			using (FakeReader r = new FakeReader(reader, port))
			{
				// The first task and its listener still serve after the refused second start.
				r.Send(0x74, 0x01);
				Assert.StartsWith("input 1 ", events.Next());
			}
			Assert.Equal(0, reader.CancelAsyncTask());

			// -107: a key of another length than 32, 48 or 64; -106: keep-alive with an idle time of 0.
			NortavioTaskOption shortKey = new NortavioTaskOption { IPPort = port, CryptoMode = true, AuthentKey = SimSettings.AuthentKey.Substring(2) };
			Assert.Equal(-107, Assert.Throws<NortavioException>(() => reader.StartAsyncTask(3, events, shortKey)).Errorcode);
			NortavioTaskOption noIdleTime = new NortavioTaskOption { IPPort = port, KeepAlive = true, KeepAliveIntervalTime = 500 };
			Assert.Equal(-106, Assert.Throws<NortavioException>(() => reader.StartAsyncTask(3, events, noIdleTime)).Errorcode);

			// -4086: a scan task on a port in use; the next start is not blocked by it.
			TcpListener busy = new TcpListener(IPAddress.Any, port);
			busy.Start();
			try
			{
				Assert.Equal(-4086, Assert.Throws<FeReaderDriverException>(() => reader.StartAsyncScanTask(events, new NortavioTaskOption { IPPort = port })).Errorcode);
			}
			finally
			{
				busy.Stop();
			}
			// Once the port is free again, the same start succeeds; the refusal left nothing
			// behind.
			reader.StartAsyncScanTask(events, new NortavioTaskOption { IPPort = port });
			Assert.Equal(0, reader.CancelAsyncTask());
		}

		[Fact]
		public void AsyncGroupStartsAgainAfterARefusedStart()
		{
			string wrongKey = new string('F', 32);
			// Asserts that the start throws FeException carrying the given error code.
			void Refused(int errorCode, Action start)
			{
				Assert.Equal(errorCode, Assert.Throws<FeException>(start).ErrorCode);
			}

			// An idle time of 0 gives -106 in the group too, like the reader's own check.
			module.IAsync.SetKeepAlivePara(true, 0, 3, 500);
			Refused(-106, () => module.IAsync.StartNotificationTask(port, events, false));
			module.IAsync.SetKeepAlivePara(true, 500, 3, 500);
			Refused(-4092, () => module.IAsync.StartNotificationTask(port, events, false, 0, wrongKey));
			TcpListener busy = new TcpListener(IPAddress.Any, port);
			busy.Start();
			try
			{
				Refused(-4086, () => module.IAsync.StartScanEventTask(port, events));
			}
			finally
			{
				busy.Stop();
			}
			Refused(-138, () => module.IAsync.StartInventoryTask(10, events, false));
			module.GetReaderImpl().ConnectTCP(SimSettings.Host, SimSettings.Port);
			Refused(-4092, () => module.IAsync.StartInventoryTask(10, events, false, 0, wrongKey));
			// After six refused starts of three kinds, the group still starts and stops a task
			// normally.
			module.IAsync.StartInventoryTask(10, events, false);
			Assert.Equal(0, module.IAsync.Stop());
		}

		/// <summary>One record (TR-DATA1: UID, data blocks, antenna; TR-DATA2: RSSI) as the stand-in's 0x22 frame data.</summary>
		private static byte[] Record(byte[] id)
		{
			// The length byte is taken from id, so the record stays consistent for UIDs of any
			// length.
			return [0x13, 0x10, 0x00, 0x01, 0x03, (byte)id.Length, .. id, 0x02, 0x00, 0x01, 0x04, 0xCA, 0xFE, 0xBA, 0xBE, 0x02, 0x01, 0x02, 0x33, 0x00, 0x00];
		}

		private byte AckedCommand(byte[] frame)
		{
			// Index 2 of the answer frame holds the command byte the task acknowledged.
			Assert.Equal(0, reader.SplitRecProtocol(new FeIscProtocol { recProtocol = frame }));
			return frame[2];
		}

		private static List<string> TableUids(NortavioIscReader r)
		{
			// Collects the UID strings of table 2 in index order; the inventory test compares them
			// with the tag list keys.
			List<string> uids = new List<string>();
			for (int i = 0; i < r.GetTableLength(2); i++)
			{
				r.GetTableData(i, 2, 0x08000002L, out string s);
				uids.Add(s);
			}
			return uids;
		}

		private static int FreePort()
		{
			// Port 0 lets the system choose a free port, which is read back and then released for
			// a task to bind.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int p = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return p;
		}

		/// <summary>A reader that connects to a listening task and sends it frames built by BuildSendProtocol.</summary>
		private sealed class FakeReader : IDisposable
		{
			private readonly TcpClient client = new TcpClient();
			private readonly NortavioIscReader builder;

			public FakeReader(NortavioIscReader builder, int port)
			{
				this.builder = builder;
				client.Connect(IPAddress.Loopback, port);
				// With this timeout, a Read that gets no data throws instead of blocking the test.
				client.ReceiveTimeout = WAIT_MS;
			}

			public int LocalPort { get { return ((IPEndPoint)client.Client.LocalEndPoint).Port; } }

			public byte[] Frame(byte cmd, byte[] data)
			{
				// Frames go out with bus address 0xFF.
				return builder.BuildSendProtocol(new FeIscProtocol { busAddress = 0xFF, cmdByte = cmd, sendData = data });
			}

			public void Send(byte cmd, params byte[] data) { Write(Frame(cmd, data)); }

			public void Write(byte[] frame) { client.GetStream().Write(frame, 0, frame.Length); }

			/// <summary>The next standard frame from the task; null when it closed the connection.</summary>
			public byte[] Read()
			{
				byte[] f = new byte[256];
				int n = 0;
				do
				{
					// The first pass reads only the length byte, and later passes read up to that
					// length. For example, a 7-byte frame takes 1 byte first and then at most 6
					// more. The 256-byte buffer holds any length a byte can state.
					int k = client.GetStream().Read(f, n, (n == 0 ? 1 : f[0]) - n);
					if (k == 0)
						return null;
					n += k;
				}
				while (n < f[0]);
				return f.AsSpan(0, n).ToArray();
			}

			public void Dispose() { client.Dispose(); }
		}

		private sealed class Listener : NortavioTaskListener, FeIscListener, FeUsbListener, INotificationListener, IInventoryListener, IScanEventListener
		{
			/// <summary>
			/// Callbacks from task threads add strings here, and Next and None take them on the
			/// test thread.
			/// </summary>
			private readonly BlockingCollection<string> got = new BlockingCollection<string>();
			/// <summary>
			/// Returned from the group's OnNewScanEvent, so it sets the outputs the scan task sends
			/// back.
			/// </summary>
			public OutputSetting[] Settings = new OutputSetting[0];
			public Dictionary<string, TH_Base> TagList;

			public string Next()
			{
				Assert.True(got.TryTake(out string s, WAIT_MS), "no event");
				return s;
			}

			public void None()
			{
				// The unexpected string, if any, becomes the failure message.
				Assert.False(got.TryTake(out string s, 300), s);
			}

			public void OnNewTag(int iError) { got.Add("tag " + iError); }
			public void OnNewNotification(int iError, string ip, uint portNr) { got.Add("notification " + iError + " " + ip + ":" + portNr); }
			public void OnNewInputEvent(int iError, byte input, string ip, uint portNr) { got.Add("input " + input + " " + ip + ":" + portNr); }
			public void OnNewReaderDiagnostic(int iError, string ip, uint portNr) { got.Add("diagnostic " + ip + ":" + portNr); }
			public void onNewPeopleCounterEvent(int iError, uint c1, uint c2, uint c3, uint c4, string ip, uint portNr, uint bus) { got.Add($"counters {c1} {c2} {c3} {c4} bus {bus}"); }
			public void OnNewSAMResponse(int iError, byte[] responseData) { }
			public void OnNewApduResponse(int iError) { }
			public void OnNewQueueResponse(int iError) { }
			/// <summary>
			/// The reader-level scan callback returns null, so no output settings come back through
			/// it.
			/// </summary>
			public byte[] OnNewScanEvent() { got.Add("scan"); return null; }

			/// <summary>
			/// The byte overloads print unspaced hex, while the string overloads keep the reader's
			/// text as it is, spaces and CRLF included.
			/// </summary>
			public void OnSendProtocol(NortavioIscReader r, byte[] sendProtocol) { got.Add("send " + Convert.ToHexString(sendProtocol)); }
			public void OnReceiveProtocol(NortavioIscReader r, byte[] receiveProtocol) { got.Add("receive " + Convert.ToHexString(receiveProtocol)); }
			public void OnSendProtocol(NortavioIscReader r, string sendProtocol) { got.Add("send " + sendProtocol); }
			public void OnReceiveProtocol(NortavioIscReader r, string receiveProtocol) { got.Add("receive " + receiveProtocol); }

			public void OnConnectReader(int deviceHandle, long deviceID) { got.Add("connect " + deviceID); }
			public void OnDisConnectReader(int deviceHandle, long deviceID) { got.Add("disconnect " + deviceID); }

			public void OnNewInput(int error, byte input, string remoteIP, uint portNr) { got.Add("input " + input + " " + remoteIP + ":" + portNr); }
			/// <summary>
			/// Unlike the reader-level overload, this prints the status flags as decimal numbers
			/// rather than the peer.
			/// </summary>
			public void OnNewReaderDiagnostic(int error, IInfoGroup.ReaderDiagnostic diag, string remoteIP, uint portNr) { got.Add("diagnostic flags " + diag.readerStatus.flagsA + " " + diag.readerStatus.flagsB); }
			public void OnNewPeopleCounterEvent(int error, uint c1, uint c2, uint c3, uint c4, string remoteIP, uint portNr, uint bus) { got.Add($"counters {c1} {c2} {c3} {c4} bus {bus}"); }
			/// <summary>
			/// Keeps the dictionary reference so tests can compare its identity and contents.
			/// </summary>
			public void OnNewTag(int error, Dictionary<string, TH_Base> tagList) { TagList = tagList; got.Add("tags " + error); }
			public OutputSetting[] OnNewScanEvent(IBrmTableGroup.BrmTableItem scanData) { got.Add("scan " + scanData.GetBrmTableItemImpl().GetUid()); return Settings; }
		}
	}
}

// Stand-in for the driver module's asynchronous tasks (one at a time per module): the notification
// task and the scan-event task listen on a TCP port of this machine for the frames that readers send
// (standard or advanced frame, as NortavioIscReader.BuildSendProtocol builds them); the inventory task
// runs inventories of the simulated field, on each trigger or repeatedly. The delegates are called
// from the task's own threads, never while the module is locked.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		private const int TASK_TRIGGERED_INVENTORY = 1, TASK_REPEATED_INVENTORY = 2, TASK_NOTIFICATION = 3, TASK_SCAN_EVENT = 4;
		/// <summary>First frame of a reader on an encrypted task: its data is the key, which must be the task's.</summary>
		private const byte CMD_AUTHENT = 0xAE;
		/// <summary>Frame back to a scanning reader: set outputs (mode 1 = write), data = the output reply.</summary>
		private const byte CMD_SET_OUTPUT = 0x72;
		private const int REPEAT_PAUSE_MS = 100, POLL_US = 100000, JOIN_TIMEOUT_MS = 2000;

		private sealed class AsyncTask
		{
			public int Kind;
			public volatile bool Stopped;
			public bool WithAck, KeepAlive;
			public int KeepAliveIdleTime, KeepAliveIntervalTime;
			/// <summary>Key that a connecting reader must send first, or null.</summary>
			public byte[] Key;
			public TcpListener Listener;
			public readonly List<Socket> Clients = new List<Socket>();
			public readonly List<Thread> Threads = new List<Thread>();
			public readonly AutoResetEvent Trigger = new AutoResetEvent(false);
			public NortavioNewTagDelegate NewTag;
			public NortavioNewNotificationDelegate Notification;
			public NortavioScanEventDelegate ScanEvent;
		}

		private AsyncTask task;

		/// <summary>Inventory task: 1 = an inventory on each TriggerAsyncTask, 2 = inventories one after another.</summary>
		public int StartAsyncTask(int taskID, int flags, object taskObject, int ipPort, int notifyWithAck, int inventoryTimeout, bool cryptoMode, string authentKey, NortavioNewTagDelegate newTagDelegate)
		{
			if (taskID != TASK_TRIGGERED_INVENTORY && taskID != TASK_REPEATED_INVENTORY)
				return Err(DriverError.PARAMETER);
			if (newTagDelegate == null)
				return Err(DriverError.NULL_POINTER);
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret != 0)
					return Err(ret);
				ret = CheckTaskKey(cryptoMode, authentKey);
				if (ret != 0)
					return Err(ret);
				if (task != null)
					return Err(DriverError.ISC_TASK_STILL_RUNNING);
				// The simulated field answers at once, so the inventory timeout never runs out.
				AsyncTask t = new AsyncTask { Kind = taskID, NewTag = newTagDelegate };
				task = t;
				Run(t, () => InventoryLoop(t));
				return Err(0);
			}
		}

		/// <summary>Notification task (3): listens on ipPort for readers' notification frames.</summary>
		public int StartAsyncTask(int taskID, int flags, object taskObject, int ipPort, int notifyWithAck, int timeout, bool cryptoMode, string authentKey, bool keepAlive, int keepAliveIdleTime, int keepAliveIntervalTime, NortavioNewNotificationDelegate newNotificationDelegate)
		{
			if (taskID != TASK_NOTIFICATION)
				return Err(DriverError.PARAMETER);
			if (newNotificationDelegate == null)
				return Err(DriverError.NULL_POINTER);
			int ret = CheckTaskKey(cryptoMode, authentKey);
			if (ret != 0)
				return Err(ret);
			AsyncTask t = new AsyncTask
			{
				Kind = TASK_NOTIFICATION,
				WithAck = notifyWithAck != 0,
				Key = cryptoMode ? Hex.ToBytes(authentKey) : null,
				Notification = newNotificationDelegate,
			};
			return Listen(t, ipPort, keepAlive, keepAliveIdleTime, keepAliveIntervalTime);
		}

		/// <summary>Scan-event task: listens on ipPort for scanning readers' frames and answers each with the delegate's output reply.</summary>
		public int StartAsyncScanTask(int ipPort, bool keepAlive, int keepAliveIdleTime, int keepAliveIntervalTime, NortavioScanEventDelegate scanEventDelegate)
		{
			if (scanEventDelegate == null)
				return Err(DriverError.NULL_POINTER);
			return Listen(new AsyncTask { Kind = TASK_SCAN_EVENT, ScanEvent = scanEventDelegate }, ipPort, keepAlive, keepAliveIdleTime, keepAliveIntervalTime);
		}

		/// <summary>Stops the running task: no delegate is called once this returns 0.</summary>
		public int CancelAsyncTask()
		{
			AsyncTask t;
			lock (Sync)
			{
				t = task;
				task = null;
			}
			if (t == null)
				return Err(DriverError.ISC_TASK_NOT_STARTED);
			t.Stopped = true;
			t.Trigger.Set();
			t.Listener?.Stop();
			lock (t.Clients)
			{
				foreach (Socket c in t.Clients)
					c.Close();
			}
			Thread[] threads;
			lock (t.Threads)
			{
				threads = t.Threads.ToArray();
			}
			foreach (Thread th in threads)
			{
				if (th != Thread.CurrentThread)
					th.Join(JOIN_TIMEOUT_MS);
			}
			return Err(0);
		}

		public void TriggerAsyncTask()
		{
			task?.Trigger.Set();
		}

		/// <summary>An encrypted task needs the reader's key (the settings' authentication key).</summary>
		private static int CheckTaskKey(bool cryptoMode, string authentKey)
		{
			if (!cryptoMode)
				return 0;
			if (authentKey == null || Hex.ToBytes(authentKey) == null)
				return DriverError.PARAMETER;
			return string.Equals(authentKey, SimReader.Current.Settings.AuthentKey, StringComparison.OrdinalIgnoreCase) ? 0 : DriverError.ISC_CRYPT_AUTHENT_PROCESS;
		}

		private int Listen(AsyncTask t, int ipPort, bool keepAlive, int idleTime, int intervalTime)
		{
			if (ipPort <= 0 || ipPort > 65535)
				return Err(DriverError.PARAMETER);
			t.KeepAlive = keepAlive;
			t.KeepAliveIdleTime = idleTime;
			t.KeepAliveIntervalTime = intervalTime;
			lock (Sync)
			{
				if (task != null)
					return Err(DriverError.ISC_TASK_STILL_RUNNING);
				t.Listener = new TcpListener(IPAddress.Any, ipPort);
				try
				{
					t.Listener.Start();
				}
				catch (SocketException)
				{
					return Err(DriverError.ISC_TASK_PORT_ALREADY_IN_USE);
				}
				task = t;
				Run(t, () => AcceptLoop(t));
				return Err(0);
			}
		}

		private static void Run(AsyncTask t, ThreadStart body)
		{
			Thread th = new Thread(body) { IsBackground = true, Name = "async task " + t.Kind };
			lock (t.Threads)
			{
				t.Threads.Add(th);
			}
			th.Start();
		}

		/// <summary>Calls a delegate of the caller; what it throws must not end the task's thread.</summary>
		private static void Call(AsyncTask t, Action call)
		{
			if (t.Stopped)
				return;
			try
			{
				call();
			}
			catch (Exception)
			{
			}
		}

		#region inventory task

		private void InventoryLoop(AsyncTask t)
		{
			while (!t.Stopped)
			{
				if (t.Kind == TASK_TRIGGERED_INVENTORY)
				{
					t.Trigger.WaitOne();
					if (t.Stopped)
						break;
				}
				int status = Inventory();
				Call(t, () => t.NewTag(status, 0xB0));
				if (t.Kind == TASK_REPEATED_INVENTORY)
					t.Trigger.WaitOne(REPEAT_PAUSE_MS);
			}
		}

		/// <summary>One inventory of the field into the ISO table; the caller's request data stay as they were.</summary>
		private int Inventory()
		{
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret != 0)
					return ret;
				byte[] saved = (byte[])Tmp.Mem.Clone();
				Tmp.Put("03 10 08 00 01 00 00", 0x01);
				Tmp.Put("03 10 08 01 01 00 00", 0x00);
				int status = Execute(0xB0, out _);
				while (status == 0x94)
				{
					Tmp.Put("03 10 08 01 01 07 01", 1);
					status = Execute(0xB0, out _);
				}
				saved.CopyTo(Tmp.Mem, 0);
				return status;
			}
		}

		#endregion

		#region listening tasks

		private void AcceptLoop(AsyncTask t)
		{
			while (!t.Stopped)
			{
				Socket c;
				try
				{
					if (!t.Listener.Server.Poll(POLL_US, SelectMode.SelectRead))
						continue;
					c = t.Listener.AcceptSocket();
				}
				catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
				{
					break;
				}
				if (t.KeepAlive)
				{
					c.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
					c.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.TcpKeepAliveTime, Seconds(t.KeepAliveIdleTime));
					c.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.TcpKeepAliveInterval, Seconds(t.KeepAliveIntervalTime));
				}
				lock (t.Clients)
				{
					if (t.Stopped)
					{
						c.Close();
						break;
					}
					t.Clients.Add(c);
				}
				Run(t, () => Serve(t, c));
			}
		}

		/// <summary>Keep-alive times are given in milliseconds; the socket takes whole seconds.</summary>
		private static int Seconds(int ms)
		{
			return Math.Max(1, (ms + 999) / 1000);
		}

		/// <summary>Takes the frames of one connected reader until it closes the connection or the task stops.</summary>
		private void Serve(AsyncTask t, Socket c)
		{
			bool proven = t.Key == null;
			byte[] f;
			while ((f = ReadFrame(t, c)) != null)
			{
				if (t.Kind == TASK_SCAN_EVENT)
					LogFrame(f, EVT_SCANNER_PRT);
				// A frame with a wrong CRC (or length) is dropped.
				if (Frame.Split(f, out byte bus, out byte[] body) != 0 || body.Length == 0)
					continue;
				bool advanced = f[0] == 0x02;
				if (!proven)
				{
					if (body[0] != CMD_AUTHENT || !body.AsSpan(1).SequenceEqual(t.Key))
						break;
					proven = true;
					continue;
				}
				if (t.Kind == TASK_NOTIFICATION)
					Notification(t, c, bus, advanced, body);
				else
					ScanEvent(t, c, bus, advanced, body);
			}
			lock (t.Clients)
			{
				t.Clients.Remove(c);
			}
			c.Close();
		}

		/// <summary>
		/// Places a notification's data where the callers read it, acknowledges it if asked, then calls the
		/// delegate: 0x22 records into the BRM table; 0x74 [input] into BRM entry 0; 0x6E [mode][data] as a
		/// diagnostic page; 0x77 four counters (4 bytes each) and the counter's bus address into "03 10 38".
		/// The reader's IP address and port go to "03 10 36 00 04" and "03 10 36 04 02".
		/// </summary>
		private void Notification(AsyncTask t, Socket c, byte bus, bool advanced, byte[] body)
		{
			byte cmd = body[0];
			byte[] data = body.AsSpan(1).ToArray();
			IPEndPoint reader = (IPEndPoint)c.RemoteEndPoint;
			lock (Sync)
			{
				switch (cmd)
				{
					case 0x22:
						List<BufferRecord> records = BufferRecord.ParseAll(data);
						if (records == null)
							return;
						FillBrm(records);
						break;
					case 0x74:
						if (data.Length != 1)
							return;
						FillBrm(new List<BufferRecord> { new BufferRecord { Tr2 = BufferRecord.INPUT, Input = data[0] } });
						break;
					case 0x6E:
						if (data.Length < 2)
							return;
						SetDiagPage(data[0].ToString("X2"), DiagPage(data[0], data.AsSpan(1).ToArray()));
						break;
					case 0x77:
						if (data.Length != 17)
							return;
						Tmp.Put("03 10 38 00 17 00 00", data);
						break;
				}
				Tmp.Put("03 10 36 00 04 00 00", reader.Address.MapToIPv4().GetAddressBytes());
				Tmp.Put("03 10 36 04 02 00 00", (ulong)reader.Port);
			}
			if (t.WithAck)
				Send(c, Frame.Build(bus, new byte[] { cmd, 0x00 }, advanced));
			Call(t, () => t.Notification(0, cmd));
		}

		/// <summary>A diagnostic page: one byte a field, but modes 0x10 (battery) and 0x20 (firmware status) are one value.</summary>
		private static Dictionary<string, string> DiagPage(byte mode, byte[] v)
		{
			Dictionary<string, string> page = new Dictionary<string, string>();
			if (mode == 0x10 || mode == 0x20)
				page["1"] = Hex.ToHex(v);
			else
			{
				for (int i = 0; i < v.Length; i++)
					page[(i + 1).ToString()] = v[i].ToString("X2");
			}
			return page;
		}

		/// <summary>A scan frame (0x22 with records) fills the BRM table; the delegate's output reply goes back as a 0x72 frame.</summary>
		private void ScanEvent(AsyncTask t, Socket c, byte bus, bool advanced, byte[] body)
		{
			List<BufferRecord> records = body[0] == 0x22 ? BufferRecord.ParseAll(body.AsSpan(1).ToArray()) : null;
			if (records == null)
				return;
			lock (Sync)
			{
				FillBrm(records);
			}
			byte[] reply = null;
			Call(t, () => reply = t.ScanEvent());
			if (reply == null || reply.Length == 0)
				return;
			byte[] rsp = new byte[2 + reply.Length];
			rsp[0] = CMD_SET_OUTPUT;
			rsp[1] = 0x01;
			reply.CopyTo(rsp, 2);
			Send(c, Frame.Build(bus, rsp, advanced));
		}

		/// <summary>One frame from the reader (length from its first byte, or from bytes 2-3 of an advanced frame); null at the end.</summary>
		private static byte[] ReadFrame(AsyncTask t, Socket c)
		{
			byte[] head = new byte[3];
			if (!Receive(t, c, head, 0, 1))
				return null;
			int got = 1, length = head[0];
			if (head[0] == 0x02)
			{
				if (!Receive(t, c, head, 1, 2))
					return null;
				got = 3;
				length = (head[1] << 8) | head[2];
			}
			if (length < got + 4)
				return null;
			byte[] f = new byte[length];
			Array.Copy(head, f, got);
			return Receive(t, c, f, got, length - got) ? f : null;
		}

		private static bool Receive(AsyncTask t, Socket c, byte[] buffer, int offset, int count)
		{
			try
			{
				while (count > 0)
				{
					if (t.Stopped)
						return false;
					if (!c.Poll(POLL_US, SelectMode.SelectRead))
						continue;
					int n = c.Receive(buffer, offset, count, SocketFlags.None);
					if (n == 0)
						return false;
					offset += n;
					count -= n;
				}
				return true;
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
			{
				return false;
			}
		}

		private static void Send(Socket c, byte[] frame)
		{
			try
			{
				c.Send(frame);
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
			{
			}
		}

		#endregion
	}
}

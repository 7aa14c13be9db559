// Stand-in for the driver module's transparent transfer (a whole frame handed to the reader and its whole
// answer frame given back) and for the people counters on the reader's external bus: the reader relays
// command 0x9F with data [00][0D][02][inner frame] to the counter at the inner frame's bus address and
// answers with the counter's response frame as its data. Counter commands: 'w' (0x77) read the four
// counters (data 00; answer 4 x uint32, big-endian), 'x' (0x78) set them (00 + 4 x uint32), 'r' (0x72)
// set outputs 1..3 (01, n, n x [output, mode, time hi, time lo]).
using System;
using System.Collections.Generic;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		/// <summary>
		/// Sends a whole frame (hex; with calcCheckSum the caller left the CRC off) and gives the reader's
		/// whole answer frame (hex) in the same frame type. Returns the reader's status or a negative error.
		/// </summary>
		public int SendTransparent(string sendProtocol, bool calcCheckSum, out string recProtocol)
		{
			recProtocol = "";
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret != 0)
					return Result(ret);
				byte[] f = Hex.ToBytes(sendProtocol ?? "");
				if (f == null)
					return Result(DriverError.ODD_STRING_LENGTH);
				if (calcCheckSum)
				{
					Array.Resize(ref f, f.Length + 2);
					ushort crc = Frame.Crc(f.AsSpan(0, f.Length - 2));
					f[f.Length - 2] = (byte)crc;
					f[f.Length - 1] = (byte)(crc >> 8);
				}
				ret = Frame.Split(f, out byte bus, out byte[] body);
				if (ret != 0)
					return Result(ret);
				byte own = Device.Settings.BusAddress;
				int status = ExecuteRaw(body[0], body.AsSpan(1).ToArray(), out byte[] rsp, bus);
				if (status < 0)
					return Result(status);
				byte[] answer = new byte[2 + rsp.Length];
				answer[0] = body[0];
				answer[1] = (byte)status;
				rsp.CopyTo(answer, 2);
				bool advanced = f[0] == 0x02 && f.Length >= 7 && ((f[1] << 8) | f[2]) == f.Length;
				recProtocol = Hex.ToHex(Frame.Build(own, answer, advanced || answer.Length + 4 > 255));
				return Result(status);
			}
		}

		/// <summary>Transparent frame to a people counter on the external bus; the answer is the counter's frame.</summary>
		[RawCommand(0x9F)]
		private int Raw_0x9F(byte[] req, out byte[] rsp)
		{
			rsp = null;
			if (req.Length < 3 || req[0] != 0x00 || req[1] != 0x0D || req[2] != 0x02)
				return 0x11;
			if (Frame.Split(req.AsSpan(3).ToArray(), out byte bus, out byte[] body) != 0)
				return 0x02;
			if (!Device.PeopleCounters.TryGetValue(bus, out SimPeopleCounter counter))
				return 0x01;
			int status = counter.Execute(body[0], body.AsSpan(1), out byte[] data);
			byte[] answer = new byte[2 + data.Length];
			answer[0] = body[0];
			answer[1] = (byte)status;
			data.CopyTo(answer, 2);
			rsp = Frame.Build(bus, answer, false);
			return 0;
		}
	}

	/// <summary>A people counter on the reader's external bus: four counters and three outputs.</summary>
	internal sealed class SimPeopleCounter
	{
		public readonly uint[] Counters = new uint[4];
		public readonly byte[] OutMode = new byte[3];
		public readonly ushort[] OutTime = new ushort[3];

		/// <summary>Runs one counter command; gives the counter's status and response data.</summary>
		public int Execute(byte cmd, ReadOnlySpan<byte> req, out byte[] data)
		{
			data = new byte[0];
			switch (cmd)
			{
				case 0x77:
					if (req.Length != 1)
						return 0x81;
					data = new byte[16];
					for (int i = 0; i < 16; i++)
						data[i] = (byte)(Counters[i / 4] >> (24 - 8 * (i % 4)));
					return 0;
				case 0x78:
					if (req.Length != 17)
						return 0x81;
					for (int i = 0; i < 4; i++)
						Counters[i] = (uint)((req[1 + 4 * i] << 24) | (req[2 + 4 * i] << 16) | (req[3 + 4 * i] << 8) | req[4 + 4 * i]);
					return 0;
				case 0x72:
					if (req.Length < 2 || req.Length != 2 + 4 * req[1])
						return 0x81;
					for (int i = 2; i < req.Length; i += 4)
					{
						if (req[i] < 1 || req[i] > 3)
							return 0x11;
					}
					for (int i = 2; i < req.Length; i += 4)
					{
						OutMode[req[i] - 1] = req[i + 1];
						OutTime[req[i] - 1] = (ushort)((req[i + 2] << 8) | req[i + 3]);
					}
					return 0;
			}
			return 0x80;
		}
	}

	internal sealed partial class SimReader
	{
		private Dictionary<byte, SimPeopleCounter> peopleCounters;

		/// <summary>People counters on the external bus by bus address, as the settings give them at first use.</summary>
		public Dictionary<byte, SimPeopleCounter> PeopleCounters
		{
			get
			{
				if (peopleCounters == null)
				{
					peopleCounters = new Dictionary<byte, SimPeopleCounter>();
					foreach (PeopleCounterSettings s in Settings.PeopleCounters)
					{
						SimPeopleCounter c = new SimPeopleCounter();
						for (int i = 0; i < 4 && i < s.Counters.Count; i++)
							c.Counters[i] = s.Counters[i];
						peopleCounters[s.BusAddress] = c;
					}
				}
				return peopleCounters;
			}
		}
	}

	internal sealed partial class ReaderSettings
	{
		/// <summary>People counters on the reader's external bus (info mode 0x61 announces how many).</summary>
		public List<PeopleCounterSettings> PeopleCounters { get; set; } = new List<PeopleCounterSettings>();
	}

	internal sealed class PeopleCounterSettings
	{
		public byte BusAddress { get; set; }
		/// <summary>Initial values of the four counters.</summary>
		public List<uint> Counters { get; set; } = new List<uint>();
	}
}

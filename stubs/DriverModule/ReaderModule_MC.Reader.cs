// Stand-in for the driver module's reader-level commands: reboot (0x63, 0x64), RF reset (0x69), RF
// output (0x6A), set outputs (0x72, FEISC_0x72_SetOutput), read inputs (0x74), the real-time clock
// (0x85/0x86 time of day, 0x87/0x88 date and time) and the reader login (0xA0). They work on the
// simulated reader's state (SimReader.Reader.cs).
using System;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		private const int STATUS_LENGTH = 0x81;
		private const int STATUS_PARAMETER_RANGE = 0x11;
		private const int STATUS_LOGIN_ERROR = 0x13;

		private const string ID_RESET_MODE = "03 10 03 10 01 00 00";
		private const string ID_RF_OUTPUT = "03 10 01 01 01 00 00";
		private const string ID_INPUTS = "03 10 01 00 01 00 00";
		private const string ID_PASSWORD = "03 10 02 10 04 00 00";

		/// <summary>0x63 CPU reset: the reader restarts in the state its settings give.</summary>
		[Command(0x63)]
		private int Cmd_0x63()
		{
			Device.Reset();
			return 0;
		}

		/// <summary>0x64 system reset with a mode byte: 0, or 1 for the readers with two controllers; both restart the reader.</summary>
		[Command(0x64)]
		private int Cmd_0x64()
		{
			if (Tmp.B(ID_RESET_MODE) > 1)
				return STATUS_PARAMETER_RANGE;
			Device.Reset();
			return 0;
		}

		/// <summary>0x69 RF reset: the field goes off and on again at the antennas it had (stays off if off).</summary>
		[Command(0x69)]
		private int Cmd_0x69()
		{
			foreach (SimTag t in Device.Field)
				t.PowerCycle();
			return 0;
		}

		/// <summary>0x6A RF output: 0 = field off, else on at the given antennas (bit 7: host mode kept).</summary>
		[Command(0x6A)]
		private int Cmd_0x6A()
		{
			Device.Rf = Tmp.B(ID_RF_OUTPUT);
			return 0;
		}

		/// <summary>Raw 0x6A: request = RF output byte.</summary>
		[RawCommand(0x6A)]
		private int Raw_0x6A(byte[] req, out byte[] rsp)
		{
			rsp = new byte[0];
			if (req.Length != 1)
				return STATUS_LENGTH;
			Device.Rf = req[0];
			return 0;
		}

		/// <summary>0x74 read inputs: bit 0 = input 1.</summary>
		[Command(0x74)]
		private int Cmd_0x74()
		{
			Tmp.Put(ID_INPUTS, Device.Settings.Inputs);
			return 0;
		}

		/// <summary>Raw 0x74: no request data; response = input byte.</summary>
		[RawCommand(0x74)]
		private int Raw_0x74(byte[] req, out byte[] rsp)
		{
			rsp = new byte[0];
			if (req.Length != 0)
				return STATUS_LENGTH;
			rsp = new byte[] { Device.Settings.Inputs };
			return 0;
		}

		/// <summary>0x85 set the time of day (hour, minute, seconds * 1000 + ms); the date runs on.</summary>
		[Command(0x85)]
		private int Cmd_0x85()
		{
			uint hour = Tmp.U("03 10 03 00 01 00 00"), minute = Tmp.U("03 10 03 01 01 00 00"), ms = Tmp.U("03 10 03 02 02 00 00");
			if (hour > 23 || minute > 59 || ms > 59999)
				return STATUS_PARAMETER_RANGE;
			Device.Clock = Device.Clock.Date + new TimeSpan(0, (int)hour, (int)minute, 0, (int)ms);
			return 0;
		}

		/// <summary>0x86 get the time of day.</summary>
		[Command(0x86)]
		private int Cmd_0x86()
		{
			DateTime now = Device.Clock;
			Tmp.Put("03 10 03 00 01 00 00", (ulong)now.Hour);
			Tmp.Put("03 10 03 01 01 00 00", (ulong)now.Minute);
			Tmp.Put("03 10 03 02 02 00 00", (ulong)(now.Second * 1000 + now.Millisecond));
			return 0;
		}

		/// <summary>0x87 set date and time: century, year, month, day, time zone, hour, minute, seconds * 1000 + ms.</summary>
		[Command(0x87)]
		private int Cmd_0x87()
		{
			int year = Tmp.B("03 10 22 00 01 00 00") * 100 + Tmp.B("03 10 22 01 01 00 00");
			int month = Tmp.B("03 10 22 02 01 00 00"), day = Tmp.B("03 10 22 03 01 00 00");
			int hour = Tmp.B("03 10 22 05 01 00 00"), minute = Tmp.B("03 10 22 06 01 00 00");
			int ms = (int)Tmp.U("03 10 22 07 02 00 00");
			if (year < 1 || month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month) || hour > 23 || minute > 59 || ms > 59999)
				return STATUS_PARAMETER_RANGE;
			Device.Clock = new DateTime(year, month, day, hour, minute, 0) + TimeSpan.FromMilliseconds(ms);
			return 0;
		}

		/// <summary>0x88 get date and time (time zone byte 0).</summary>
		[Command(0x88)]
		private int Cmd_0x88()
		{
			DateTime now = Device.Clock;
			Tmp.Put("03 10 22 00 01 00 00", (ulong)(now.Year / 100));
			Tmp.Put("03 10 22 01 01 00 00", (ulong)(now.Year % 100));
			Tmp.Put("03 10 22 02 01 00 00", (ulong)now.Month);
			Tmp.Put("03 10 22 03 01 00 00", (ulong)now.Day);
			Tmp.Put("03 10 22 04 01 00 00", 0);
			Tmp.Put("03 10 22 05 01 00 00", (ulong)now.Hour);
			Tmp.Put("03 10 22 06 01 00 00", (ulong)now.Minute);
			Tmp.Put("03 10 22 07 02 00 00", (ulong)(now.Second * 1000 + now.Millisecond));
			return 0;
		}

		/// <summary>0xA0 login with the reader's 4-byte password; a wrong one gets status 0x13.</summary>
		[Command(0xA0)]
		private int Cmd_0xA0()
		{
			byte[] password = Hex.ToBytes(Device.Settings.Password);
			if (password == null || !Tmp.Bytes(ID_PASSWORD).AsSpan().SequenceEqual(password))
				return STATUS_LOGIN_ERROR;
			Device.LoggedIn = true;
			return 0;
		}

		/// <summary>FEISC_0x72_SetOutput: mode 1 (write) with numOut settings of 4 bytes each, recorded on the reader.</summary>
		internal int SetOutput(byte bus, byte mode, byte numOut, ReadOnlySpan<byte> data)
		{
			if (numOut == 0 || numOut > 8)
				return DriverError.PARAMETER;
			byte[] req = new byte[2 + 4 * numOut];
			req[0] = mode;
			req[1] = numOut;
			data.Slice(0, 4 * numOut).CopyTo(req.AsSpan(2));
			int status = STATUS_PARAMETER_RANGE;
			if (mode == 1)
			{
				lock (Device.Sync)
				{
					for (int i = 0; i < numOut; i++)
						Device.Outputs[data[4 * i]] = data.Slice(4 * i + 1, 3).ToArray();
				}
				status = 0;
			}
			Protocol(0x72, req, status, new byte[0]);
			return status;
		}
	}
}

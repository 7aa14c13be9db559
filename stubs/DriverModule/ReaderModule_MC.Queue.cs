// Stand-in for the driver module's command queue: BuildProtocol builds the frame of a command from the
// request in the parameter store, SendQueueCommand runs the queued frames one after the other on the
// simulated reader and hands each answer to the queue delegate (on another thread).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		/// <summary>
		/// Builds the frame of a command whose request is in the parameter store. The stand-in's frame data
		/// for such a command is the store's image up to its last byte that is not zero; running the frame
		/// loads the image back into the store and runs the command on it.
		/// </summary>
		public int BuildProtocol(byte cmdByte, out byte[] protocolBuffer)
		{
			protocolBuffer = null;
			lock (Sync)
			{
				if (!commands.ContainsKey(cmdByte))
					return Err(DriverError.UNKNOWN_COMMAND);
				int n = TmpStore.SIZE;
				while (n > 0 && Tmp.Mem[n - 1] == 0)
					n--;
				byte[] body = new byte[1 + n];
				body[0] = cmdByte;
				Array.Copy(Tmp.Mem, 0, body, 1, n);
				protocolBuffer = Frame.Build(busAddress, body, protocolFrame == 2 || body.Length + 4 > 255);
				return Err(0);
			}
		}

		/// <summary>
		/// Runs commandCount frames (standard or advanced, back to back) in order. The delegate gets, per frame,
		/// (0, [step (1..n), answer frame [len, bus, cmd, status, data, crc]]); with mode != 0 the queue stops
		/// after an answer whose status is not 0. A driver error ends the queue with (error, []).
		/// </summary>
		public int SendQueueCommand(int mode, int commandCount, ref byte[] commandBuffer, int bufferLength, uint timeout, NortavioQueueResponseDelegate responseDelegate)
		{
			List<byte[]> bodies = new List<byte[]>();
			List<byte> buses = new List<byte>();
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret != 0)
					return Result(ret);
				if (commandBuffer == null || responseDelegate == null)
					return Result(DriverError.NULL_POINTER);
				int end = Math.Min(bufferLength, commandBuffer.Length);
				for (int pos = 0; pos < end;)
				{
					int len = commandBuffer[pos] == 0x02 && pos + 2 < end ? (commandBuffer[pos + 1] << 8) | commandBuffer[pos + 2] : commandBuffer[pos];
					if (len < 5 || pos + len > end)
						return Result(DriverError.ISC_PROTOCOL_LENGTH);
					ret = Frame.Split(commandBuffer.AsSpan(pos, len).ToArray(), out byte frameBus, out byte[] body);
					if (ret != 0)
						return Result(ret);
					if (body.Length == 0)
						return Result(DriverError.ISC_PROTOCOL_LENGTH);
					bodies.Add(body);
					buses.Add(frameBus);
					pos += len;
				}
				if (bodies.Count != commandCount)
					return Result(DriverError.PARAMETER);
			}
			Task.Run(() => RunQueue(mode, bodies, buses, responseDelegate));
			return Result(0);
		}

		private void RunQueue(int mode, List<byte[]> bodies, List<byte> buses, NortavioQueueResponseDelegate responseDelegate)
		{
			for (int i = 0; i < bodies.Count; i++)
			{
				byte cmd = bodies[i][0];
				byte[] data = bodies[i].AsSpan(1).ToArray();
				int status;
				byte[] rsp = new byte[0];
				byte bus;
				lock (Sync)
				{
					status = CheckAccess();
					bus = Device != null ? Device.Settings.BusAddress : busAddress;
					if (status == 0 && commands.ContainsKey(cmd))
					{
						byte[] saved = (byte[])Tmp.Mem.Clone();
						Array.Clear(Tmp.Mem);
						Array.Copy(data, Tmp.Mem, Math.Min(data.Length, TmpStore.SIZE));
						status = Execute(cmd, out rsp, buses[i]);
						saved.CopyTo(Tmp.Mem, 0);
					}
					else if (status == 0)
						status = ExecuteRaw(cmd, data, out rsp, buses[i]);
					Result(status);
				}
				if (status < 0)
				{
					responseDelegate(status, new byte[0]);
					return;
				}
				byte[] body = new byte[2 + rsp.Length];
				body[0] = cmd;
				body[1] = (byte)status;
				rsp.CopyTo(body, 2);
				byte[] frame = Frame.Build(bus, body, body.Length + 4 > 255);
				byte[] answer = new byte[1 + frame.Length];
				answer[0] = (byte)(i + 1);
				frame.CopyTo(answer, 1);
				responseDelegate(0, answer);
				if (mode != 0 && status != 0)
					return;
			}
		}
	}
}

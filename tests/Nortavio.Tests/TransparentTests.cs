/*
 * Tests transparent frames and the people counters behind the reader, with a reader connected over
 * TCP in the constructor and disconnected in Dispose. BuildSendProtocol turns a FeIscProtocol into
 * frame bytes, which SendTransparent sends as a hex string, and SplitRecProtocol takes an answer
 * apart into its fields and recData. One test nests a whole frame in the data of another and
 * splits the answer twice. Counter tests write values and restore the earlier ones afterwards.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using LORNEBEX;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>Transparent frames (SendTransparent, BuildSendProtocol, SplitRecProtocol) and the people counters behind the reader.</summary>
	public class TransparentTests : IDisposable
	{
		private readonly NortavioIscReader reader = new NortavioIscReader();

		public TransparentTests()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
		}

		public void Dispose()
		{
			if (reader.Connected)
				reader.DisConnect();
			reader.Dispose();
		}

		[Fact]
		public void AdvancedFrameIsAnsweredWithAWholeFrame()
		{
			FeIscProtocol inner = new FeIscProtocol { busAddress = 1, cmdByte = (byte)'w', sendData = new byte[] { 0 } };
			reader.BuildSendProtocol(inner);
			// Three leading bytes go before the inner frame; the first stays zero.
			byte[] data = new byte[inner.sendProtocol.Length + 3];
			data[1] = 0x0D;
			data[2] = 0x02;
			inner.sendProtocol.CopyTo(data, 3);
			// The outer frame carries the whole inner frame as its data and goes to the reader's
			// own bus address.
			FeIscProtocol outer = new FeIscProtocol { protocolFrame = 2, busAddress = reader.GetBusAddress(), cmdByte = 0x9F, sendData = data };
			byte[] frame = reader.BuildSendProtocol(outer);

			// the CRC is left for the module to append
			Assert.Equal(0, reader.SendTransparent(FeHexConvert.ByteArrayToHexString(frame, 0, frame.Length - 2), true, out string rsp));
			// The hex answer is turned back into bytes so that SplitRecProtocol can work on it.
			outer.recProtocol = FeHexConvert.HexStringToByteArray(rsp);
			Assert.Equal(0x02, outer.recProtocol[0]);
			Assert.Equal(0, reader.SplitRecProtocol(outer));
			Assert.Equal(0x9F, outer.cmdByte);
			// The outer answer's recData holds the inner answer frame, which is split again with
			// the inner protocol object.
			inner.recProtocol = outer.recData;
			Assert.Equal(0, reader.SplitRecProtocol(inner));
			Assert.Equal(1, inner.busAddress);
			long[] counters = reader.GetPeopleCounterMap()[1].GetCounterValues();
			// Bytes 4 to 7 of the inner answer, read big-endian, must equal counter 1's second
			// value; a value of 3 would read as 00 00 00 03.
			Assert.Equal(counters[1], BinaryPrimitives.ReadUInt32BigEndian(inner.recData.AsSpan(4)));
		}

		[Fact]
		public void FrameWithBadCrcIsRefused()
		{
			FeIscProtocol prt = new FeIscProtocol { busAddress = reader.GetBusAddress(), cmdByte = 0x9F, sendData = new byte[] { 0, 0x0D, 0x02 } };
			byte[] frame = reader.BuildSendProtocol(prt);
			// XOR with 0xFF flips every bit of the last byte, so the CRC can no longer match.
			frame[frame.Length - 1] ^= 0xFF;
			FeReaderDriverException ex = Assert.Throws<FeReaderDriverException>(() => reader.SendTransparent(FeHexConvert.ByteArrayToHexString(frame), false, out string _));
			Assert.Equal(-4031, ex.Errorcode);

			prt.recProtocol = frame;
			// Splitting the same bad frame locally gives the same -4031 as sending it.
			Assert.Equal(-4031, reader.SplitRecProtocol(prt));
			// The hex round trip drops the last byte, and the shorter frame gives -4030 instead.
			prt.recProtocol = FeHexConvert.HexStringToByteArray(FeHexConvert.ByteArrayToHexString(frame, 0, frame.Length - 1));
			Assert.Equal(-4030, reader.SplitRecProtocol(prt));
		}

		[Fact]
		public void PeopleCountersAreReadSetAndReset()
		{
			Dictionary<byte, NortavioIscPeopleCounter> map = reader.GetPeopleCounterMap();
			// The map holds one entry per people counter that the reader info reports.
			Assert.Equal(reader.GetReaderInfo().NoOfPeopleCounter, map.Count);
			NortavioIscPeopleCounter counter = map[2];
			long[] before = counter.GetCounterValues();
			try
			{
				// 2147483648 is one above int.MaxValue and 4294967295 is the largest unsigned
				// 32-bit value, so values past the int range must round-trip through long.
				Assert.Equal(0, counter.SetCounterValues(3000000000, 2147483648, 4294967295, 2500000000));
				Assert.Equal(new long[] { 3000000000, 2147483648, 4294967295, 2500000000 }, counter.GetCounterValues());
				Assert.Equal(0, counter.SetCounterValues(0, 0, 0, 0));
				Assert.Equal(new long[4], counter.GetCounterValues());
				Assert.Equal(0, counter.SetOutputsFlashing(2, 300, 0, 0, 0, 0));
				Assert.Equal(0, counter.SetOutputsOff(true, false, false));
			}
			finally
			{
				// The finally block writes back the values read before the test, even when an
				// assertion failed.
				counter.SetCounterValues(before[0], before[1], before[2], before[3]);
			}
		}

		[Fact]
		public void PeopleCounterOutsideBusAddresses1To3IsRefused()
		{
			// The constructor refuses bus address 4, while address 3 still constructs.
			Assert.Throws<NortavioException>(() => new NortavioIscPeopleCounter(reader, 4));
			// no counter answers on bus address 3
			Assert.Null(new NortavioIscPeopleCounter(reader, 3).GetCounterValues());
		}
	}
}

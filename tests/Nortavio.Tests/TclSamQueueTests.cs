/*
 * Sends ISO 14443-4 APDUs, SAM commands and a command queue through one NortavioIscReader, with
 * the answers arriving on the Listener's callbacks. Asynchronous calls return a send status at
 * once. The test then blocks on the AutoResetEvent for that kind of answer and reads the fields
 * the callback stored. Each event releases one WaitOne per Set, so a test waits once for every
 * answer it expects, and a missing answer shows up as a five-second timeout.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using LORNEBEX;
using LORNEBEX.TagHandler;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>ISO 14443-4 APDUs, SAM commands and the command queue at reader level.</summary>
	public class TclSamQueueTests : IDisposable
	{
		/// <summary>
		/// CARD_4 takes APDUs once selected. CARD_3 is read by addressed commands in the queue.
		/// </summary>
		private const string CARD_4 = "1443400000000015", CARD_3 = "1443300000000006";
		/// <summary>
		/// EMPTY_SLOT holds no SAM, so commands sent there answer 0x01.
		/// </summary>
		private const int SAM_SLOT = 1, EMPTY_SLOT = 2;

		private readonly NortavioIscReader reader = new NortavioIscReader();
		private readonly Listener listener = new Listener();

		/// <summary>Collects the reader's answers; each kind of answer sets its event.</summary>
		private sealed class Listener : NortavioTaskListener
		{
			public readonly AutoResetEvent Apdu = new AutoResetEvent(false), Sam = new AutoResetEvent(false), Queue = new AutoResetEvent(false);
			/// <summary>
			/// The callback writes these fields before it calls Set, so tests read them only after
			/// WaitOne returns.
			/// </summary>
			public int ApduError, SamError;
			public byte[] SamData;
			public NortavioCprCommandQueue CommandQueue;
			public readonly List<byte[]> QueueAnswers = new List<byte[]>();

			public void OnNewApduResponse(int iError) { ApduError = iError; Apdu.Set(); }
			/// <summary>When set, the reader on which the next asynchronous SAM command is sent from the first answer.</summary>
			public NortavioIscReader SendNext;
			/// <summary>
			/// Stays int.MinValue until a follow-up command has actually been sent.
			/// </summary>
			public int NextResult = int.MinValue;

			public void OnNewSAMResponse(int iError, byte[] responseData)
			{
				SamError = iError;
				SamData = responseData;
				// SendNext is taken and cleared before sending, so only the first answer starts
				// another command and the second answer ends the chain.
				NortavioIscReader next = SendNext;
				SendNext = null;
				if (next != null)
				{
					// Sending from inside the callback checks that the reader accepts a new
					// command while it is delivering an answer.
					NextResult = next.SendSAMCommand(this, SAM_SLOT, Hex("0084000008"), 1000);
				}
				// Set comes after the follow-up send, so NextResult is already stored when the
				// test wakes.
				Sam.Set();
			}

			public void OnNewQueueResponse(int iError)
			{
				// Answers can arrive on a thread other than the test's, hence the lock.
				lock (QueueAnswers)
				{
					// Stores the error, step, command and status, read from the queue at the
					// moment of this answer because later answers replace them.
					QueueAnswers.Add(new byte[] { (byte)iError, CommandQueue.GetLastCommandStep(), CommandQueue.GetLastResponseCommand(), CommandQueue.GetLastResponseStatus() });
				}
				Queue.Set();
			}

			public void OnNewTag(int iError) { }
			public void OnNewNotification(int iError, string ip, uint portNr) { }
			public void OnNewInputEvent(int iError, byte input, string ip, uint portNr) { }
			public void OnNewReaderDiagnostic(int iError, string ip, uint portNr) { }
			public void onNewPeopleCounterEvent(int iError, uint counter1, uint counter2, uint counter3, uint counter4, string ip, uint portNr, uint busAddress) { }
			public byte[] OnNewScanEvent() { return null; }
		}

		public TclSamQueueTests()
		{
			reader.ConnectTCP(SimSettings.Host, SimSettings.Port);
		}

		public void Dispose()
		{
			reader.DisConnect();
			reader.Dispose();
		}

		private static byte[] Hex(string hex)
		{
			return FeHexConvert.HexStringToByteArray(hex);
		}

		private NortavioIscTagHandler Select(string uid)
		{
			// TagSelect returning null fails the assertion here instead of failing later on a null
			// handler.
			NortavioIscTagHandler tag = reader.TagSelect(reader.TagInventory(true, 0x00, 0)[uid], 0);
			Assert.NotNull(tag);
			return tag;
		}

		private NortavioCprApdu Send(string apduHex)
		{
			// The send status must be 0. The helper then waits up to five seconds for the
			// listener's answer.
			NortavioCprApdu apdu = new NortavioCprApdu(listener);
			apdu.SetApdu(Hex(apduHex));
			Assert.Equal(0, reader.SendTclApdu(apdu));
			Assert.True(listener.Apdu.WaitOne(5000));
			return apdu;
		}

		[Fact]
		public void ApduGoesToTheSelectedCardAndItsAnswerToTheListener()
		{
			Select(CARD_4);

			// Writing two bytes at offset 4 and reading six from offset 0 gives the first four
			// stored bytes, then A55A, then status word 9000.
			NortavioCprApdu apdu = Send("00D6000402A55A");
			Assert.Equal(0, apdu.GetLastError());
			Assert.Equal(Hex("9000"), apdu.GetLastResponseData());
			apdu = Send("00B0000006");
			Assert.Equal(Hex("49534F20A55A9000"), apdu.GetLastResponseData());
			Assert.Equal(0, reader.SendTclPing(apdu));
			// Overwrites the two test bytes so later reads no longer see A55A.
			Send("00D60004023134");
		}

		[Fact]
		public void DeselectedCardGivesTheIsoErrorOfNoAnswer()
		{
			NortavioIscTagHandler card = Select(CARD_4);
			NortavioCprApdu apdu = new NortavioCprApdu(listener);

			// After deselect, the ping gets no answer: 0x96 with ISO error 0x01. An APDU then
			// fails with 150, which is 0x96 in decimal, and carries no response data.
			Assert.Equal(0, reader.SendTclDeselect(apdu));
			Assert.Equal(0x96, reader.SendTclPing(apdu));
			Assert.Equal(0x01u, apdu.GetIsoErrorCode());
			apdu = Send("00B0000004");
			Assert.Equal(150, apdu.GetLastError());
			Assert.Equal(0x01u, apdu.GetIsoErrorCode());
			Assert.Null(apdu.GetLastResponseData());
			// Selects the card again so it is usable afterwards.
			Assert.NotNull(reader.TagSelect(card, 0));
		}

		[Fact]
		public void ApduOnItsWayIsCancelled()
		{
			Select(CARD_4);
			NortavioCprApdu apdu = new NortavioCprApdu(listener);
			apdu.SetApdu(Hex("00B0000004"));

			Assert.Equal(0, reader.SendTclApdu(apdu));
			// Cancelling right after sending still produces exactly one answer, with error -4280;
			// no second answer arrives within 300 ms.
			Assert.Equal(0, reader.CancelTclApdu());
			Assert.True(listener.Apdu.WaitOne(5000));
			Assert.Equal(-4280, apdu.GetLastError());
			Assert.False(listener.Apdu.WaitOne(300));
		}

		[Fact]
		public void SamAnswersTheSynchronousAndTheAsynchronousCommand()
		{
			byte[] rec = new byte[64];
			// recLen carries the buffer size in and the answer length out, seven bytes here.
			int recLen = rec.Length;
			Assert.Equal(0, reader.SendSAMCommand(SAM_SLOT, 1000, Hex("8060000000"), ref rec, ref recLen));
			Assert.Equal(Hex("04010103009000"), rec.AsSpan(0, recLen).ToArray());

			// Arms the listener to send a second SAM command from inside the first answer.
			listener.SendNext = reader;
			// 0084000008 is ISO 7816 GET CHALLENGE for eight bytes, so the follow-up answer is
			// eight bytes plus 9000, ten bytes in all.
			Assert.Equal(0, reader.SendSAMCommand(listener, SAM_SLOT, Hex("0084000008"), 1000));
			Assert.True(listener.Sam.WaitOne(5000));
			// The first wake is the first answer, after which the follow-up must have been sent
			// with status 0. The second wake is the follow-up's own answer.
			Assert.Equal(0, listener.NextResult);
			Assert.True(listener.Sam.WaitOne(5000));
			Assert.Equal(0, listener.SamError);
			Assert.Equal(10, listener.SamData.Length);
			Assert.Equal(Hex("9000"), listener.SamData.AsSpan(8).ToArray());
		}

		[Fact]
		public void EmptySamSlotAnswersNeitherTheSynchronousNorTheAsynchronousCommand()
		{
			byte[] rec = new byte[16];
			int recLen = rec.Length;
			// The synchronous call returns 0x01 with length 0. The asynchronous call is accepted
			// with 0 and reports 0x01 in its callback.
			Assert.Equal(0x01, reader.SendSAMCommand(EMPTY_SLOT, 1000, Hex("8060000000"), ref rec, ref recLen));
			Assert.Equal(0, recLen);
			Assert.Equal(0, reader.SendSAMCommand(listener, EMPTY_SLOT, Hex("8060000000"), 1000));
			Assert.True(listener.Sam.WaitOne(5000));
			Assert.Equal(0x01, listener.SamError);
		}

		/// <summary>Queues a read of blocks of the ISO 14443-3 card (addressed) from the current request.</summary>
		private void QueueRead(NortavioCprCommandQueue queue, uint firstBlock)
		{
			// These request fields must all be set before AddCommandToQueue queues command 0xB0
			// from them. The fourth field takes the first block.
			reader.SetData("03 10 08 00 01 00 00", (byte)0x23);
			reader.SetData("03 10 08 01 01 00 00", (byte)0x01);
			reader.SetData("03 10 110 00 96 00 00", CARD_3);
			reader.SetData("03 10 09 03 01 00 00", firstBlock);
			reader.SetData("03 10 09 04 01 00 00", 1u);
			Assert.Equal(0, reader.AddCommandToQueue(queue, 0xB0));
		}

		[Fact]
		public void QueueRunsEachCommandAndHandsItsAnswerToTheListener()
		{
			// Runs an inventory first so CARD_3 has been seen before the queue addresses it.
			reader.TagInventory(true, 0x00, 0);
			NortavioCprCommandQueue queue = new NortavioCprCommandQueue(listener);
			listener.CommandQueue = queue;
			QueueRead(queue, 0);
			QueueRead(queue, 20);
			Assert.Equal(2, queue.GetSize());

			Assert.Equal(0, reader.SendCommandQueue(queue));
			// There is one answer per command, with steps 1 and 2. The read from block 0 gets
			// status 0, and the read from block 20 gets 0x95, which also stays as the queue's last
			// status.
			Assert.True(listener.Queue.WaitOne(5000) && listener.Queue.WaitOne(5000));
			Assert.Equal(new byte[] { 0, 1, 0xB0, 0x00 }, listener.QueueAnswers[0]);
			Assert.Equal(new byte[] { 0, 2, 0xB0, 0x95 }, listener.QueueAnswers[1]);
			Assert.Equal(0x95, queue.GetLastResponseStatus());
			// The queued read's data is held in the reader's table, where block 0 of CARD_3 is
			// found by UID.
			int idx = reader.FindTableIndex(0, 2, 0x08000002L, CARD_3);
			Assert.Equal(0, reader.GetTableData(idx, 2, 0x04000001L, 0, 1, out byte[] block0));
			Assert.Equal(Hex("49534F33"), block0);
		}

		[Fact]
		public void QueuedCommandAnswerCarriesItsResponseData()
		{
			NortavioCprCommandQueue queue = new NortavioCprCommandQueue(listener);
			listener.CommandQueue = queue;
			// Command 0x74 is queued without setting any request fields. The first byte of its
			// answer equals SimSettings.Inputs.
			Assert.Equal(0, reader.AddCommandToQueue(queue, 0x74));
			Assert.Equal(0, reader.SendCommandQueue(queue));
			Assert.True(listener.Queue.WaitOne(5000));
			Assert.Equal(SimSettings.Inputs, queue.GetLastResponseData()[0]);
		}
	}
}

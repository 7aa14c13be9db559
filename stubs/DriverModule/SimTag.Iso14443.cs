// Stand-in for the state of an ISO 14443 card in the simulated field (its chip from the settings,
// authentication states, buffers) and for the card side of its APDUs: an ISO 14443-4 card answers
// READ BINARY / UPDATE BINARY on its memory, a MAX660x0 card its block and SHA-1 MAC commands, a
// DESFire card its native commands (SimDesfire).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;

namespace LORNEBEX
{
	internal sealed partial class SimTag
	{
		private static readonly HashSet<string> tclChips = new HashSet<string>
		{
			"desfire", "iso14443-4", "plus-sl1", "plus-sl2", "plus-sl3", "max66000", "max66020", "max66040",
		};

		/// <summary>Crypto1 sector authenticated last (MIFARE Classic, Plus SL1), -1 none.</summary>
		public int AuthSector = -1;
		/// <summary>True after a successful key authentication (Ultralight, my-d, MIFARE Plus AES).</summary>
		public bool Authenticated;
		/// <summary>Value buffer of the MIFARE Plus value commands (null: empty).</summary>
		public byte[] ValueBuffer;
		/// <summary>Block of a my-d move compatibility write waiting for its data frame, -1 none.</summary>
		public int CompatWrite = -1;
		/// <summary>MAX66040 read/write buffer: block number and 8 data bytes (null: empty).</summary>
		public byte[] MaximBuffer;
		private SimDesfire desfire;

		public string Chip
		{
			get { return Settings.Chip; }
		}

		/// <summary>True for a card that speaks ISO 14443-4 (T=CL).</summary>
		public bool Tcl
		{
			get { return tclChips.Contains(Chip); }
		}

		public SimDesfire Desfire
		{
			get { return desfire ??= new SimDesfire(this); }
		}

		/// <summary>The card's answer to an APDU sent over ISO 14443-4 (or the Innovatron APDU command).</summary>
		public byte[] Apdu(byte[] apdu)
		{
			if (Chip == "desfire")
				return Desfire.Command(apdu);
			if (Chip.StartsWith("max660"))
				return Maxim(apdu);
			return Iso7816(apdu);
		}

		/// <summary>READ BINARY (offset P1 P2, Le bytes, 0 = to the end) and UPDATE BINARY on the card's memory.</summary>
		private byte[] Iso7816(byte[] a)
		{
			if (a.Length < 4)
				return new byte[] { 0x67, 0x00 };
			int offset = (a[2] << 8) | a[3];
			switch (a[1])
			{
				case 0xB0:
					{
						int le = a.Length > 4 ? a[4] : 0;
						if (offset >= Memory.Length)
							return new byte[] { 0x6B, 0x00 };
						int n = le == 0 ? Math.Min(256, Memory.Length - offset) : Math.Min(le, Memory.Length - offset);
						byte[] r = new byte[n + 2];
						Array.Copy(Memory, offset, r, 0, n);
						r[n] = 0x90;
						return r;
					}
				case 0xD6:
					{
						if (a.Length < 5 || a.Length < 5 + a[4])
							return new byte[] { 0x67, 0x00 };
						if (offset + a[4] > Memory.Length)
							return new byte[] { 0x6B, 0x00 };
						for (int i = offset / BlockSize; i <= (offset + a[4] - 1) / BlockSize && a[4] > 0; i++)
						{
							if (Locked[i])
								return new byte[] { 0x69, 0x82 };
						}
						Array.Copy(a, 5, Memory, offset, a[4]);
						return new byte[] { 0x90, 0x00 };
					}
				default:
					return new byte[] { 0x6D, 0x00 };
			}
		}

		#region MAX660x0 (8-byte blocks, 4 blocks a page)

		private const byte MAXIM_INVALID_BLOCK = 0x10, MAXIM_ALREADY_LOCKED = 0x11, MAXIM_WRITE_ACCESS = 0x12,
			MAXIM_NO_DATA = 0xA3, MAXIM_BLOCK_MISMATCH = 0xA4, MAXIM_INVALID_MAC = 0xA6, MAXIM_INVALID_PAGE = 0xA2;

		private static byte[] MaximError(byte code)
		{
			return new byte[] { 0x01, code };
		}

		private byte[] Maxim(byte[] a)
		{
			if (a.Length == 0)
				return MaximError(MAXIM_INVALID_BLOCK);
			bool sha = Chip == "max66040";
			int blk = a.Length > 1 ? a[1] : -1;
			List<byte> r = new List<byte> { 0x00 };
			switch (a[0])
			{
				case 0x20:	// read single block
				case 0xB0:	// read single block with block security
				case 0xA4:	// custom read block (+ integrity bytes)
				case 0xB4:	// custom read block with block security
					if (blk < 0 || blk >= Blocks || (!sha && a[0] == 0xB4))
						return MaximError(MAXIM_INVALID_BLOCK);
					if (a[0] == 0xB0 || a[0] == 0xB4)
						r.Add((byte)(Locked[blk] ? 1 : 0));
					r.AddRange(Block(blk));
					if (a[0] == 0xA4 || a[0] == 0xB4)
						r.AddRange(Integrity(blk));
					return r.ToArray();
				case 0x21:	// write single block
					if (blk < 0 || blk >= Blocks || a.Length < 10)
						return MaximError(MAXIM_INVALID_BLOCK);
					if (Locked[blk])
						return MaximError(MAXIM_WRITE_ACCESS);
					Array.Copy(a, 2, Memory, blk * BlockSize, BlockSize);
					return r.ToArray();
				case 0x22:	// lock block
					if (blk < 0 || blk >= Blocks)
						return MaximError(MAXIM_INVALID_BLOCK);
					if (Locked[blk])
						return MaximError(MAXIM_ALREADY_LOCKED);
					Locked[blk] = true;
					return r.ToArray();
				case 0x27:	// write AFI
					if (AfiLocked || a.Length < 2)
						return MaximError(MAXIM_WRITE_ACCESS);
					Afi = a[1];
					return r.ToArray();
				case 0x28:	// lock AFI
					if (AfiLocked)
						return MaximError(MAXIM_ALREADY_LOCKED);
					AfiLocked = true;
					return r.ToArray();
				case 0x2B:	// get system information
					r.Add(0x0F);
					r.AddRange(Uid);
					r.Add(Dsfid);
					r.Add(Afi);
					r.Add((byte)(Blocks - 1));
					r.Add((byte)(BlockSize - 1));
					r.Add(IcRef);
					return r.ToArray();
				case 0x30:	// get UID
					r.AddRange(Uid);
					return r.ToArray();
			}
			if (!sha)
				return MaximError(MAXIM_INVALID_BLOCK);
			byte[] secret = Prop("secret") ?? new byte[8];
			switch (a[0])
			{
				case 0xA0:	// generate secret from page 0 and the partial secret
					if (a.Length < 10)
						return MaximError(MAXIM_INVALID_BLOCK);
					byte[] seed = new byte[55];
					Array.Copy(secret, 0, seed, 0, 4);
					Array.Copy(Page(0), 0, seed, 4, 32);
					Array.Fill(seed, (byte)0xFF, 36, 4);
					seed[40] = (byte)(a[2] & 0x3F);
					Array.Copy(a, 3, seed, 41, 7);
					Array.Copy(secret, 4, seed, 48, 4);
					Array.Fill(seed, (byte)0xFF, 52, 3);
					Props["secret"] = Mac(seed).AsSpan(0, 8).ToArray();
					r.Add(0x00);
					return r.ToArray();
				case 0xA1:	// write buffer
					if (blk < 0 || blk >= Blocks || a.Length < 10)
						return MaximError(MAXIM_INVALID_BLOCK);
					MaximBuffer = a.AsSpan(1, 9).ToArray();
					return r.ToArray();
				case 0xA2:	// read buffer
					if (MaximBuffer == null)
						return MaximError(MAXIM_NO_DATA);
					r.AddRange(MaximBuffer);
					return r.ToArray();
				case 0xA3:	// copy buffer, authorised by the MAC over page, buffer and UID
					if (MaximBuffer == null)
						return MaximError(MAXIM_NO_DATA);
					if (a.Length < 22 || blk != MaximBuffer[0])
						return MaximError(MAXIM_BLOCK_MISMATCH);
					int page = blk / 4;
					seed = new byte[55];
					Array.Copy(secret, 0, seed, 0, 4);
					Array.Copy(Page(page), 0, seed, 4, 28);
					Array.Copy(MaximBuffer, 1, seed, 32, 8);
					seed[40] = (byte)page;
					Array.Copy(Uid, 0, seed, 41, 7);
					Array.Copy(secret, 4, seed, 48, 4);
					Array.Copy(Integrity(blk), 0, seed, 52, 2);
					seed[54] = 0xFF;
					if (!Mac(seed).AsSpan().SequenceEqual(a.AsSpan(2, 20)))
						return MaximError(MAXIM_INVALID_MAC);
					if (Locked[blk])
						return MaximError(MAXIM_WRITE_ACCESS);
					Array.Copy(MaximBuffer, 1, Memory, blk * BlockSize, BlockSize);
					MaximBuffer = null;
					r.Add(0x00);
					return r.ToArray();
				case 0xA5:	// compute page MAC with the host's challenge
					if (a.Length < 7 || blk < 0 || blk > 4)
						return MaximError(MAXIM_INVALID_PAGE);
					seed = new byte[55];
					Array.Copy(secret, 0, seed, 0, 4);
					Array.Copy(Page(blk), 0, seed, 4, 32);
					seed[36] = a[2];
					seed[37] = a[3];
					seed[38] = 0xFF;
					seed[39] = 0xFF;
					seed[40] = (byte)(0x40 | blk);
					Array.Copy(Uid, 0, seed, 41, 7);
					Array.Copy(secret, 4, seed, 48, 4);
					Array.Copy(a, 4, seed, 52, 3);
					r.Add(0x00);
					r.AddRange(Mac(seed));
					return r.ToArray();
				default:
					return MaximError(MAXIM_INVALID_BLOCK);
			}
		}

		private byte[] Block(int blk)
		{
			return Memory.AsSpan(blk * BlockSize, BlockSize).ToArray();
		}

		/// <summary>The 32 bytes of a page (4 blocks); the bytes behind the last block read 0xFF.</summary>
		private byte[] Page(int page)
		{
			byte[] p = new byte[32];
			Array.Fill(p, (byte)0xFF);
			for (int i = 0; i < 4; i++)
			{
				if (page * 4 + i < Blocks)
					Array.Copy(Memory, (page * 4 + i) * BlockSize, p, i * 8, Math.Min(8, BlockSize));
			}
			if (page == 4)
				Array.Fill(p, (byte)0xFF, 16, 16);
			return p;
		}

		/// <summary>Integrity bytes of a block: its CRC (ISO 14443 type A CRC), low byte first.</summary>
		private byte[] Integrity(int blk)
		{
			ushort crc = CrcA(Block(blk));
			return new byte[] { (byte)crc, (byte)(crc >> 8) };
		}

		/// <summary>ISO 14443 type A CRC (preset 0x6363).</summary>
		public static ushort CrcA(ReadOnlySpan<byte> data)
		{
			ushort crc = 0x6363;
			foreach (byte d in data)
			{
				byte b = (byte)(d ^ (byte)crc);
				b ^= (byte)(b << 4);
				crc = (ushort)((crc >> 8) ^ (b << 8) ^ (b << 3) ^ (b >> 4));
			}
			return crc;
		}

		/// <summary>
		/// The chip's MAC: one SHA-1 compression (no chaining) over the 55-byte message with its padding;
		/// the result words E, D, C, B, A, each low byte first.
		/// </summary>
		internal static byte[] Mac(byte[] msg55)
		{
			byte[] m = new byte[64];
			msg55.CopyTo(m, 0);
			m[55] = 0x80;
			m[62] = 0x01;
			m[63] = 0xB8;
			uint[] w = new uint[80];
			for (int t = 0; t < 16; t++)
				w[t] = ((uint)m[t * 4] << 24) | ((uint)m[t * 4 + 1] << 16) | ((uint)m[t * 4 + 2] << 8) | m[t * 4 + 3];
			for (int t = 16; t < 80; t++)
				w[t] = uint.RotateLeft(w[t - 3] ^ w[t - 8] ^ w[t - 14] ^ w[t - 16], 1);
			uint a = 0x67452301, b = 0xEFCDAB89, c = 0x98BADCFE, d = 0x10325476, e = 0xC3D2E1F0;
			for (int t = 0; t < 80; t++)
			{
				uint f, k;
				if (t < 20) { f = (b & c) | (~b & d); k = 0x5A827999; }
				else if (t < 40) { f = b ^ c ^ d; k = 0x6ED9EBA1; }
				else if (t < 60) { f = (b & c) | (b & d) | (c & d); k = 0x8F1BBCDC; }
				else { f = b ^ c ^ d; k = 0xCA62C1D6; }
				uint tmp = uint.RotateLeft(a, 5) + f + e + k + w[t];
				e = d;
				d = c;
				c = uint.RotateLeft(b, 30);
				b = a;
				a = tmp;
			}
			byte[] mac = new byte[20];
			uint[] words = { e, d, c, b, a };
			for (int i = 0; i < 5; i++)
				BinaryPrimitives.WriteUInt32LittleEndian(mac.AsSpan(i * 4, 4), words[i]);
			return mac;
		}

		#endregion
	}
}

/*
 * Drives the MAX66040's secret and MAC features. Command wrappers send framed byte arrays through
 * Apdu and unpack replies that begin with an indicator byte. The UserCompute methods rebuild on
 * the host the same 64-byte, single-block SHA-1 input and run it through ComputeMAC. A 5-byte
 * random challenge in ucChallenge links both sides: it is drawn at construction and by
 * UpdateChallenge, sent to the tag by ComputePageMAC, and placed in the seed by
 * UserComputePageMAC. UserComputeCopyBufferMAC takes the kinds of data that ReadBuffer,
 * CustomReadBlock and GetMemoryPageData return, and yields 20 bytes, the MAC size that CopyBuffer
 * sends.
 */
using System;
using System.Security.Cryptography;

namespace LORNEBEX.TagHandler
{
    public class NortavioIscTagHandler_ISO14443_4_Maxim_MAX66040 : NortavioIscTagHandler_ISO14443_4_Maxim
    {
        /// <summary>
        /// Five random bytes shared by ComputePageMAC and UserComputePageMAC. Both must see the
        /// same value, so UpdateChallenge must not run between a tag-side page MAC and its
        /// host-side recomputation.
        /// </summary>
        private byte[] ucChallenge;


        /// <summary>
        /// Passes label 61, the same one the MAX66000 public constructor uses, and draws a fresh
        /// challenge at once so ucChallenge is never used unfilled.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_4_Maxim_MAX66040
            (
            NortavioIscReader iscReader,
            NortavioIsoTableItem tabItem
            )
            : base(iscReader, LABEL_READER_TABLE_ISO14443_4_MAXIM_MAX66000, tabItem)
        {
            this.tagName = "ISO 14443 Type B : Maxim MAX66040";
            ucChallenge = new byte[5];
            UpdateChallenge();
        }


        internal NortavioIscTagHandler_ISO14443_4_Maxim_MAX66040
            (
            NortavioIscReader iscReader,
            uint tagHandlerType,
            NortavioIsoTableItem tabItem
            )
            : base(iscReader, tagHandlerType, tabItem)
        {
            this.tagName = "ISO 14443 Type B : Maxim MAX66040";
            ucChallenge = new byte[5];
            UpdateChallenge();
        }

        /// <summary>
        /// Builds the page-MAC seed the way the tag does and returns 20 MAC bytes. Secret needs at
        /// least 8 bytes, MemoryPageData 32, and UID 7. Only UID[0..6] enter the seed.
        /// </summary>
        public int UserComputePageMAC
            (
            byte[] Secret,
            byte[] MemoryPageData,
            byte PageNumber,
            byte[] UID,
            out byte[] MAC
            )
        {
            MAC = new byte[20];

            byte[] seed = new byte[64];
            uint[] output = new uint[5];

            int i = 0;

            // For a page number above 4 the seed stays all zeros, yet ComputeMAC still runs on it
            // and OK is returned.
            if (PageNumber >= 0 && PageNumber <= 4)
            {
                seed[0] = Secret[0];
                seed[1] = Secret[1];
                seed[2] = Secret[2];
                seed[3] = Secret[3];
                i = 4;

                // Seed bytes 4–35 take the full 32-byte page.
                for (; i < 36; i++)
                {
                    seed[i] = MemoryPageData[i - 4];
                }

                // Page 4 keeps only its first 16 bytes (seed 4–19); seed bytes 20–35 are forced to
                // 0xFF.
                if (PageNumber == 4)
                {
                    i = 20;
                    for (; i < 36; i++)
                    {
                        seed[i] = 0xff;
                    }
                }

                // Challenge bytes 0–1 go at offsets 36–37 and bytes 2–4 at offsets 52–54, so the
                // tag's MAC depends on the exact challenge sent by ComputePageMAC.
                seed[36] = ucChallenge[0];
                seed[37] = ucChallenge[1];
                seed[38] = 0xff;
                seed[39] = 0xff;
                // Page number with bit 0x40 set; for example, page 2 gives 0x42.
                seed[40] = (byte)(0x40 | PageNumber);

                i = 41;
                for (; i < 48; i++)
                {
                    seed[i] = UID[i - 41];
                }

                seed[48] = Secret[4];
                seed[49] = Secret[5];
                seed[50] = Secret[6];
                seed[51] = Secret[7];

                seed[52] = ucChallenge[2];
                seed[53] = ucChallenge[3];
                seed[54] = ucChallenge[4];

                // SHA-1 padding: 0x80 after the 55 message bytes, zeros, then the 64-bit bit
                // length. 0x01B8 is 440, which is 55 × 8.
                seed[55] = 0x80;

                i = 56;
                for (; i < 62; i++)
                {
                    seed[i] = 0x00;
                }

                seed[62] = 0x01;
                seed[63] = 0xb8;
            }
            // output receives the five 32-bit result words.
            ComputeMAC(seed, out output);
            i = 0;
            // Each word is written least significant byte first; for example, 0x11223344 becomes
            // 44 33 22 11. Words 0–4 fill MAC bytes 0–3, 4–7, 8–11, 12–15 and 16–19.
            for (; i < 4; i++)
            {
                MAC[i] = (byte)((output[0] >> (i * 8)) & 0xff);
            }
            i = 0;
            for (; i < 4; i++)
            {
                MAC[4 + i] = (byte)((output[1] >> (i * 8)) & 0xff);
            }
            i = 0;
            for (; i < 4; i++)
            {
                MAC[8 + i] = (byte)((output[2] >> (i * 8)) & 0xff);
            }
            i = 0;
            for (; i < 4; i++)
            {
                MAC[12 + i] = (byte)((output[3] >> (i * 8)) & 0xff);
            }
            i = 0;
            for (; i < 4; i++)
            {
                MAC[16 + i] = (byte)((output[4] >> (i * 8)) & 0xff);
            }

            return NORTAVIO_ISC_ERROR_OK;
        }

        /// <summary>
        /// Predicts the new secret the tag derives from the current secret, a page and an 8-byte
        /// partial secret, the same inputs GenerateSecret sends. Only output words 0 and 1 are
        /// kept, giving 8 bytes.
        /// </summary>
        public int UserComputeSecret
            (
            byte[] Secret,
            byte[] MemoryPageData,
            byte[] PartialSecret,
            out byte[] NewSecret
            )
        {
            NewSecret = new byte[8];

            byte[] seed = new byte[64];
            uint[] output = new uint[5];

            int i = 0;

            seed[0] = Secret[0];
            seed[1] = Secret[1];
            seed[2] = Secret[2];
            seed[3] = Secret[3];
            i = 4;

            for (; i < 36; i++)
            {
                seed[i] = MemoryPageData[i - 4];
            }

            // Offsets 36–39 and 52–54 hold 0xFF here, where the page-MAC seed holds challenge
            // bytes, so the result does not depend on ucChallenge.
            seed[36] = 0xff;
            seed[37] = 0xff;
            seed[38] = 0xff;
            seed[39] = 0xff;
            // Only the low 6 bits of the first partial-secret byte are used; for example, 0xC5
            // becomes 0x05.
            seed[40] = (byte)(PartialSecret[0] & 0x3f);

            i = 41;
            // Seed bytes 41–47 take PartialSecret[1..7] (index i − 40), so all 8 partial-secret
            // bytes enter the seed.
            for (; i < 48; i++)
            {
                seed[i] = PartialSecret[i - 40];
            }

            seed[48] = Secret[4];
            seed[49] = Secret[5];
            seed[50] = Secret[6];
            seed[51] = Secret[7];

            seed[52] = 0xff;
            seed[53] = 0xff;
            seed[54] = 0xff;

            seed[55] = 0x80;

            i = 56;
            for (; i < 62; i++)
            {
                seed[i] = 0x00;
            }

            // Same single-block padding as the page MAC, with a length of 440 bits.
            seed[62] = 0x01;
            seed[63] = 0xb8;

            ComputeMAC(seed, out output);
            i = 0;
            // Same little-endian unpacking as the page MAC, but the new secret is only words 0 and
            // 1.
            for (; i < 4; i++)
            {
                NewSecret[i] = (byte)((output[0] >> (i * 8)) & 0xff);
            }
            i = 0;
            for (; i < 4; i++)
            {
                NewSecret[4 + i] = (byte)((output[1] >> (i * 8)) & 0xff);
            }
            return NORTAVIO_ISC_ERROR_OK;
        }

        /// <summary>
        /// Builds the seed for the MAC that CopyBuffer sends. Secret needs 8 bytes, MemoryPageData
        /// at least 28 (only bytes 0–27 are read), ReadWriteBufferData 8, IntegrityBytes 2, and UID
        /// 7.
        /// </summary>
        public int UserComputeCopyBufferMAC
            (
            byte[] Secret,
            byte[] MemoryPageData,
            byte[] ReadWriteBufferData,
            byte[] IntegrityBytes,
            byte PageNumber,
            byte[] UID,
            out byte[] MAC
            )
        {
            MAC = new byte[20];

            byte[] seed = new byte[64];
            uint[] output = new uint[5];

            int i = 0;

            // As in UserComputePageMAC, a page above 4 leaves the seed all zeros, and a MAC of
            // that zero block is still returned.
            if (PageNumber >= 0 && PageNumber <= 4)
            {
                seed[0] = Secret[0];
                seed[1] = Secret[1];
                seed[2] = Secret[2];
                seed[3] = Secret[3];
                i = 4;

                // Only 28 page bytes fit here (seed 4–31), because offsets 32–39 are taken by the
                // buffer contents.
                for (; i < 32; i++)
                {
                    seed[i] = MemoryPageData[i - 4];
                }

                // For page 4, seed bytes 20–31 become 0xFF, so only page bytes 0–15 count.
                if (PageNumber == 4)
                {
                    i = 20;
                    for (; i < 32; i++)
                    {
                        seed[i] = 0xff;
                    }
                }

                i = 32;
                for (; i < 40; i++)
                {
                    seed[i] = ReadWriteBufferData[i - 32];
                }
                // The plain page number goes here, without the 0x40 bit that the page-MAC seed
                // sets.
                seed[40] = PageNumber;

                i = 41;
                for (; i < 48; i++)
                {
                    seed[i] = UID[i - 41];
                }

                seed[48] = Secret[4];
                seed[49] = Secret[5];
                seed[50] = Secret[6];
                seed[51] = Secret[7];

                // The two integrity bytes, such as those CustomReadBlock returns, take the place
                // that challenge bytes hold in the page MAC; offset 54 is 0xFF.
                seed[52] = IntegrityBytes[0];
                seed[53] = IntegrityBytes[1];
                seed[54] = 0xff;

                seed[55] = 0x80;

                i = 56;
                for (; i < 62; i++)
                {
                    seed[i] = 0x00;
                }

                seed[62] = 0x01;
                seed[63] = 0xb8;
            }
            // Unpacks five words into 20 bytes, least significant byte first.
            ComputeMAC(seed, out output);
            i = 0;
            for (; i < 4; i++)
            {
                MAC[i] = (byte)((output[0] >> (i * 8)) & 0xff);
            }
            i = 0;
            for (; i < 4; i++)
            {
                MAC[4 + i] = (byte)((output[1] >> (i * 8)) & 0xff);
            }
            i = 0;
            for (; i < 4; i++)
            {
                MAC[8 + i] = (byte)((output[2] >> (i * 8)) & 0xff);
            }
            i = 0;
            for (; i < 4; i++)
            {
                MAC[12 + i] = (byte)((output[3] >> (i * 8)) & 0xff);
            }
            i = 0;
            for (; i < 4; i++)
            {
                MAC[16 + i] = (byte)((output[4] >> (i * 8)) & 0xff);
            }

            return NORTAVIO_ISC_ERROR_OK;
        }

        /// <summary>
        /// Reads a page by issuing ReadSingleBlock for each of its blocks and joining the 8-byte
        /// results. Pages 0–3 have 4 blocks each, and page 4 has 3 blocks, so bytes 24–31 stay
        /// zero.
        /// </summary>
        public int GetMemoryPageData
            (
            byte PageNumber,
            out byte Indicator,
            out byte[] MemoryPageData
            )
        {
            MemoryPageData = new byte[32];

            Indicator = 0;
            byte[] lMemoryData = new byte[8];
            int NumberOfBlocksPerPage = 0;
            int retCode = NORTAVIO_ISC_ERROR_OK;

            // Any page number above 4 leaves the block count at 0, so nothing is read and 32 zero
            // bytes are returned with OK.
            if (PageNumber >= 0 && PageNumber < 4)
            {
                NumberOfBlocksPerPage = 4;
            }
            else if (PageNumber == 4)
            {
                NumberOfBlocksPerPage = 3;
            }
            for (int i = 0; i < NumberOfBlocksPerPage; i++)
            {
                // Block number is page × 4 + i; for example, page 4 reads blocks 16, 17 and 18.
                retCode = ReadSingleBlock((byte)(PageNumber * 4 + i), out Indicator, out lMemoryData);
                if (retCode != NORTAVIO_ISC_ERROR_OK)
                {
                    return retCode;
                }
                // A tag error stops the loop and returns OK with only the earlier blocks filled,
                // so callers must check Indicator.
                if (Indicator != 0)
                {
                    return NORTAVIO_ISC_ERROR_OK;
                }
                for (int j = 0; j < 8; j++)
                {
                    MemoryPageData[i * 8 + j] = lMemoryData[j];
                }
            }

            return NORTAVIO_ISC_ERROR_OK;
        }


        /// <summary>
        /// Runs the 80 SHA-1 rounds with SHA-1's initial values and round constants over a single
        /// 64-byte block in M. It returns the working registers as they stand after round 80, in
        /// the order E, D, C, B, A. MAC is allocated with 20 words, but only indexes 0–4 are set.
        /// </summary>
        public int ComputeMAC
            (
            byte[] M,
            out uint[] MAC
            )
        {
            MAC = new uint[20];

            uint[] W = new uint[80];
            uint H0 = 0x67452301;
            uint H1 = 0xEFCDAB89;
            uint H2 = 0x98BADCFE;
            uint H3 = 0x10325476;
            uint H4 = 0xC3D2E1F0;

            uint A = H0;
            uint B = H1;
            uint C = H2;
            uint D = H3;
            uint E = H4;
            uint TEMP = 0;
            uint K = 0;

            // The condition s × 64 < 64 holds only for s = 0, so exactly one block, bytes 0–63 of
            // M, is processed.
            for (int s = 0; s * 64 < 64; s++)
            {
                for (int t = 0; t < 16; t++)
                {
                    // Words are read big-endian; for example, bytes 01 02 03 04 give 0x01020304.
                    W[t] = ((uint)(M[t * 4 + s * 64]) << 24) | ((uint)(M[t * 4 + 1 + s * 64]) << 16) | ((uint)(M[t * 4 + 2 + s * 64]) << 8) | ((uint)(M[t * 4 + 3 + s * 64]));
                }
                for (int t = 16; t < 80; t++)
                {
                    // Message schedule: XOR of words t−3, t−8, t−14 and t−16, rotated left by 1.
                    W[t] = ((W[t - 3] ^ W[t - 8] ^ W[t - 14] ^ W[t - 16]) << 1) | ((W[t - 3] ^ W[t - 8] ^ W[t - 14] ^ W[t - 16]) >> 31);
                }
                for (int t = 0; t < 80; t++)
                {
                    // K holds the round function and TEMP first holds the round constant, then the
                    // sum of the round.
                    if (t >= 0 && t <= 19)
                    {
                        K = (B & C) | (~B & D);
                        TEMP = 0x5A827999;
                    }
                    else if (t >= 20 && t <= 39)
                    {
                        K = B ^ C ^ D;
                        TEMP = 0x6ED9EBA1;
                    }
                    else if (t >= 40 && t <= 59)
                    {
                        K = (B & C) | (B & D) | (C & D);
                        TEMP = 0x8F1BBCDC;
                    }
                    else if (t >= 60 && t <= 79)
                    {
                        K = B ^ C ^ D;
                        TEMP = 0xCA62C1D6;
                    }
                    // Rotates A left by 5 and adds the round function, E, the constant and the
                    // schedule word; uint addition wraps modulo 2^32.
                    TEMP = ((A << 5) | (A >> 27)) + K + E + TEMP + W[t];

                    E = D;
                    D = C;
                    C = (B << 30) | (B >> 2);
                    B = A;
                    A = TEMP;
                }
            }
            // Words are stored from E down to A; the UserCompute methods unpack them in this
            // order.
            MAC[0] = E;
            MAC[1] = D;
            MAC[2] = C;
            MAC[3] = B;
            MAC[4] = A;

            return NORTAVIO_ISC_ERROR_OK;
        }


        /// <summary>
        /// Fills the five challenge bytes from a cryptographic random generator. Call it before
        /// ComputePageMAC, not between that call and UserComputePageMAC.
        /// </summary>
        public int UpdateChallenge()
        {
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(ucChallenge);
            }
            return NORTAVIO_ISC_ERROR_OK;
        }


        public int GenerateSecret
            (
            byte ControlByte,
            byte[] PartialSecret,
            out byte Indicator,
            out byte PageCRCStatus
            )
        {
            Indicator = 0;
            PageCRCStatus = 0;
            // Accepts 0xF0, 0x0F, 0xAA, or any byte with both bits of 0x05 or both bits of 0x0A
            // set. For example, 0x05 passes, while 0x03 fails both masks and returns -106 without
            // contacting the tag.
            if ((ControlByte != 0xf0) && (ControlByte != 0x0f) && ((ControlByte & 0x05) != 0x05) && ((ControlByte & 0x0a) != 0x0a) && (ControlByte != 0xAA))
                return NORTAVIO_ISC_ERROR_PARAMETER;
            // Request: command, control byte, then 8 partial-secret bytes. PartialSecret must hold
            // at least 8 bytes.
            byte[] DataBlockData = new byte[10];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_GENERATE_SECRET;
            DataBlockData[1] = ControlByte;
            for (int i = 0; i < 8; i++)
            {
                DataBlockData[2 + i] = PartialSecret[i];
            }
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            if (Data.Length > 0)
            {
                Indicator = Data[0];
                if (Indicator == 0)
                {
                    // Reply byte 1 is the page CRC status, read only when the indicator is zero.
                    PageCRCStatus = Data[1];
                }
            }
            // retCode is OK at this point.
            return retCode;
        }

        /// <summary>
        /// Sends 8 bytes for a block into the tag's read/write buffer: command, block number, data.
        /// Only Indicator is reported back.
        /// </summary>
        public int WriteBuffer
            (
            byte BlockNumber,
            byte[] NewBlockData,
            out byte Indicator
            )
        {
            Indicator = 0;

            byte[] DataBlockData = new byte[10];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_WRITE_BUFFER;
            DataBlockData[1] = BlockNumber;
            for (int i = 0; i < 8; i++)
            {
                DataBlockData[2 + i] = NewBlockData[i];
            }
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            if (Data.Length > 0)
            {
                Indicator = Data[0];
            }
            return NORTAVIO_ISC_ERROR_OK;
        }

        /// <summary>
        /// Reads back the tag's buffer. The reply holds the indicator, then the block number, then
        /// 8 data bytes at offsets 2–9. The data stays zero unless the indicator is zero and the
        /// reply has more than one byte.
        /// </summary>
        public int ReadBuffer
            (
            out byte Indicator,
            out byte BlockNumber,
            out byte[] ReadWriteBufferData
            )
        {
            Indicator = 0;
            BlockNumber = 0;
            ReadWriteBufferData = new byte[8];

            byte[] DataBlockData = new byte[1];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_READ_BUFFER;
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            if (Data.Length > 0)
            {
                Indicator = Data[0];
                if (Indicator == 0)
                {
                    if (Data.Length > 1)
                    {
                        BlockNumber = Data[1];
                        for (int i = 0; i < 8; i++)
                        {
                            ReadWriteBufferData[i] = Data[2 + i];
                        }
                    }
                }
            }
            return NORTAVIO_ISC_ERROR_OK;
        }

        /// <summary>
        /// Sends the block number and a 20-byte MAC, in a 22-byte request, asking the tag to copy
        /// its buffer into memory. MAC must hold at least 20 bytes, such as the output of
        /// UserComputeCopyBufferMAC.
        /// </summary>
        public int CopyBuffer
            (
            byte BlockNumber,
            byte[] MAC,
            out byte Indicator,
            out byte PageCRCStatus
            )
        {
            Indicator = 0;
            PageCRCStatus = 0;

            byte[] DataBlockData = new byte[22];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_COPY_BUFFER;
            DataBlockData[1] = BlockNumber;
            for (int i = 0; i < 20; i++)
            {
                DataBlockData[2 + i] = MAC[i];
            }
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            if (Data.Length > 0)
            {
                Indicator = Data[0];
                if (Indicator == 0)
                {
                    if (Data.Length > 1)
                    {
                        PageCRCStatus = Data[1];
                    }
                }
            }
            return NORTAVIO_ISC_ERROR_OK;
        }

        /// <summary>
        /// Reads one 8-byte block; data sits at reply offsets 1–8 after the indicator.
        /// GetMemoryPageData builds pages from this call.
        /// </summary>
        public int ReadSingleBlock
           (
           byte BlockNumber,
           out byte Indicator,
           out byte[] MemoryData
           )
        {
            Indicator = 0;
            MemoryData = new byte[8];

            byte[] DataBlockData = new byte[2];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_READ_SINGLE_BLOCK;
            DataBlockData[1] = BlockNumber;
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            if (Data.Length > 0)
            {
                Indicator = Data[0];
                if (Indicator == 0)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        MemoryData[i] = Data[1 + i];
                    }
                }
            }
            return NORTAVIO_ISC_ERROR_OK;
        }

        /// <summary>
        /// Like ReadSingleBlock, but reply byte 1 carries the block's security status, so the data
        /// moves to offsets 2–9.
        /// </summary>
        public int ReadSingleBlockWithBlockSecurity
           (
           byte BlockNumber,
           out byte Indicator,
           out byte SecurityStatus,
           out byte[] MemoryData
           )
        {
            Indicator = 0;
            SecurityStatus = 0;
            MemoryData = new byte[8];

            byte[] DataBlockData = new byte[2];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_READ_SINGLE_BLOCK_WITH_BLOCK_SECURITY;
            DataBlockData[1] = BlockNumber;
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            if (Data.Length > 0)
            {
                Indicator = Data[0];
                if (Indicator == 0)
                {
                    SecurityStatus = Data[1];
                    for (int i = 0; i < 8; i++)
                    {
                        MemoryData[i] = Data[2 + i];
                    }
                }
            }
            return NORTAVIO_ISC_ERROR_OK;
        }

        /// <summary>
        /// Reads a block together with its two integrity bytes: data at reply offsets 1–8,
        /// integrity at 9–10. These are the bytes UserComputeCopyBufferMAC expects.
        /// </summary>
        public int CustomReadBlock
            (
            byte BlockNumber,
            out byte Indicator,
            out byte[] MemoryData,
            out byte[] IntegrityBytes
            )
        {
            Indicator = 0;
            MemoryData = new byte[8];
            IntegrityBytes = new byte[2];

            byte[] DataBlockData = new byte[2];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_CUSTOM_READ_BLOCK;
            DataBlockData[1] = BlockNumber;
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            if (Data.Length > 0)
            {
                Indicator = Data[0];
                if (Indicator == 0)
                {
                    if (Data.Length > 1)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            MemoryData[i] = Data[1 + i];
                        }
                        IntegrityBytes[0] = Data[9];
                        IntegrityBytes[1] = Data[10];
                    }
                }
            }
            return NORTAVIO_ISC_ERROR_OK;
        }

        /// <summary>
        /// Combines both variants: security status at reply byte 1, data at 2–9, integrity bytes at
        /// 10–11.
        /// </summary>
        public int CustomReadBlockWithBlockSecurity
            (
            byte BlockNumber,
            out byte Indicator,
            out byte SecurityStatus,
            out byte[] MemoryData,
            out byte[] IntegrityBytes
            )
        {
            Indicator = 0;
            SecurityStatus = 0;
            MemoryData = new byte[8];
            IntegrityBytes = new byte[2];

            byte[] DataBlockData = new byte[2];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_CUSTOM_READ_BLOCK_WITH_BLOCK_SECURITY;
            DataBlockData[1] = BlockNumber;
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            if (Data.Length > 0)
            {
                Indicator = Data[0];
                if (Indicator == 0)
                {
                    SecurityStatus = Data[1];
                    for (int i = 0; i < 8; i++)
                    {
                        MemoryData[i] = Data[2 + i];
                    }
                    IntegrityBytes[0] = Data[10];
                    IntegrityBytes[1] = Data[11];
                }
            }
            return NORTAVIO_ISC_ERROR_OK;
        }

        /// <summary>
        /// Asks the tag for a page MAC over the current challenge. Request: command, page, 5
        /// challenge bytes. Reply: indicator, page CRC status, then 20 MAC bytes, in the same
        /// 20-byte form UserComputePageMAC produces.
        /// </summary>
        public int ComputePageMAC
            (
            byte PageNumber,
            out byte Indicator,
            out byte PageCRCStatus,
            out byte[] MAC
            )
        {
            Indicator = 0;
            PageCRCStatus = 0;
            MAC = new byte[20];

            byte[] DataBlockData = new byte[7];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_COMPUTE_PAGE_MAC;
            DataBlockData[1] = PageNumber;
            for (int i = 0; i < 5; i++)
            {
                DataBlockData[2 + i] = ucChallenge[i];
            }
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            if (Data.Length > 0)
            {
                Indicator = Data[0];
                if (Indicator == 0)
                {
                    PageCRCStatus = Data[1];
                    for (int i = 0; i < 20; i++)
                    {
                        MAC[i] = Data[2 + i];
                    }
                }
            }
            return NORTAVIO_ISC_ERROR_OK;
        }

        /// <summary>
        /// Writes the application family identifier; the reply carries only the indicator.
        /// </summary>
        public int WriteAFI
            (
            byte AfiValue,
            out byte Indicator
            )
        {
            Indicator = 0;

            byte[] DataBlockData = new byte[2];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_WRITE_AFI;
            DataBlockData[1] = AfiValue;
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            if (Data.Length > 0)
            {
                Indicator = Data[0];
            }
            return NORTAVIO_ISC_ERROR_OK;
        }

        /// <summary>
        /// Sends the one-byte lock-AFI command and reports the tag's indicator.
        /// </summary>
        public int LockAFI
            (
            out byte Indicator
            )
        {
            Indicator = 0;

            byte[] DataBlockData = new byte[1];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_LOCK_AFI;
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            if (Data.Length > 0)
            {
                Indicator = Data[0];
            }
            return NORTAVIO_ISC_ERROR_OK;
        }
    }
}

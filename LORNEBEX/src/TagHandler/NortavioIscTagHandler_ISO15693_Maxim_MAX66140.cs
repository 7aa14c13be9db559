using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Handler for one contactless memory chip type. Every chip command goes out through the
    /// reader's transparent ISO command, and the page MAC, copy-buffer MAC and new secret are also
    /// computed locally so they can be compared with what the chip returns.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_Maxim_MAX66140 : NortavioIscTagHandler_ISO15693_Maxim
    {
        /// <summary>
        /// Five-byte challenge sent by ComputePageMAC and also hashed by UserComputePageMAC. Both
        /// must see the same bytes, so call UpdateChallenge before a new chip request, not between
        /// the request and the local computation.
        /// </summary>
        private byte[] ucChallenge;

        #region Function declaration of the API functions

        [DllImport("feisc", CharSet = CharSet.Ansi)]
        private static extern int FEISC_0xBF_ISOTranspCmd(int iReaderHnd, byte cBusAdr, int iMode, int iRspLength, byte[] cReqData, int iReqLen, byte[] cRspData, int[] iRspLen, int iDataFormat);
        

        #endregion

        #region Creating ans Disposing Functions
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iscReader">reference to an instance of the class NortavioIscReader</param>
        /// <param name="tabItem"></param>
        public NortavioIscTagHandler_ISO15693_Maxim_MAX66140(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 0xE0000000u, tabItem)
        {
            tagName = "ISO 15693 : Maxim MAX66140";            
            ucChallenge = new byte[5];
            // A random challenge is created at construction, so ComputePageMAC never sends one
            // that was never set.
            UpdateChallenge();
        } 

        /// <summary>
        /// Constructor used by sub classes.
        /// </summary>
        /// <param name="iscReader">reference to an instance of the class NortavioIscReader</param>
        /// <param name="tabItem"></param>
        internal NortavioIscTagHandler_ISO15693_Maxim_MAX66140(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : Maxim MAX66140";
            ucChallenge = new byte[5];
            UpdateChallenge();
        } 
        #endregion

        
        /// <summary>
        /// Reads a whole page block by block into a 32-byte buffer. Pages 0 to 3 hold four 8-byte
        /// blocks and page 4 holds three. Any other page number reads nothing and returns 0 with
        /// all zeros.
        /// </summary>
        public int GetMemoryPageData(byte RequestFlags, byte PageNumber,
                                                out Byte[] MemoryPageData)
        {
            MemoryPageData = new byte[32];
            byte bResponseFlags = 0;
            byte bSecurityStatus = 0;
            byte[] bMemoryData = new byte[8];
            int iRet = 0;
            int bNumBlocksinPage = 0;
            if (PageNumber >= 0 && PageNumber < 4)
                bNumBlocksinPage = 4;
            else if (PageNumber == 4)
                bNumBlocksinPage = 3;

            for (int i = 0; i < bNumBlocksinPage; i++)
            {
                // Block number is PageNumber * 4 + i, so page 2 reads blocks 8 to 11 and page 4
                // reads blocks 16 to 18.
                iRet = ReadSingleBlock(RequestFlags, (byte)(PageNumber * 4 + i), out bResponseFlags, out bSecurityStatus, out bMemoryData);

                // Any nonzero result, including an ISO error (149), ends the read at once and is
                // passed up.
                if (iRet != 0)
                    return iRet;

                if (iRet == 0)
                {
                    // If the chip reports an error flag, the read ends and is reported as an ISO
                    // error (149).
                    if (bResponseFlags != 0)
                        return 149;


                    for (int j = 0; j < 8; j++)
                        MemoryPageData[i * 8 + j] = bMemoryData[j];
                }

            }

            return 0;
        
        }

        /// <summary>
        /// Builds the 64-byte input for the page MAC and hashes it. Needs Secret of at least 8
        /// bytes, MemoryPageData of at least 32 bytes and UID of at least 7 bytes. Only UID[0] to
        /// UID[6] are used.
        /// </summary>
        public int UserComputePageMAC(Byte[] Secret,
                                                byte[] MemoryPageData,
                                                byte PageNumber,
                                                byte[] UID,
                                                out Byte[] MAC)
        {
            MAC = new byte[20];

            //2 bytes per 64 bytes
            byte[] ucBlock = new byte[64];

            UInt32[] ulMAC = new uint[5];

            //1.	Load the 64 bytes as follows: {COPR,Memory,Challenge,{PG#},
            //UID,{PG#},Secret,Secret, Secret, Secret, MSB (3C), MSB (3D), MSB (3E), 0x80, 0x00, 0x00, 0x01, 0xB8}. 
            //Refer to Figure 10 and Table 6 for information about the contents of the 64-byte block. 
            //Note that the Memory and Challenge fields must be loaded as big-endian byte order, but the single PG# byte needs to be placed only in two locations.

            int i = 0;
            // For a page number above 4 the block stays all zeros, yet it is still hashed and a
            // MAC is returned with result 0.
            if (PageNumber >= 0 && PageNumber <= 4)
            {

                ucBlock[0] = Secret[0]; //{COPR} high
                ucBlock[1] = Secret[1]; //{COPR} low
                ucBlock[2] = Secret[2]; //{COPR} low 
                ucBlock[3] = Secret[3]; //{COPR} low

                i = 4;
                for (; i < 36; i++)
                    ucBlock[i] = MemoryPageData[i - 4];

                // Page 4 has only three blocks. Block bytes 20 to 35 are forced to 0xFF, so only
                // the first 16 bytes of its memory data take part.
                if (PageNumber == 4)
                {
                    i = 20;
                    for (; i < 36; i++)
                        ucBlock[i] = 0xFF;
                }




                // The challenge is split: bytes 0 and 1 go here and bytes 2 to 4 go to offsets 52
                // to 54. The order must match what the chip hashes, or the MACs will not agree.
                ucBlock[36] = ucChallenge[0]; //{Challenge high}
                ucBlock[37] = ucChallenge[1]; //{Challenge low}
                ucBlock[38] = 0xFF; //padding
                ucBlock[39] = 0xFF; //padding
                // Page byte carries 0x40 in its upper bits; page 3 gives 0x43. The copy-buffer MAC
                // places the bare page number here instead.
                ucBlock[40] = (byte)(0x40 | PageNumber); //page number


                i = 41;
                for (; i < 48; i++)     //UID
                    ucBlock[i] = UID[i - 41];



                ucBlock[48] = Secret[4];    //{Secret}
                ucBlock[49] = Secret[5];    //{Secret}
                ucBlock[50] = Secret[6];    //{Secret}
                ucBlock[51] = Secret[7];    //{Secret}


                ucBlock[52] = ucChallenge[2];   //{Challenge}
                ucBlock[53] = ucChallenge[3];   //{Challenge}
                ucBlock[54] = ucChallenge[4];   //{Challenge}
                ucBlock[55] = 0x80;             //Padding according to LSB SHA1 algorithm

                // Bytes 55 to 63 hold the fixed padding and length tail. 0x01B8 is 440 bits, which
                // is 55 bytes.
                i = 56;
                for (; i < 62; i++) //Padding with zeros
                    ucBlock[i] = 0x00;

                ucBlock[62] = 0x01; //Paddding only in case of C/P command because 57 bytes are filled for page MAC command
                ucBlock[63] = 0xB8; //Padding

            }

            // Only the five words returned by ComputeMAC are used.
            this.ComputeMAC(ucBlock, out ulMAC);

            i = 0;
            // Each word is stored least significant byte first. A word 0x11223344 becomes MAC
            // bytes 44 33 22 11. Comparing this with the chip's MAC depends on that order.
            for (; i < 4; i++)
                MAC[i] = (byte)((ulMAC[0] >> ((i) * 8)) & 0xFF);

            i = 0;
            for (; i < 4; i++)
                MAC[4 + i] = (byte)((ulMAC[1] >> ((i) * 8)) & 0xFF);

            i = 0;
            for (; i < 4; i++)
                MAC[8 + i] = (byte)((ulMAC[2] >> ((i) * 8)) & 0xFF);

            i = 0;
            for (; i < 4; i++)
                MAC[12 + i] = (byte)((ulMAC[3] >> ((i) * 8)) & 0xFF);

            i = 0;
            for (; i < 4; i++)
                MAC[16 + i] = (byte)((ulMAC[4] >> ((i) * 8)) & 0xFF);


            return 0;
        }


        /// <summary>
        /// Computes the new secret locally from the old secret, 32 bytes of page data and an 8-byte
        /// partial secret. Needs Secret and PartialSecret of at least 8 bytes and MemoryPageData of
        /// at least 32 bytes.
        /// </summary>
        public int UserComputeSecret(byte[] Secret,
                                            byte[] MemoryPageData,
                                            byte[] PartialSecret,
                                            out Byte[] NewSecret)
        {

            NewSecret = new byte[8];

            //2 bytes per 64 bytes
            byte[] ucBlock = new byte[64];

            UInt32[] ulSecret = new uint[5];

            //1.	Load the 64 bytes as follows: {COPR,Memory,0xFF, 0xFF, 0xFF, 0xFF, 0$00, 
            //Scratchpad, Secret, Secret, Secret, Secret, 0xFF , 0xFF, 0xFF, 0x80, 0x00, 0x00, 0x01, 0xB8}. 
            //Refer to Figure 10 and Table 6 for information about the contents of the 64-byte block. 
            //Note that the Memory and Scratchpad fields must be loaded into ucBlock in big-endian byte order.


            ucBlock[0] = Secret[0];     //{COPR} high
            ucBlock[1] = Secret[1];     //{COPR}
            ucBlock[2] = Secret[2];     //{COPR}
            ucBlock[3] = Secret[3];     //{COPR} low

            int i = 4;
            for (; i < 36; i++)
                ucBlock[i] = MemoryPageData[i - 4];


            ucBlock[36] = 0xFF;         //Challenge padding 
            ucBlock[37] = 0xFF;         //Challenge padding
            ucBlock[38] = 0xFF;         //Padding
            ucBlock[39] = 0xFF;         //Padding

            // Only the low six bits of PartialSecret[0] are kept here. For example 0xC5 becomes
            // 0x05.
            ucBlock[40] = (byte)(PartialSecret[0] & 0x3F);  //{PG#/ Partial Sercet}

            i = 41;
            // PartialSecret[1] to PartialSecret[7] fill offsets 41 to 47, so all eight partial
            // secret bytes are used.
            for (; i < 48; i++)
                ucBlock[i] = PartialSecret[i - 40]; //{PG}

            ucBlock[48] = Secret[4];    //{Secret}
            ucBlock[49] = Secret[5];    //{Secret}
            ucBlock[50] = Secret[6];    //{Secret}
            ucBlock[51] = Secret[7];    //{Secret}

            ucBlock[52] = 0xFF;         //Padding
            ucBlock[53] = 0xFF;         //Padding
            ucBlock[54] = 0xFF;         //Padding
            ucBlock[55] = 0x80;         //Padding according to LSB SHA1 algorithm

            i = 56;
            for (; i < 62; i++) //Padding with zeros
                ucBlock[i] = 0x00;

            ucBlock[62] = 0x01; //Paddding only in case of C/P command because 57 bytes are filled for page MAC command
            ucBlock[63] = 0xB8; //Padding

            this.ComputeMAC(ucBlock, out ulSecret);

            // Only the first two hash words make up the 8-byte secret, each written least
            // significant byte first.
            i = 0;
            for (; i < 4; i++)
                NewSecret[i] = (byte)((ulSecret[0] >> ((i) * 8)) & 0xFF);

            i = 0;
            for (; i < 4; i++)
                NewSecret[4 + i] = (byte)((ulSecret[1] >> ((i) * 8)) & 0xFF);


            return 0;
        }

        /// <summary>
        /// Builds the 64-byte input for the copy-buffer MAC. It uses 28 bytes of page memory, 8
        /// buffer bytes, the page number, 7 UID bytes, the secret and 2 integrity bytes.
        /// </summary>
        public int UserComputeCopyBufferMAC(byte[] Secret,
                                            byte[] MemoryPageData,
                                            byte[] ReadWriteBufferData,
                                            byte[] IntegrityBytes,
                                            byte PageNumber,
                                            byte[] UID,
                                            out Byte[] MAC)
        {

            MAC = new byte[20];

            //2 bytes per 64 bytes
            byte[] ucBlock = new byte[64];

            uint[] ulMAC = new uint[5];

            //1.	Load the 64 bytes as follows: {COPR, Memory, RBuffer, {PG#}, UID, {PG#}, 
            //Secret, Secret, Secret, Secret, IntegrityBytes, IntegrityBytes, 0xFF , 0x80, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x01, 0xB8}. 
            //Refer to Figure 11 and Table 7 for information about the contents of the 64-byte block. 
            //Note that the Memory fields must be loaded into ucBlock in big-endian byte order.

            if (PageNumber >= 0 && PageNumber <= 4)
            {


                ucBlock[0] = Secret[0];     //{COPR} high
                ucBlock[1] = Secret[1];     //{COPR}
                ucBlock[2] = Secret[2];     //{COPR}
                ucBlock[3] = Secret[3];     //{COPR} low

                int i = 4;
                // Only MemoryPageData[0] to [27] are used, because offsets 32 to 39 are taken by
                // the read/write buffer.
                for (; i < 32; i++)
                    ucBlock[i] = MemoryPageData[i - 4];

                // For page 4, offsets 20 to 31 become 0xFF, so 16 memory bytes remain.
                if (PageNumber == 4)
                {
                    i = 20;
                    for (; i < 32; i++)
                        ucBlock[i] = 0xFF;
                }

                i = 32;
                for (; i < 40; i++)
                    ucBlock[i] = ReadWriteBufferData[i - 32];

                // The bare page number goes here, without the 0x40 used in the page MAC.
                ucBlock[40] = PageNumber;  //page number

                i = 41;
                for (; i < 48; i++)     //UID
                    ucBlock[i] = UID[i - 41];


                ucBlock[48] = Secret[4];    //{Secret}
                ucBlock[49] = Secret[5];    //{Secret}
                ucBlock[50] = Secret[6];    //{Secret}
                ucBlock[51] = Secret[7];    //{Secret}


                ucBlock[52] = IntegrityBytes[0];//{IntegrityBytes}
                ucBlock[53] = IntegrityBytes[1];//{IntegrityBytes}

                ucBlock[54] = 0xFF;
                ucBlock[55] = 0x80;

                i = 56;
                for (; i < 62; i++) //Padding with zeros
                    ucBlock[i] = 0x00;

                ucBlock[62] = 0x01; //Paddding only in case of C/P command because 57 bytes are filled for page MAC command
                ucBlock[63] = 0xB8; //Padding

            }
            // A page number above 4 hashes an all-zero block, and result 0 is still returned.
            this.ComputeMAC(ucBlock, out ulMAC);


            int j = 0;
            for (; j < 4; j++)
                MAC[j] = (byte)((ulMAC[0] >> ((j) * 8)) & 0xFF);

            j = 0;
            for (; j < 4; j++)
                MAC[4 + j] = (byte)((ulMAC[1] >> ((j) * 8)) & 0xFF);

            j = 0;
            for (; j < 4; j++)
                MAC[8 + j] = (byte)((ulMAC[2] >> ((j) * 8)) & 0xFF);

            j = 0;
            for (; j < 4; j++)
                MAC[12 + j] = (byte)((ulMAC[3] >> ((j) * 8)) & 0xFF);

            j = 0;
            for (; j < 4; j++)
                MAC[16 + j] = (byte)((ulMAC[4] >> ((j) * 8)) & 0xFF);

            return 0;
        }

        /// <summary>
        ///  This function computes only SHA-1 MAC. This function follows SHA1 computation algorithm as mentioned in SHA1 specification document.
        /// </summary>
        /// <param name="M"></param>
        /// <param name="MAC"></param>
        /// <returns></returns>



        private int ComputeMAC(byte[] M, out UInt32[] MAC)
        {

            MAC = new uint[20];
            uint[] W = new uint[80];

            //Initialize variables:

            uint a = 0x67452301;
            uint b = 0xEFCDAB89;
            uint c = 0x98BADCFE;
            uint d = 0x10325476;
            uint e = 0xC3D2E1F0;
            uint f = 0;
            uint k = 0;



            for (int i = 0; i * 64 < 64; i++)
            {

                for (int t = 0; t < 16; t++)
                {
                    // Input bytes are read big-endian into 32-bit words, as SHA-1 requires.
                    W[t] = (((uint)M[t * 4 + i * 64]) << 24) |
                           (((uint)M[t * 4 + 1 + i * 64]) << 16) |
                           (((uint)M[t * 4 + 2 + i * 64]) << 8) |
                           (((uint)M[t * 4 + 3 + i * 64]));
                }



                for (int t = 16; t < 80; t++)
                {
                    // The message schedule: XOR of four earlier words, rotated left by one bit.
                    W[t] = ((W[t - 3] ^ W[t - 8] ^ W[t - 14] ^ W[t - 16]) << 1) | ((W[t - 3] ^ W[t - 8] ^ W[t - 14] ^ W[t - 16]) >> 31);
                }

                for (int t = 0; t < 80; t++)
                {

                    if ((t >= 0) && (t <= 19))
                    {
                        f = (b & c) | ((~b) & d);
                        k = 0x5A827999;
                    }
                    else if ((t >= 20) && (t <= 39))
                    {
                        f = b ^ c ^ d;
                        k = 0x6ED9EBA1;
                    }
                    else if ((t >= 40) && (t <= 59))
                    {
                        f = ((b & c) | (b & d) | (c & d));
                        k = 0x8F1BBCDC;
                    }
                    else if ((t >= 60) && (t <= 79))
                    {
                        f = b ^ c ^ d;
                        k = 0xCA62C1D6;
                    }

                    uint temp = ((a << 5) | (a >> 27)) + f + e + k + W[t];
                    e = d;
                    d = c;
                    c = ((b << 30) | (b >> 2));
                    b = a;
                    a = temp;
                }

            }

            // The working variables are returned in reverse order, e first. The MAC byte layout in
            // the callers depends on this order.
            MAC[0] = e;
            MAC[1] = d;
            MAC[2] = c;
            MAC[3] = b;
            MAC[4] = a;

            return 0;
        }

        /// <summary>
        /// Fills the challenge with five cryptographically random bytes. Any page MAC computed
        /// afterwards must use a chip MAC obtained after this call.
        /// </summary>
        public int UpdateChallenge()
        {
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(ucChallenge);

            return 0;
        }

        public int GenerateSecret(
                                          byte RequestFlags,
                                          byte ControlByte,
                                          Byte[] PartialSecret,
                                          out Byte ResponseFlags,
                                          out byte PageCRCStatus)
        {
            ResponseFlags = 0;
            PageCRCStatus = 0;

            // Address (0x20) and select (0x10) flags together are rejected with -106 before
            // anything is sent.
            if ((RequestFlags & 0x30) == 0x30)
                return -106;

            // Control byte must be 0xF0 or 0x0F, contain bits 0x05 or 0x0A, or be 0xAA. Anything
            // else returns -106.
            if (ControlByte != 0xF0 &&
               ControlByte != 0x0F &&
               ((ControlByte & 0x05) != 0x05) &&
               ((ControlByte & 0x0A) != 0x0A) &&
               ControlByte != 0xAA)
                return -106;


            int errCode;

            // 14 bytes without the address flag. The address flag adds 8 UID bytes, making 22.
            int iBufLen = 14;	// flags, command code, IC mfg code, cmd extension, control byte, 8 bytes partial secret
            if ((RequestFlags & 0x20) == 0x20)
            {
                iBufLen += 8;
            }

            byte[] cCommBuf = new byte[iBufLen]; // holds the command buffer
            int[] iGetLen = new int[1];

            byte[] ucRspBuffer = new byte[256]; //initialize response buffer

            /* Build ISO command string		*/
            if (ControlByte == 0xF0)
            {
                cCommBuf[0] = 0x02; // Flags
                cCommBuf[1] = 0x12; // Command Code
            }
            else if ((ControlByte & 0x05) == 0x05)
            {
                cCommBuf[0] = 0x02; // Flags
                cCommBuf[1] = 0x24; // Command Code
            }
            else
            {
                cCommBuf[0] = 0x02; // Flags
                cCommBuf[1] = 0x1F; // Command Code
            }

            cCommBuf[2] = (byte)(RequestFlags & 0x33); // Flags               
            cCommBuf[3] = 0xA0;		// Custom Command Code
            cCommBuf[4] = 0x2B;		// IC - Manufacturer-code

            if ((RequestFlags & 0x20) == 0x20)
            {
                // The UID is written in reverse into bytes 5 to 12, so uid[0] lands at byte 12.
                for (int i = 0; i < 8; i++)
                    cCommBuf[12 - i] = tabItem.uid[i];
            }

            // The control byte sits right before the last 8 bytes: offset 5 without the UID and 13
            // with it.
            cCommBuf[iBufLen - 9] = ControlByte;
            for (int i = 0; i < 8; i++)
                cCommBuf[iBufLen - 8 + i] = PartialSecret[i];



            ISOErrorCode = 0;
            errCode = FEISC_0xBF_ISOTranspCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, 32, cCommBuf, iBufLen, ucRspBuffer, iGetLen, 0);
            // 149 means the chip returned an ISO error, whose code is the first response byte. For
            // 0, the page CRC status is taken only when the response flags are clear.
            if (errCode == 149)
            {
                ISOErrorCode = ucRspBuffer[0];
            }
            else if (errCode == 0)
            {
                ResponseFlags = ucRspBuffer[0];

                if (ResponseFlags == 0)
                    PageCRCStatus = ucRspBuffer[1];
            }
            return errCode;
        }


        /// <summary>
        /// Writes 8 bytes into the chip's read/write buffer. NewBlockData must hold at least 8
        /// bytes.
        /// </summary>
        public int WriteBuffer(byte RequestFlags,
                                byte BlockNumber,
                                Byte[] NewBlockData,
                                out Byte ResponseFlags)
        {
            ResponseFlags = 0;

            // the Select Flag can not be set when the Address Flag is set too
            if (((RequestFlags & 0x20) == 0x20) && ((RequestFlags & 0x10) == 0x10))
                return -106;

            int errCode;

            /* The data buffer need to contain the flags, the command code,
                the UID (optional), the block number, block data */
            int iBufLen = 14;	// flags, command code, IC mfg code, cmd extension, block number, 8 bytes block data
            if ((RequestFlags & 0x20) == 0x20)
            {
                iBufLen += 8;
            }

            byte[] cCommBuf = new byte[iBufLen]; // holds the command buffer
            byte[] ucRspBuffer = new byte[256]; //initialize response buffer
            int[] iGetLen = new int[1];



            cCommBuf[0] = 0x02; // Flags
            cCommBuf[1] = 0x1F; // Command Code

            cCommBuf[2] = (byte)(RequestFlags & 0x33); // Flags               
            cCommBuf[3] = 0xA1;		// Custom Command Code
            cCommBuf[4] = 0x2B;		// IC - Manufacturer-code



            // With the UID (22 bytes) the block number follows it at 13. Otherwise it sits at 5.
            // The data is always the last 8 bytes.
            if (iBufLen == 22)	// block number after UID
            {
                for (int i = 0; i < 8; i++)
                    cCommBuf[12 - i] = tabItem.uid[i];
                cCommBuf[13] = BlockNumber;
            }
            else				// block number after command code
            {
                cCommBuf[5] = BlockNumber;
            }

            for (int i = 0; i < 8; i++)
            {
                cCommBuf[iBufLen - 8 + i] = NewBlockData[i];
            }

            ISOErrorCode = 0;
            errCode = FEISC_0xBF_ISOTranspCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, 24, cCommBuf, iBufLen, ucRspBuffer, iGetLen, 0);
            if (errCode == 149)
            {
                ISOErrorCode = ucRspBuffer[0];
            }
            else if (errCode == 0)
            {
                ResponseFlags = ucRspBuffer[0];

            }

            return errCode;
        }

        /// <summary>
        /// Reads the chip's read/write buffer. On success the response carries the block number,
        /// then 8 data bytes.
        /// </summary>
        public int ReadBuffer(byte RequestFlags,
                                  out Byte ResponseFlags,
                                    out byte BlockNumber,
                                    out Byte[] ReadWriteBufferData)
        {
            ResponseFlags = 0;
            BlockNumber = 0;
            ReadWriteBufferData = new byte[8];

            if (((RequestFlags & 0x20) == 0x20) && ((RequestFlags & 0x10) == 0x10))
                return -106;

            int errCode;

            int iBufLen = 5;	// flags, command code, IC mfg code, cmd extension 
            if ((RequestFlags & 0x20) == 0x20)
            {
                iBufLen += 8;
            }

            byte[] cCommBuf = new byte[iBufLen]; // holds the command buffer
            byte[] ucRspBuffer = new byte[256]; //initialize response buffer
            int[] iGetLen = new int[1];


            cCommBuf[0] = 0x02; // Flags
            cCommBuf[1] = 0x1F; // Command Code

            cCommBuf[2] = (byte)(RequestFlags & 0x33); // Flags               
            cCommBuf[3] = 0xA2;		// Custom Command Code
            cCommBuf[4] = 0x2B;		// IC - Manufacturer-code


            // A length of 13 means the address flag added the UID into bytes 5 to 12.
            if (iBufLen == 13)
            {
                for (int i = 0; i < 8; i++)
                    cCommBuf[12 - i] = tabItem.uid[i];
            }

            ISOErrorCode = 0;
            errCode = FEISC_0xBF_ISOTranspCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, 96, cCommBuf, iBufLen, ucRspBuffer, iGetLen, 0);
            if (errCode == 149)
            {
                ISOErrorCode = ucRspBuffer[0];
            }
            else if (errCode == 0)
            {
                ResponseFlags = ucRspBuffer[0];
                if (ResponseFlags == 0)
                {
                    BlockNumber = ucRspBuffer[1];
                    for (int i = 0; i < 8; i++)
                        ReadWriteBufferData[i] = ucRspBuffer[2 + i];
                }
            }

            return errCode;
        }

        /// <summary>
        /// Copies the buffer into a block, authorised by a 20-byte MAC. Accepts blocks 0 to 17 only
        /// and needs MAC of at least 20 bytes.
        /// </summary>
        public int CopyBuffer(byte RequestFlags,
                                 byte BlockNumber,
                                 Byte[] MAC,
                                 out Byte ResponseFlags,
                                 out byte PageCRCStatus)
        {
            ResponseFlags = 0;
            PageCRCStatus = 0;

            if ((RequestFlags & 0x30) == 0x30)
                return -106;

            if (BlockNumber < 0 || BlockNumber > 17)
                return -106;

            int errCode;

            int iBufLen = 26;	// flags, command code, IC mfg code, cmd extension, Block number, 20 bytes MAC
            if ((RequestFlags & 0x20) == 0x20)
            {
                iBufLen += 8;
            }

            byte[] cCommBuf = new byte[iBufLen]; // holds the command buffer
            int[] iGetLen = new int[1];

            byte[] ucRspBuffer = new byte[256]; //initialize response buffer

            /* Build ISO command string		*/

            cCommBuf[0] = 0x02; // Flags
            cCommBuf[1] = 0x1F; // Command Code

            cCommBuf[2] = (byte)(RequestFlags & 0x33); // Flags               
            cCommBuf[3] = 0xA3;		// Custom Command Code
            cCommBuf[4] = 0x2B;		// IC - Manufacturer-code

            if ((RequestFlags & 0x20) == 0x20)
            {
                for (int i = 0; i < 8; i++)
                    cCommBuf[12 - i] = tabItem.uid[i];
            }

            // The block number sits just before the 20 MAC bytes: offset 5, or 13 with the UID.
            cCommBuf[iBufLen - 21] = BlockNumber;
            for (int i = 0; i < 20; i++)
                cCommBuf[iBufLen - 20 + i] = MAC[i];

            ISOErrorCode = 0;
            errCode = FEISC_0xBF_ISOTranspCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, 32, cCommBuf, iBufLen, ucRspBuffer, iGetLen, 0);
            if (errCode == 149)
            {
                ISOErrorCode = ucRspBuffer[0];
            }
            else if (errCode == 0)
            {
                ResponseFlags = ucRspBuffer[0];

                if (ResponseFlags == 0)
                    PageCRCStatus = ucRspBuffer[1];
            }
            return errCode;
        }


        /// <summary>
        /// Standard ISO read of one 8-byte block, blocks 0 to 18. This frame has no manufacturer
        /// byte, so the UID lands in bytes 4 to 11 and the block number in 4 or 12.
        /// </summary>
        public int  ReadSingleBlock(
                                          byte RequestFlags,
                                          byte BlockNumber,
                                          out Byte ResponseFlags,
                                          out byte SecurityStatus,
                                          out Byte[] MemoryData)
        {
            ResponseFlags = 0;
            SecurityStatus = 0;
            MemoryData = new byte[8];

            if ((RequestFlags & 0x30) == 0x30)
                return -106;

            if (BlockNumber < 0 || BlockNumber > 18)
                return -106;

            int errCode;

            														   
            int iBufLen = 5; // flags, command code, flags, ISO command code, block number
            if ((RequestFlags & 0x20) == 0x20)
            {
                iBufLen += 8;
            }

            byte[] cCommBuf = new byte[iBufLen]; // holds the command buffer
            int[] iGetLen = new int[1];

            byte[] ucRspBuffer = new byte[256]; //initialize response buffer
            int iIndex = 0;
          

            cCommBuf[0] = 0x02; // Flags
            cCommBuf[1] = 0x1F; // Command Code

            // Mask 0x73 keeps the option flag 0x40, unlike the 0x33 mask of the custom commands.
            cCommBuf[2] = (byte)(RequestFlags & 0x73); // Flags               
            cCommBuf[3] = 0x20;		// Read Single Block Command Code

            if ((RequestFlags & 0x20) == 0x20)
            {
                for (int i = 0; i < 8; i++)
                    cCommBuf[11 - i] = tabItem.uid[i];
            }

            cCommBuf[iBufLen - 1] = BlockNumber;

            ISOErrorCode = 0;
            errCode = FEISC_0xBF_ISOTranspCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, 88, cCommBuf, iBufLen, ucRspBuffer, iGetLen, 0);
            if (errCode == 149)
            {
                ISOErrorCode = ucRspBuffer[0];
            }
            else if (errCode == 0)
            {
                ResponseFlags = ucRspBuffer[0];
                if (ResponseFlags == 0)
                {
                    // With the option flag set, a security status byte comes before the data,
                    // shifting it by one.
                    if ((RequestFlags & 0x40) == 0x40)
                    {
                        SecurityStatus = ucRspBuffer[1];
                        iIndex++;
                    }

                    for (int i = 0; i < 8; i++)
                        MemoryData[i] = ucRspBuffer[1 + iIndex + i];
                }
            }

            return errCode;
        }

        /// <summary>
        /// Custom block read that also returns 2 integrity bytes after the 8 data bytes.
        /// </summary>
        public int  CustomReadBlock(
                                                byte RequestFlags,
                                                byte BlockNumber,
                                                out Byte ResponseFlags,
                                                out byte SecurityStatus,
                                                out Byte[] MemoryData,
                                                out Byte[] IntegrityBytes)
        {
            ResponseFlags = 0;
            SecurityStatus = 0;
            MemoryData = new byte[8];
            IntegrityBytes = new byte[2];

            if ((RequestFlags & 0x30) == 0x30)
                return -106;

            if (BlockNumber < 0 || BlockNumber > 18)
                return -106;

            int errCode;

            int iBufLen = 6; // flags, command code, IC mfg code, cmd extension, block number
            if ((RequestFlags & 0x20) == 0x20)
            {
                iBufLen += 8;
            }

            byte[] cCommBuf = new byte[iBufLen]; // holds the command buffer
            int[] iGetLen = new int[1];

            byte[] ucRspBuffer = new byte[256]; //initialize response buffer
            int iIndex = 0;
            

            cCommBuf[0] = 0x02; // Flags
            cCommBuf[1] = 0x1F; // Command Code

            cCommBuf[2] = (byte)(RequestFlags & 0x73); // Flags               
            cCommBuf[3] = 0xA4;		// Custom Command Code
            cCommBuf[4] = 0x2B;		// IC - Manufacturer-code

            if ((RequestFlags & 0x20) == 0x20)
            {
                for (int i = 0; i < 8; i++)
                    cCommBuf[12 - i] = tabItem.uid[i];
            }

            cCommBuf[iBufLen - 1] = BlockNumber;

            ISOErrorCode = 0;
            errCode = FEISC_0xBF_ISOTranspCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 1, 104, cCommBuf, iBufLen, ucRspBuffer, iGetLen, 0);
            if (errCode == 149)
            {
                ISOErrorCode = ucRspBuffer[0];
            }
            else if (errCode == 0)
            {
                ResponseFlags = ucRspBuffer[0];

                if (ResponseFlags == 0)
                {
                    if ((RequestFlags & 0x40) == 0x40)
                    {
                        SecurityStatus = ucRspBuffer[1];
                        iIndex++;
                    }

                    for (int i = 0; i < 8; i++)
                        MemoryData[i] = ucRspBuffer[1 + iIndex + i];

                    // Integrity bytes follow the data and are shifted by one when the security
                    // status byte is present.
                    IntegrityBytes[0] = ucRspBuffer[9 + iIndex];
                    IntegrityBytes[1] = ucRspBuffer[10 + iIndex];
                }
            }
            return errCode;
        }

        /// <summary>
        /// Asks the chip for a 20-byte MAC over a page (0 to 4), using the current challenge.
        /// Compare the result with UserComputePageMAC using that same challenge.
        /// </summary>
        public int  ComputePageMAC(
                                          byte RequestFlags,
                                          byte PageNumber,
                                          out Byte ResponseFlags,
                                          out byte PageCRCStatus,
                                          out Byte[] MAC)
        {
            ResponseFlags = 0;
            PageCRCStatus = 0;
            MAC = new byte[20];

            if ((RequestFlags & 0x30) == 0x30)
                return -106;

            if (PageNumber < 0 || PageNumber > 4)
                return -106;

            int errCode;

            int iBufLen = 11;	// flags, command code, IC mfg code, cmd extension, page number, 5 bytes challenge
            if ((RequestFlags & 0x20) == 0x20)
            {
                iBufLen += 8;
            }

            byte[] cCommBuf = new byte[iBufLen]; // holds the command buffer
            int[] iGetLen = new int[1];

            byte[] ucRspBuffer = new byte[256]; //initialize response buffer

            cCommBuf[0] = 0x02; // Flags
            // The outer command code depends on whether the tag is marked as selected.
            if (tabItem.isSelected)
            {
                cCommBuf[1] = 0x41; // Command Code if selected
            }
            else
               cCommBuf[1] = 0x45; // Command Code


            cCommBuf[2] = (byte)(RequestFlags & 0x33); // Flags               
            cCommBuf[3] = 0xA5;		// Custom Command Code
            cCommBuf[4] = 0x2B;		// IC - Manufacturer-code

            if ((RequestFlags & 0x20) == 0x20)
            {
                for (int i = 0; i < 8; i++)
                    cCommBuf[12 - i] = tabItem.uid[i];
            }

            // The page number is followed by the 5 challenge bytes at the end of the frame.
            cCommBuf[iBufLen - 6] = PageNumber;
            for (int i = 0; i < 5; i++)
                cCommBuf[iBufLen - 5 + i] = ucChallenge[i];

            ISOErrorCode = 0;
            errCode = FEISC_0xBF_ISOTranspCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), 2, 192, cCommBuf, iBufLen, ucRspBuffer, iGetLen, 0);
            if (errCode == 149)
            {
                ISOErrorCode = ucRspBuffer[0];
            }
            else if (errCode == 0)
            {
                ResponseFlags = ucRspBuffer[0];
                if (ResponseFlags == 0)
                {
                    PageCRCStatus = ucRspBuffer[1];
                    // On success the response holds the flags, the page CRC status, then the 20
                    // MAC bytes from offset 2.
                    for (int i = 0; i < 20; i++)
                        MAC[i] = ucRspBuffer[2 + i];
                }
            }
            return errCode;
        }
    }
}

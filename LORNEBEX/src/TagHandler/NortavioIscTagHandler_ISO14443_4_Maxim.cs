/*
 * Defines a reader-side handler for Maxim tags on ISO 14443 Type B, with the command codes and
 * error codes those tags use. Each command is built as a byte array whose first byte is the
 * command code and sent with Apdu from the base class. The reply's first byte is an indicator:
 * zero means success and the payload follows, while any other value is an error code that
 * GetErrorText can turn into text. The public constructor fixes the reader-table label at 60, and
 * the internal one lets subclasses pass their own.
 */
using System;

namespace LORNEBEX.TagHandler
{
    public class NortavioIscTagHandler_ISO14443_4_Maxim : NortavioIscTagHandler_ISO14443_4
    {
        /// <summary>
        /// Labels passed to the base constructor as the tag handler type. 60 is used by this
        /// class's public constructor, and 61 by the public constructors of both the MAX66000 and
        /// MAX66040 subclasses.
        /// </summary>
        protected const uint LABEL_READER_TABLE_ISO14443_4_MAXIM = 60;
        protected const uint LABEL_READER_TABLE_ISO14443_4_MAXIM_MAX66000 = 61;

        /// <summary>
        /// Method return codes. Zero means Apdu succeeded, even when the tag itself reported an
        /// error in the indicator byte. The value -106 is returned by the MAX66040 GenerateSecret
        /// when it rejects a control byte.
        /// </summary>
        protected const int NORTAVIO_ISC_ERROR_OK = 0;
        protected const int NORTAVIO_ISC_ERROR_PARAMETER = -106;

        /// <summary>
        /// Command codes, each placed in byte 0 of the request array handed to Apdu.
        /// </summary>
        protected const byte IDD_ISO14443_4_MAXIM_READ_SINGLE_BLOCK = 0x20;
        protected const byte IDD_ISO14443_4_MAXIM_WRITE_SINGLE_BLOCK = 0x21;
        protected const byte IDD_ISO14443_4_MAXIM_LOCK_BLOCK = 0x22;
        protected const byte IDD_ISO14443_4_MAXIM_WRITE_AFI = 0x27;
        protected const byte IDD_ISO14443_4_MAXIM_LOCK_AFI = 0x28;
        protected const byte IDD_ISO14443_4_MAXIM_GET_SYSTEM_INFO = 0x2B;
        protected const byte IDD_ISO14443_4_MAXIM_GET_UID = 0x30;
        protected const byte IDD_ISO14443_4_MAXIM_GENERATE_SECRET = 0xA0;
        protected const byte IDD_ISO14443_4_MAXIM_WRITE_BUFFER = 0xA1;
        protected const byte IDD_ISO14443_4_MAXIM_READ_BUFFER = 0xA2;
        protected const byte IDD_ISO14443_4_MAXIM_COPY_BUFFER = 0xA3;
        protected const byte IDD_ISO14443_4_MAXIM_CUSTOM_READ_BLOCK = 0xA4;
        protected const byte IDD_ISO14443_4_MAXIM_COMPUTE_PAGE_MAC = 0xA5;
        protected const byte IDD_ISO14443_4_MAXIM_READ_SINGLE_BLOCK_WITH_BLOCK_SECURITY = 0xB0;
        protected const byte IDD_ISO14443_4_MAXIM_CUSTOM_READ_BLOCK_WITH_BLOCK_SECURITY = 0xB4;

        /// <summary>
        /// Error codes the tag returns in the indicator byte (reply byte 0) when a command fails.
        /// </summary>
        private const byte IDD_ISO14443_4_MAXIM_ERROR_LOCKED_BLOCK_WRITE_PROTECTED = 0x01;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_LOCKED_BLOCK_READ_PROTECTED = 0x02;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_LOCKED_BLOCK_READ_WRITE_PROTECTED = 0x03;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_INVALID_BLOCK_NO = 0x10;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_ALREADY_LOCKED = 0x11;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_WRITE_ACCESS = 0x12;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_GENERATE_SECRET = 0x13;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_COMPUTATION_CRC = 0x50;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_CONTROL_BYTE = 0xA0;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_SECRET_NOT_LOCKED = 0xA1;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_INVALID_PAGE_NUMBER = 0xA2;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_NO_DATA = 0xA3;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_BLOCK_MISMATCH = 0xA4;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_INVALID_MAC = 0xA6;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_CORRUPTED = 0xA7;
        private const byte IDD_ISO14443_4_MAXIM_ERROR_SECRET_NOT_LOCKED_CRC = 0xA8;

        public NortavioIscTagHandler_ISO14443_4_Maxim
            (
            NortavioIscReader iscReader,
            NortavioIsoTableItem tabItem
            )
            : base(iscReader, LABEL_READER_TABLE_ISO14443_4_MAXIM, tabItem)
        {
            // Human-readable name for this tag type, set in both constructors.
            this.tagName = "ISO 14443 Type B : Maxim";
        }

        /// <summary>
        /// Lets a subclass pass its own reader-table label while keeping this class's name and
        /// commands.
        /// </summary>
        internal NortavioIscTagHandler_ISO14443_4_Maxim
            (
            NortavioIscReader iscReader,
            uint tagHandlerType,
            NortavioIsoTableItem tabItem
            )
            : base(iscReader, tagHandlerType, tabItem)
        {
            this.tagName = "ISO 14443 Type B : Maxim";
        }

        /// <summary>
        /// Sends the one-byte system-info request and splits the reply into fields. Reply layout:
        /// byte 0 indicator, byte 1 info flags, bytes 2–9 UID, 10 U1, 11 AFI, 12 block count, 13
        /// block size, 14 IC reference.
        /// </summary>
        public int GetSystemInformation
            (
            out byte Indicator,
            out byte InfoFlags,
            out byte[] UID,
            out byte U1,
            out byte AFI,
            out byte NumberOfBlocks,
            out byte MemoryBlockSize,
            out byte IcReference
            )
        {
            // Out parameters get defaults first, so they hold zero or null whenever the reply is
            // empty or reports an error.
            Indicator = 0;
            InfoFlags = 0;
            UID = null;
            U1 = 0;
            AFI = 0;
            NumberOfBlocks = 0;
            MemoryBlockSize = 0;
            IcReference = 0;

            byte[] DataBlockData = new byte[1];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_GET_SYSTEM_INFO;
            // Apdu assigns Data through its out parameter, so the length checked below is the
            // length of the reply, not 256.
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            // An empty reply leaves every output at its default and still returns OK.
            if (Data.Length > 0)
            {
                Indicator = Data[0];
                // A non-zero indicator is a tag error code. The outputs stay at their defaults
                // while the method still returns OK, so callers must check Indicator as well as
                // the return value.
                if (Indicator == 0)
                {
                    InfoFlags = Data[1];
                    UID = new byte[8];
                    // Copies the 8 UID bytes from reply offsets 2 through 9.
                    for (int i = 0; i < 8; i++)
                    {
                        UID[i] = Data[2 + i];
                    }
                    U1 = Data[10];
                    AFI = Data[11];
                    NumberOfBlocks = Data[12];
                    MemoryBlockSize = Data[13];
                    IcReference = Data[14];
                }
            }
            return NORTAVIO_ISC_ERROR_OK;
        }


        /// <summary>
        /// Requests the tag's UID. The reply holds the indicator in byte 0 and the 8 UID bytes in
        /// bytes 1–8; UID stays null on an empty reply or a non-zero indicator.
        /// </summary>
        public int GetUID
            (
            out byte Indicator,
            out byte[] UID
            )
        {
            Indicator = 0;
            UID = null;

            byte[] DataBlockData = new byte[1];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_GET_UID;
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
                    UID = new byte[8];
                    for (int i = 0; i < 8; i++)
                    {
                        UID[i] = Data[1 + i];
                    }
                }
            }
            return NORTAVIO_ISC_ERROR_OK;
        }


        /// <summary>
        /// Maps an indicator error code to a description. Codes 0x01–0x03 report the lock state of
        /// a block, 0x10–0x13 and 0x50 general faults, and 0xA0–0xA8 faults of the secret, MAC and
        /// buffer commands.
        /// </summary>
        private string GetErrorText(byte ErrorCode)
        {
            switch (ErrorCode)
            {
                case IDD_ISO14443_4_MAXIM_ERROR_LOCKED_BLOCK_WRITE_PROTECTED:
                    return "The memory block is write protected";

                case IDD_ISO14443_4_MAXIM_ERROR_LOCKED_BLOCK_READ_PROTECTED:
                    return "The memory block is read protected";

                case IDD_ISO14443_4_MAXIM_ERROR_LOCKED_BLOCK_READ_WRITE_PROTECTED:
                    return "The memory block is read protected and write protected";

                case IDD_ISO14443_4_MAXIM_ERROR_COMPUTATION_CRC:
                    return "The memory page involved in the computation did not end with a correct 8-bit CRC";

                case IDD_ISO14443_4_MAXIM_ERROR_INVALID_BLOCK_NO:
                    return "Invalid block number";

                case IDD_ISO14443_4_MAXIM_ERROR_ALREADY_LOCKED:
                    return "Already locked";

                case IDD_ISO14443_4_MAXIM_ERROR_WRITE_ACCESS:
                    return "Write access failed because block is locked";

                case IDD_ISO14443_4_MAXIM_ERROR_GENERATE_SECRET:
                    return "Power failure during generate secret";

                case IDD_ISO14443_4_MAXIM_ERROR_CONTROL_BYTE:
                    return "Invalid generate secret control code";

                case IDD_ISO14443_4_MAXIM_ERROR_SECRET_NOT_LOCKED:
                    return "The computed secret was not locked because secret locking was not enabled";

                case IDD_ISO14443_4_MAXIM_ERROR_INVALID_PAGE_NUMBER:
                    return "Invalid compute page MAC page number";

                case IDD_ISO14443_4_MAXIM_ERROR_NO_DATA:
                    return "No valid data in read/write buffer";

                case IDD_ISO14443_4_MAXIM_ERROR_BLOCK_MISMATCH:
                    return "Copy buffer block number mismatch";

                case IDD_ISO14443_4_MAXIM_ERROR_INVALID_MAC:
                    return "Copy buffer invalid MAC";

                case IDD_ISO14443_4_MAXIM_ERROR_CORRUPTED:
                    return "Secret in memory corrupted";

                case IDD_ISO14443_4_MAXIM_ERROR_SECRET_NOT_LOCKED_CRC:
                    return "The computed secret was not locked because secret locking was not enabled in conjunction with 8-bit page CRC";
                // Zero and any unlisted code give an empty string.
                default:
                    return "";
            }
        }
    }
}

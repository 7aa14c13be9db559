/*
 * Wraps tag commands for one reader in methods that each build a short request, send it through
 * the inherited Apdu call and unpack the reply. The request starts with a command code constant
 * from the base class, followed by that command's arguments. Each method first fills its out
 * values with zeroed defaults, so callers still get them when Apdu fails and the method returns
 * its error code early. When the transport succeeds, the first reply byte becomes Indicator, and
 * further bytes are copied only when it is zero. The methods keep no state of their own, so they
 * can be called in any order.
 */
using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Handler for the MAX66020. It also registers under the MAX66000 label, so table lookups by
    /// label do not tell these tags apart.
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_4_Maxim_MAX66020 : NortavioIscTagHandler_ISO14443_4_Maxim
    {
        /// <summary>
        /// The handler type passed to the base is the fixed MAX66000 label. The tag name is
        /// assigned after the base constructor runs, so it replaces any name the base set.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_4_Maxim_MAX66020
            (
            NortavioIscReader iscReader,
            NortavioIsoTableItem tabItem
            )
            : base(iscReader, LABEL_READER_TABLE_ISO14443_4_MAXIM_MAX66000, tabItem)
        {
            this.tagName = "ISO 14443 Type B : Maxim MAX66020";
        }


        /// <summary>
        /// Works like the public constructor but takes the handler type from the caller instead of
        /// the fixed label. The tag name is still set to the MAX66020 text.
        /// </summary>
        internal NortavioIscTagHandler_ISO14443_4_Maxim_MAX66020
            (
            NortavioIscReader iscReader,
            uint tagHandlerType,
            NortavioIsoTableItem tabItem
            )
            : base(iscReader, tagHandlerType, tabItem)
        {
            this.tagName = "ISO 14443 Type B : Maxim MAX66020";
        }

        /// <summary>
        /// Reads one 8-byte block. As with the other reads here, the data bytes are copied only
        /// when Indicator is zero; otherwise MemoryData stays zeroed.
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
            // This buffer is discarded, because Apdu must assign its out argument, so the 256 size
            // places no bound on the reply.
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_READ_SINGLE_BLOCK;
            DataBlockData[1] = BlockNumber;
            // The request is two bytes: the command code at offset 0 and the block number at
            // offset 1.
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            // A successful response is assumed to hold at least 9 bytes; a shorter one throws
            // IndexOutOfRangeException.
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
            // Returns OK even when Indicator is nonzero, so callers must check Indicator to learn
            // the tag's own result; MemoryData is then all zeros.
            return NORTAVIO_ISC_ERROR_OK;
        }

        /// <summary>
        /// Response on success: indicator, security status byte, then 8 data bytes.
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
            // On success the status byte is at offset 1 and data at offsets 2 through 9, so a
            // reply shorter than 10 bytes throws IndexOutOfRangeException.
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
        /// Response on success: indicator, 8 data bytes, then 2 integrity bytes at offsets 9 and
        /// 10.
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
            // With data at offsets 1 to 8 and integrity bytes at 9 and 10, a successful reply
            // needs at least 11 bytes or the copy throws.
            if (Data.Length > 0)
            {
                Indicator = Data[0];
                if (Indicator == 0)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        MemoryData[i] = Data[1 + i];
                    }
                    IntegrityBytes[0] = Data[9];
                    IntegrityBytes[1] = Data[10];
                }
            }
            return NORTAVIO_ISC_ERROR_OK;
        }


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
            // The only argument is the new AFI value in byte 1. Nothing past the indicator byte is
            // read from the reply.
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


        public int LockAFI
            (
            out byte Indicator
            )
        {
            Indicator = 0;

            // A one-byte request holding only the command code, since this command takes no
            // arguments.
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


        /// <summary>
        /// NewBlockData must hold at least 8 bytes; only the first 8 are sent and a shorter array
        /// throws before anything is sent.
        /// </summary>
        public int WriteSingleBlock
            (
            byte BlockNumber,
            byte[] NewBlockData,
            out byte Indicator
            )
        {
            Indicator = 0;

            // The request is ten bytes: command code at offset 0, block number at offset 1 and the
            // eight new data bytes at offsets 2 through 9.
            byte[] DataBlockData = new byte[10];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_WRITE_SINGLE_BLOCK;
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
            // retCode is OK at this point, so this matches the other methods. The tag's outcome is
            // only in Indicator.
            return retCode;
        }

        /// <summary>
        /// Locking is permanent on the tag; a second lock reports the already-locked code in
        /// Indicator.
        /// </summary>
        public int LockBlock
            (
            byte BlockNumber,
            out byte Indicator
            )
        {
            Indicator = 0;

            byte[] DataBlockData = new byte[2];
            byte[] Data = new byte[256];

            DataBlockData[0] = IDD_ISO14443_4_MAXIM_LOCK_BLOCK;
            DataBlockData[1] = BlockNumber;
            // As with the write, the reply's first byte is the tag's status. A nonzero Indicator
            // still yields an OK return code.
            int retCode = Apdu(DataBlockData, out Data);
            if (retCode != NORTAVIO_ISC_ERROR_OK)
            {
                return retCode;
            }
            if (Data.Length > 0)
            {
                Indicator = Data[0];
            }
            return retCode;
        }
    }
}

/*
 * Adds block read, block write and byte write for a vendor's ISO 15693 tags, all sent through
 * reader protocol 0xB1. Each method builds the request in the same order. It sets a command byte
 * and clears the mode field. It picks non-addressed, selected or addressed mode, adding the UID
 * only when addressed. It then sets block parameters and a final byte of 0x05 before calling
 * SendProtocol. After success, Read takes the block size, security status and data from this tag's
 * table entry. The write methods store the failing block address in errorDBAddress for return
 * codes 3 and 149. For 149, every method stores the tag's own error byte in ISOErrorCode.
 */
using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// This class performs tag operations for ISO 15693 : Infineon my-d.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_Infineon : NortavioIscTagHandler_ISO15693
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iscReader">LORNEBEX.isc ReaderModul</param>
        /// <param name="tabItem">LORNEBEX.isc TableItem</param>
        public NortavioIscTagHandler_ISO15693_Infineon(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, (UInt32)NortavioTagHandlerType.ISO15693_Infineon, tabItem)
        {
            tagName = "ISO 15693 : Infineon";
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iscReader">LORNEBEX.isc ReaderModul</param>
        /// <param name="tagHandlerType">LORNEBEX.isc.NortavioIscTagHandlerType</param>
        /// <param name="tabItem">LORNEBEX.isc TableItem</param>
        internal NortavioIscTagHandler_ISO15693_Infineon(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : Infineon";
        }


        /// <summary>
        /// Read data from block(s).
        /// </summary>
        /// <param name="FirstDataBlock">The address of the first block to read.</param>
        /// <param name="NoOfDataBlock">Number of consecutive blocks to read.</param>
        /// <param name="BlockSize">The size of one block in bytes.</param>
        /// <param name="SecurityStatus">Security status of the block(s).</param>
        /// <param name="Data">Data of the block(s).</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 Read(Byte FirstDataBlock,
                          Byte NoOfDataBlock, 
                          out Byte BlockSize, 
                          out Byte[] SecurityStatus, 
                          out Byte[] Data)
        {
            // Holds the block count the reader reports back. The table reads below use it instead
            // of NoOfDataBlock, so the returned arrays cover the blocks the reader actually
            // reports.
            Byte NoDB = 0;
            Int32 iErrorCode = 0;

            // Outputs are reset first, so any failure returns 0 and null.
            BlockSize = 0;
            SecurityStatus = null;
            Data = null;

            iscReader.SetData("03 10 11 00 01 00 00", (byte)0x10);
            // The mode field is cleared to 0 first, and the branch below then writes the mode for
            // this request.
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else
            {
                // Selected mode sends no UID. Only the addressed branch supplies the tag's UID.
                if (tabItem.isSelected == true)
                {
                    iscReader.SetData("03 10 11 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected);
                }
                else
                {
                    iscReader.SetData("03 10 11 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                    iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
                }
            }
            // The first block and the count must be set before the final byte and SendProtocol,
            // because they travel with that request.
            iscReader.SetData("03 10 12 28 01 00 00", FirstDataBlock);
            iscReader.SetData("03 10 12 29 01 00 00", NoOfDataBlock);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x05);

            ISOErrorCode = 0;
            // On 0 the results are fetched. On 149 the tag's error byte is read. Any other code is
            // returned with the outputs still 0 and null.
            iErrorCode = iscReader.SendProtocol(0xB1); 
            if (iErrorCode == 0)
            {
                //
                // Get data
                //
                iscReader.GetData("03 10 17 28 01 00 00", out NoDB);
                iscReader.GetData("03 10 17 29 01 00 00", out BlockSize);
                // For example, FirstDataBlock 4 with a reported count of 3 fetches security status
                // and data for blocks 4 to 6 of this tag's table entry.
                iscReader.GetTableData((int)tabItem.tabIndex, 0x02, 0x04000003, (int)FirstDataBlock, NoDB, out SecurityStatus);
                iscReader.GetTableData((int)tabItem.tabIndex, 0x02, 0x04000001, (int)FirstDataBlock, NoDB, out Data);
            }
            else if (iErrorCode == 149)
            {
                // ISOErrorCode was reset to 0 before sending, so after any code other than 149 it
                // stays 0.
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Write data to block(s).
        /// </summary>
        /// <param name="FirstDataBlock">The address of the first block to write.</param>
        /// <param name="NoOfDataBlock">Number of consecutive blocks to write.</param>
        /// <param name="BlockSize">The size of one block in bytes.</param>
        /// <param name="Data">Data to be written to the block(s).</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 Write(Byte FirstDataBlock,
                           Byte NoOfDataBlock, 
                           Byte BlockSize,
                           Byte[] Data)
        {
            // Uses the same request order as Read with command byte 0x30, and also supplies the
            // block size and the data to write.
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0x30);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else
            {
                if (tabItem.isSelected == true)
                {
                    iscReader.SetData("03 10 11 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected);
                }
                else
                {
                    iscReader.SetData("03 10 11 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                    iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
                }
            }
            iscReader.SetData("03 10 12 28 01 00 00", FirstDataBlock);
            iscReader.SetData("03 10 12 29 01 00 00", NoOfDataBlock);
            // The block size goes both into the request parameters and into this tag's table
            // entry. The table entry must be set before the data is placed into the table starting
            // at FirstDataBlock.
            iscReader.SetData("03 10 13 00 01 00 00", BlockSize);

            iscReader.SetTableData((int)tabItem.tabIndex, 0x02, 0x04000004, BlockSize);
            iscReader.SetTableData((int)tabItem.tabIndex, 0x02, 0x04000002, (int)FirstDataBlock, (int)NoOfDataBlock, BlockSize, Data);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x05);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB1); 
            // Code 3 reads only the failing block address. Code 149 reads both the tag's error
            // byte and that address. errorDBAddress is left as it was for every other code.
            if (iErrorCode == 3)
            {
                iscReader.GetData("03 10 17 27 01 00 00", out errorDBAddress);
            }
            else if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
                iscReader.GetData("03 10 17 27 01 00 00", out errorDBAddress);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Write byte data to block.
        /// </summary>
        /// <param name="FirstDataBlock">The address of the first block to write.</param>
        /// <param name="NoOfDataBlock">Number of consecutive blocks to write.</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 WriteByte(Byte FirstDataBlock, Byte NoOfDataBlock)
        {
            // Same as Write with command byte 0x90, but without a block size or data; only the
            // block range goes into the request.
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0x90);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else
            {
                if (tabItem.isSelected == true)
                {
                    iscReader.SetData("03 10 11 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected);
                }
                else
                {
                    iscReader.SetData("03 10 11 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                    iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
                }
            }
            iscReader.SetData("03 10 12 28 01 00 00", FirstDataBlock);
            iscReader.SetData("03 10 12 29 01 00 00", NoOfDataBlock);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x05);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB1); 
            // Errors are handled the same way as in Write.
            if (iErrorCode == 3)
            {
                iscReader.GetData("03 10 17 27 01 00 00", out errorDBAddress);
            }
            else if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
                iscReader.GetData("03 10 17 27 01 00 00", out errorDBAddress);
            }

            return iErrorCode;
        }
    }
}

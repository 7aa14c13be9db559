using System;
using System.Runtime.InteropServices;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// M24LR64-R handler. It overrides the block commands of reader protocol 0xB0 to use extended
    /// addressing, and it adds the sector-password commands through protocol 0xB1.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_STM_M24LR64R : NortavioIscTagHandler_ISO15693_STM
    {
        public NortavioIscTagHandler_ISO15693_STM_M24LR64R(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            :
            base(iscReader, 0xE00202C0u, tabItem)
        {
            tagName = "ISO 15693 : STM M24LR64-R";
        }

        internal NortavioIscTagHandler_ISO15693_STM_M24LR64R(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            :
            base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : STM M24LR64-R";
        }


        /// <summary>
        /// This command reads the selected block and reports the content within the response.
        /// If Option_Flag is set, the security status byte is returned if the reset-to-ready indication (RF_DISABLE_KILL and LOCK_KILL) is inactive.
        /// </summary>
        /// <param name="FirstDataBlock">Block address where the data block read should start (LSB-first)</param>
        /// <param name="NoOfDataBlocks">No of data blocks to read</param>
        /// <param name="BlockSize">Block size in Bytes</param>
        /// <param name="SecurityStatus">Bit mask with block security status</param>
        /// <param name="Data">Data of data blocks</param>
        /// <returns>Error code (0 = no error)</returns>
        public override int ReadMultipleBlocks(UInt32 FirstDataBlock, UInt32 NoOfDataBlocks, out UInt32 BlockSize, out byte[] SecurityStatus, out byte[] Data)
        {
            // The value 3 selects the block-size setting that this tag family needs. It is written
            // into the request before the block address is set.
            uint block_size = 3;

            // The out values are cleared first, so when a call fails the caller gets 0 or null,
            // never stale data.
            BlockSize = 0;
            SecurityStatus = null;
            Data = null;

            iscReader.SetData("03 10 08 01 01 00 00", (byte)0);
            // This flag is set on every 0xB0 command in this class. Its position at the start of
            // the request setup is part of the fixed sequence.
            iscReader.SetData("03 10 08 01 01 05 01", true);

            if (nonAddressedMode) iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            else
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                // If the UID is not 8 bytes long, a flag and the UID length must be set before the
                // UID itself is written.
                if (tabItem.uid.Length != 8)
                {
                    iscReader.SetData("03 10 08 01 01 04 01", true);
                    iscReader.SetData("03 10 09 00 01 00 00", (long)tabItem.uid.Length);
                }
                iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
            }

            iscReader.SetData("03 10 09 01 01 00 00", (byte)0);
            iscReader.SetData("03 10 09 01 01 00 02", block_size);

            //Request Flags:
            iscReader.SetData("03 10 09 02 02 00 00", FirstDataBlock);
            iscReader.SetData("03 10 09 04 01 00 00", NoOfDataBlocks);
            // ISO command 0x23 is Read Multiple Blocks. The command byte is written last, after
            // all parameters.
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x23);

            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB0);
            // On the 0xB0 path the ISO error code is read from a different field than on the 0xB1
            // path.
            if (result == 0x95)
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);
            if (result == 0)
            {
                // Results are read from the table only when the status is 0. After a failure the
                // out values stay 0 or null.
                iscReader.GetTableData((int)tabItem.tabIndex, 2, 0x04000004L, out BlockSize);
                iscReader.GetTableData((int)tabItem.tabIndex, 2, 0x04000003L, (int)FirstDataBlock, (int)NoOfDataBlocks, out SecurityStatus);
                iscReader.GetTableData((int)tabItem.tabIndex, 2, 0x04000001L, (int)FirstDataBlock, (int)NoOfDataBlocks, out Data);
            }

            return result;
        }


        /// <summary>
        /// This command writes the data included in the request to the selected block(s) and checks, if a lock bit for the selected
        /// block is set. If the selected block is locked, it cannot be modified (it should  not be written to).
        /// The answer format is the same as Write_Single_Block.
        /// </summary>
        /// <param name="FirstDataBlock">Block address where the data writing should start (LSB-first)</param>
        /// <param name="NoOfDataBlocks">No of data blocks to be written</param>
        /// <param name="BlockSize">Block size in Bytes</param>
        /// <param name="Data">Data of data blocks</param>
        /// <returns>Error code (0 = no error)</returns>
        public override int WriteMultipleBlocks(UInt32 FirstDataBlock, UInt32 NoOfDataBlocks, UInt32 BlockSize, byte[] Data)
        {
            // The value 3 selects the block-size setting for this tag family.
            uint block_size = 3;

            // Guard on the table buffer. For example, starting at block 10 with 5 blocks of 4
            // bytes needs 60 bytes of txPubData, otherwise the method returns -104. The sum is
            // unsigned and can wrap around for very large inputs.
            if ((FirstDataBlock + NoOfDataBlocks) * BlockSize > tabItem.txPubData.Length)
                return -104;

            iscReader.SetData("03 10 08 01 01 00 00", (byte)0);
            iscReader.SetData("03 10 08 01 01 05 01", true);

            if (nonAddressedMode) iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            else
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                if (tabItem.uid.Length != 8)
                {
                    iscReader.SetData("03 10 08 01 01 04 01", true);
                    iscReader.SetData("03 10 09 00 01 00 00", (long)tabItem.uid.Length);
                }
                iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
            }

            iscReader.SetData("03 10 09 01 01 00 00", (byte)0);
            iscReader.SetData("03 10 09 01 01 00 02", block_size);

            //Request Flags:
            iscReader.SetData("03 10 09 02 02 00 00", FirstDataBlock);
            iscReader.SetData("03 10 09 04 01 00 00", NoOfDataBlocks);
            // BlockSize is truncated to one byte in the request.
            iscReader.SetData("03 10 09 05 01 00 00", (byte)BlockSize);
            // ISO command 0x24 is Write Multiple Blocks.
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x24);

            /*  Tag data:
                - Blocks (0..n)
                    - n * blockData[m:3+BlockSize]
            */

            iscReader.SetTableData((int)tabItem.tabIndex, 2, 0x04000004L, BlockSize);
            // The data is copied into the table before the send, because the protocol takes its
            // block data from the table.
            iscReader.SetTableData((int)tabItem.tabIndex, 2, 0x04000002L, (int)FirstDataBlock, (int)NoOfDataBlocks, (int)BlockSize, Data);
            int result = iscReader.SendProtocol((byte)0xB0);
            // For status 3, the address of the failing block is stored in errorDBAddress.
            // ISOErrorCode is not reset or read here.
            if (result == 3)
            {
                //Response Flags:
                iscReader.GetData("03 10 10 04 02 00 00", out errorDBAddress);
            }
            return result;
        }
        /// <summary>
        /// This command represents the fundamental locking mechanism of the device.
        /// This command is used to permanently lock a specified number of memory blocks (starting at the block defined as ‘first block’)
        /// against data writing.
        /// The answer format is the same than Write_Single_Block command.
        /// </summary>
        /// <param name="FirstDataBlock">Block address where the data block read should start (LSB first)</param>
        /// <param name="NoOfDataBlocks">No of data blocks to read</param>
        /// <returns>Error code (0 = no error)</returns>
        public override int LockMultipleBlocks(UInt32 FirstDataBlock, UInt32 NoOfDataBlocks)
        {
            uint block_size = 3;

            iscReader.SetData("03 10 08 01 01 00 00", (byte)0);
            iscReader.SetData("03 10 08 01 01 05 01", true);

            if (nonAddressedMode) iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            else
            {
                // When the tag is selected, mode 2 is used and no UID is sent. The UID-length flag
                // is set only in addressed mode.
                if (tabItem.isSelected) iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected);
                else
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                    iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
                    if (tabItem.uid.Length != 8)
                    {
                        iscReader.SetData("03 10 08 01 01 04 01", true);
                        iscReader.SetData("03 10 09 00 01 00 00", (long)tabItem.uid.Length);
                    }
                }
            }

            iscReader.SetData("03 10 09 01 01 00 00", (byte)0);
            iscReader.SetData("03 10 09 01 01 00 02", block_size);

            iscReader.SetData("03 10 09 02 02 00 00", FirstDataBlock);
            iscReader.SetData("03 10 09 04 01 00 00", NoOfDataBlocks);
            // ISO command 0x22 is Lock Blocks. The lock is permanent.
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x22);

            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB0);
            if (result == 0x95)
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);

            return result;
        }

        /// <summary>
        /// This command retrieves the security status of the specified data block numbers.
        /// </summary>
        /// <param name="FirstDataBlock">Block address where the data block read should start (LSB first)</param>
        /// <param name="NoOfDataBlocks">No of data blocks to read</param>
        /// <param name="SecurityStatus">Bit mask with block security status</param>
        /// <returns>Error code (0 = no error)</returns>
        public override int GetMultipleBlockSecurityStatus(UInt32 FirstDataBlock, UInt32 NoOfDataBlocks, out byte[] SecurityStatus)
        {
            SecurityStatus = null;
            uint block_size = 3;

            iscReader.SetData("03 10 08 01 01 00 00", (byte)0);
            iscReader.SetData("03 10 08 01 01 05 01", true);

            if (nonAddressedMode) iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            else
            {
                // Unlike the read and write commands, this one never sets the UID-length flag, so
                // it assumes a UID of 8 bytes.
                if (tabItem.isSelected) iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected);
                else
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                    iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
                }
            }

            iscReader.SetData("03 10 09 01 01 00 00", (byte)0);
            iscReader.SetData("03 10 09 01 01 00 02", block_size);

            //Request Flags:
            iscReader.SetData("03 10 09 02 02 00 00", FirstDataBlock);
            iscReader.SetData("03 10 09 04 01 00 00", NoOfDataBlocks);
            // ISO command 0x2C is Get Multiple Block Security Status. SecurityStatus is filled
            // only when the status is 0.
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x2C);

            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB0);
            if (result == 0)
                iscReader.GetTableData((int)tabItem.tabIndex, 2, 0x04000003L, (int)FirstDataBlock, (int)NoOfDataBlocks, out SecurityStatus);
            else if (result == 0x95)
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);

            return result;
        }

        /// <summary>
        /// This command writes a sector password in order to write, read or modify password protected memory sectors. 
        /// If set, all other sector protections must be disabled while writing a new password. To verify the write operation, 
        /// a valid password must be presented using the Present-Sector-Password command before reading back the new value.
        /// In the event of a tag failing during the execution of this command, the state of RF_DISABLE_KILL and 
        /// LOCK_KILL register cannot be guaranteed.
        /// The Lock indication shown in this state indicates that it is not possible to write into the block.
        /// </summary>
        /// <param name="PasswordNumber">Password number in range 0..7</param>
        /// <param name="Password">4 byte password as hex string</param>
        /// <returns>Error code (0 = no error)</returns>
        public int WriteSectorPassword(byte PasswordNumber, string Password)
        {
            // Command byte 0xB1 with a password number in the range 0..7. The value is not checked
            // here.
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xB1);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0);

            if (nonAddressedMode) iscReader.SetData("03 10 11 01 01 00 03", (byte)0);
            else
            {
                if (tabItem.isSelected) iscReader.SetData("03 10 11 01 01 00 03", (byte)2);
                else
                {
                    iscReader.SetData("03 10 11 01 01 00 03", (byte)1);
                    iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
                }
            }

            iscReader.SetData("03 10 12 14 01 00 00", PasswordNumber);
            iscReader.SetData("03 10 12 15 04 00 00", Password);

            iscReader.SetData("03 10 11 02 01 00 00", (byte)2);

            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB1);
            if (result == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return result;
        }

        /// <summary>
        /// This command sets the security level for a sector. The value of SectorNumber addresses the whole memory or a required 
        /// sector. The command allows also the protection of the selected sector and of future encompassed (higher) sectors, 
        /// if a higher sector number is selected. The protection configuration of a sector can only be changed to a lower 
        /// protection level by presenting a valid password. A continuous sector protection level up to the highest sector may 
        /// be selected. If not, the protection level of the sector with the lowest sector number determines the level of the 
        /// following areas, which might lead to undesired storage protection. After device reset, the sector protection level is
        /// restored to its default value.
        /// In the event of a tag failing during the execution of this command, the state of RF_DISABLE_KILL and LOCK_KILL register
        /// cannot be guaranteed.
        /// The Lock indication shown in this state indicates that it is not possible to write into the block.
        /// </summary>
        /// <param name="SectorNumber">SSD (0..8). 0x0 =  whole memory, 0x1 = lower bytes 0x0000 to 0x07FF, ..., 0x8=Configuration Block</param>
        /// <param name="SectorSecurityStatus">Bit mask with security status</param>
        /// <returns>Error code (0 = no error)</returns>
        public int LockSectorPassword(byte SectorNumber, byte SectorSecurityStatus)
        {
            // Command byte 0xB2 with parameter 2 selects the sector lock. SectorNumber 0 addresses
            // the whole memory, and 8 addresses the configuration block.
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xB2);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0);

            if (nonAddressedMode) iscReader.SetData("03 10 11 01 01 00 03", (byte)0);
            else
            {
                if (tabItem.isSelected) iscReader.SetData("03 10 11 01 01 00 03", (byte)2);
                else
                {
                    iscReader.SetData("03 10 11 01 01 00 03", (byte)1);
                    iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
                }
            }

            iscReader.SetData("03 10 12 19 01 00 00", (byte)2);
            iscReader.SetData("03 10 12 20 01 00 00", SectorNumber);
            iscReader.SetData("03 10 12 21 01 00 00", SectorSecurityStatus);

            iscReader.SetData("03 10 11 02 01 00 00", (byte)2);

            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB1);
            if (result == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);

            return result;
        }

        /// <summary>
        /// This command presents a sector password to the transponder.
        /// The password presented is compared with the sector passwords. If there is a match, the Sector-Security-Status
        /// for that field is removed.
        /// In the event of a tag failing during the execution of this command, the state of RF_DISABLE_KILL and 
        /// LOCK_KILL register cannot be guaranteed.
        /// </summary>
        /// <param name="PasswordNumber">Password number In range 0..7</param>
        /// <param name="Password">4byte password as hex string</param>
        /// <returns>Error code (0 = no error)</returns>
        public int PresentSectorPassword(byte PasswordNumber, string Password)
        {
            // Command byte 0xB3 presents a sector password. A match removes that sector's
            // protection until the device is reset.
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xB3);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0);

            if (nonAddressedMode) iscReader.SetData("03 10 11 01 01 00 03", (byte)0);
            else
            {
                if (tabItem.isSelected) iscReader.SetData("03 10 11 01 01 00 03", (byte)2);
                else
                {
                    iscReader.SetData("03 10 11 01 01 00 03", (byte)1);
                    iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
                }
            }
            iscReader.SetData("03 10 12 14 01 00 00", PasswordNumber);
            iscReader.SetData("03 10 12 15 04 00 00", Password);

            iscReader.SetData("03 10 11 02 01 00 00", (byte)2);

            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB1);
            if (result == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);

            return result;
        }
    }

}

namespace LORNEBEX.TagHandler
{
    using LORNEBEX;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The NortavioIscTagHandler class is the base class of the tag handler concept. 
    /// </summary>
    /// <remarks><para>It implements e.g. the protocol commands, which are directly reading and writing tag memory pages of ISO 18000-3 mode 3 transponders 
    /// and ISO 15693 transponders. The command structure always includes a Table Data Object (TDO), which is the transmission memory for these commands.</para>
    /// <para>The EPC (Electronic Product Code) standard from EPCglobal defines several air protocols. The EPC Class1 Generation2 (Class1Gen2) air protocol is based 
    /// on ISO 18000-6 type C. The NortavioIscTagHandler class supports the direct communication to ISO 15693 compliant chips, which are also working based on this air protocol.</para></remarks>
    /// <seealso cref="LORNEBEX.NortavioIscReader" />
    /// <seealso cref="LORNEBEX.NortavioIsoTableItem" />
    public class NortavioIscTagHandler
    {

        /// <summary>This value represents the LORNEBEX tag class "Basic transponders" which stands for transponders with unknown silicon chip type.</summary>
        public const uint TYPE_BASIC = 0x00000001;
        /// <summary>This value represents the LORNEBEX tag class "EPC transponders class 1 generation 2" which bundles the EPCglobal tags based on ISO 18000 Mode 6C silicon types.</summary>
        public const uint TYPE_EPC_CLASS1_GEN2 = 0x0000000A;

        /// <summary>This value represents the LORNEBEX tag class "ISO 14443 A/B transponders" which bundles the ISO transponders type A or B generally.</summary>
        public const uint TYPE_ISO14443 = 0x00000014;
        /// <summary>This value represents the LORNEBEX tag class "ISO 14443 A/B transponders" which bundles the ISO transponders type A or B generally.</summary>
        public const uint TYPE_ISO14443_INNOVATRON = 0x00000015;

        /// <summary>This value represents the LORNEBEX tag class "ISO 14443 type A Part 1" which bundles the ISO transponders type A part 1 generally.</summary>
        public const uint TYPE_ISO14443_2 = 0x0000001E;
        /// <summary>This value represents the LORNEBEX tag class "Innovision Jewel transponder" with ISO14443 A 2 transponder type.</summary>
        public const uint TYPE_ISO14443_2_INNOVISION_JEWEL = 0x0000001F;
        /// <summary>This value represents the LORNEBEX tag class "ST Microelectronics SR176 transponder".</summary>
        public const uint TYPE_ISO14443_2_STM_SR176 = 0x00000020;
        /// <summary>This value represents the LORNEBEX tag class "ST Microelectronics SRIxxx transponder".</summary>
        public const uint TYPE_ISO14443_2_STM_SRIxxx = 0x00000021;

        /// <summary>This value represents the LORNEBEX tag class "ISO 14443 type A Part 3" which bundles the ISO transponders type A part 3 generally.</summary>
        public const uint TYPE_ISO14443_3 = 0x00000028;
        /// <summary>This value represents the LORNEBEX tag class "Infineon my-d transponder" with ISO 14443 A 3 transponder type.</summary>
        public const uint TYPE_ISO14443_3_INFINEON_MY_D = 0x00000029;
        /// <summary>This value represents the LORNEBEX tag class "Infineon my-d move or my-d move NFC transponder" with ISO 14443 A 3 transponder type.</summary>
        public const uint TYPE_ISO14443_3_INFINEON_MY_D_MOVE = 0x0000002A;
        /// <summary>This value represents the LORNEBEX tag class "NXP Mifare Classic transponder" with ISO 14443 A 3 transponder type.</summary>
        public const uint TYPE_ISO14443_3_MIFARE_CLASSIC = 0x0000002B;
        /// <summary>This value represents the LORNEBEX tag class "NXP Mifare Ultralight transponder" with ISO 14443 A 3 transponder type.</summary>
        public const uint TYPE_ISO14443_3_MIFARE_ULTRALIGHT = 0x0000002C;
        /// <summary>This value represents the LORNEBEX tag class "NXP Mifare Plus SL1 transponder" with ISO 14443 A 3 transponder type.</summary>
        public const uint TYPE_ISO14443_3_MIFARE_PLUS_SL1 = 0x0000002D;
        /// <summary>This value represents the LORNEBEX tag class "NXP Mifare Plus SL2 transponder" with ISO 14443 A 3 transponder type.</summary>
        public const uint TYPE_ISO14443_3_MIFARE_PLUS_SL2 = 0x0000002E;
        /// <summary>This value represents the LORNEBEX tag class "ASK CTx transponder" with ISO 14443 A 3 transponder type.</summary>
        public const uint TYPE_ISO14443_3_ASK_CTX = 0x0000002F;

        /// <summary>This value represents the LORNEBEX tag class "ISO 14443 type A Part 4" which bundles the ISO transponders type A part 4 generally.</summary>
        public const uint TYPE_ISO14443_4 = 0x00000032;
        /// <summary>This value represents the LORNEBEX tag class "NXP Mifare DESFire transponders" with ISO14443 A 4 transponder type.</summary>
        public const uint TYPE_ISO14443_4_MIFARE_DESFIRE = 0x00000033;
        /// <summary>This value represents the LORNEBEX tag class "NXP Mifare Plus SL1" with ISO14443 A 4 transponder type.</summary>
        public const uint TYPE_ISO14443_4_MIFARE_PLUS_SL1 = 0x00000034;
        /// <summary>This value represents the LORNEBEX tag class "NXP Mifare Plus SL2" with ISO14443 A 4 transponder type.</summary>
        public const uint TYPE_ISO14443_4_MIFARE_PLUS_SL2 = 0x00000035;
        /// <summary>This value represents the LORNEBEX tag class "NXP Mifare Plus SL3" with ISO14443 A 4 transponder type.</summary>
        public const uint TYPE_ISO14443_4_MIFARE_PLUS_SL3 = 0x00000036;

        /// <summary>This value represents the LORNEBEX tag class "ISO 18000 Mode 3M3 transponders" which bundles the UHF transponders generally.</summary>
        public const uint TYPE_ISO18000_3M3 = 0x00000064;

        /// <summary>This value represents the LORNEBEX tag class "ISO 15693 transponders" which bundles the ISO transponders generally.</summary>
        public const uint TYPE_ISO15693 = 0xE0000000;

        /// <summary>This value represents the LORNEBEX tag class "ST Microelectronics ISO 15693 transponders" which bundles the ST ISO transponders generally.</summary>
        public const uint TYPE_ISO15693_STM = 0xE0020000;
        /// <summary>This value represents the LORNEBEX tag class "ST Microelectronics LRI2K transponders".</summary>
        public const uint TYPE_ISO15693_STM_LRI2K = 0xE0022000;
        /// <summary>This value represents the LORNEBEX tag class "ST Microelectronics LRIS2K transponders".</summary>
        public const uint TYPE_ISO15693_STM_LRIS2K = 0xE0020280;
        /// <summary>This value represents the LORNEBEX tag class "ST Microelectronics LRIS64K transponders".</summary>
        public const uint TYPE_ISO15693_STM_LRIS64K = 0xE0020440;
        /// <summary>This value represents the LORNEBEX tag class "ST Microelectronics M24LRxxE-R transponders".</summary>
        public const uint TYPE_ISO15693_STM_M24LRxxER = 0xE00205C0;
        /// <summary>This value represents the LORNEBEX tag class "ST Microelectronics ST25DVxxK NFC tag".</summary>
        public const uint TYPE_ISO15693_STM_ST25DVxxK = 0xE0022400;
        /// <summary>This value represents the tag class "ST Microelectronics M24LR64-R transponders".</summary>
        public const uint TYPE_ISO15693_STM_M24LR64R = 0xE00202C0;

        /// <summary>This value represents the LORNEBEX tag class "NXP ISO 15693 transponders" which bundles the NXP ISO transponders generally.</summary>
        public const uint TYPE_ISO15693_NXP = 0xE0040000;
        /// <summary>This value represents the LORNEBEX tag class "NXP I.CODE SLI transponders".</summary>
        public const uint TYPE_ISO15693_NXP_ICODE_SLI = 0xE0040100;
        /// <summary>This value represents the LORNEBEX tag class "NXP I.CODE SLI-L transponders".</summary>
        public const uint TYPE_ISO15693_NXP_ICODE_SLI_L = 0xE0040300;
        /// <summary>This value represents the LORNEBEX tag class "NXP I.CODE SLI-S transponders".</summary>
        public const uint TYPE_ISO15693_NXP_ICODE_SLI_S = 0xE0040200;
        /// <summary>This value represents the LORNEBEX tag class "NXP I.CODE SLIX transponders".</summary>
        public const uint TYPE_ISO15693_NXP_ICODE_SLIX = 0xE0040110;
        /// <summary>This value represents the LORNEBEX tag class "NXP I.CODE SLIX2 transponders".</summary>
        public const uint TYPE_ISO15693_NXP_ICODE_SLIX2 = 0xE0040108;
        /// <summary>This value represents the LORNEBEX tag class "NXP I.CODE DNA transponders".</summary>
        public const uint TYPE_ISO15693_NXP_ICODE_DNA = 0xE0040118;
        /// <summary>This value represents the LORNEBEX tag class "NXP I.CODE SLIX-L transponders".</summary>
        public const uint TYPE_ISO15693_NXP_ICODE_SLIX_L = 0xE0040310;
        /// <summary>This value represents the LORNEBEX tag class "NXP I.CODE SLIX-S transponders".</summary>
        public const uint TYPE_ISO15693_NXP_ICODE_SLIX_S = 0xE0040210;

        /// <summary>This value represents the LORNEBEX tag class "Infineon ISO 15693 transponders" which bundles the Infineon ISO transponders generally.</summary>
        public const uint TYPE_ISO15693_Infineon = 0xE0050000;
        /// <summary>This value represents the LORNEBEX tag class "Infineon my-d transponders".</summary>
        public const uint TYPE_ISO15693_Infineon_my_d = 0xE005FFFF;

        /// <summary>This value represents the LORNEBEX tag class "Texas Instruments ISO 15693 transponders" which bundles the Texas Instruments ISO transponders generally.</summary>
        public const uint TYPE_ISO15693_TI = 0xE0070000;
        /// <summary>This value represents the LORNEBEX tag class "Texas Instruments Tag-it HF-I Pro transponders".</summary>
        public const uint TYPE_ISO15693_TI_Tag_it_HFI_Pro = 0xE007E000;
        /// <summary>This value represents the LORNEBEX tag class "Texas Instruments Tag-it HF-I Plus transponders".</summary>
        public const uint TYPE_ISO15693_TI_Tag_it_HFI_Plus = 0xE0078000;

        /// <summary>This value represents the LORNEBEX tag class "Fujitsu ISO 15693 transponders" which bundles the Fujitsu ISO transponders generally.</summary>
        public const uint TYPE_ISO15693_Fujitsu = 0xE0080000;
        /// <summary>This value represents the LORNEBEX tag class "Fujitsu MB89R1xx transponders".</summary>
        public const uint TYPE_ISO15693_Fujitsu_MB89R1xx = 0xE0080001;

        /// <summary>This value represents the LORNEBEX tag class "EM ISO 15693 transponders" which bundles the EM ISO transponders generally.</summary>
        public const uint TYPE_ISO15693_EM = 0xE0160000;
        /// <summary>This value represents the LORNEBEX tag class "EM 4034 transponders".</summary>
        public const uint TYPE_ISO15693_EM_4034 = 0xE0160004;
         

        /// <summary>Value of a error database address.</summary>
        protected uint errorDBAddress;
       /// <summary>Value of a ISO error code telegram.</summary>
        protected byte ISOErrorCode;

        /// <summary>
        /// The reader and the table item are set once in the constructor and are never null after
        /// it.
        /// </summary>
        internal NortavioIscReader iscReader;
        internal NortavioIsoTableItem tabItem;
        internal string tagName = "";
        internal uint tagHandlerType;

        /// <summary>
        /// Specifies, whether the tag is simply in "Active" status or whether
        /// the tag uses the addressed mode where the tag will just respond if
        /// it is in the "Selected" status.
        /// </summary>
        public bool nonAddressedMode;

        /// <summary>
        /// Creates a NortavioIscTagHandler object.
        /// </summary>
        /// <param name="iscReader">the corresponding ISC reader</param>
        /// <param name="tagHandlerType">the type of the tag handler</param>
        /// <param name="tabItem">the corresponding table item</param>
        public NortavioIscTagHandler(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
        {
            // The table item is checked before the reader. Both failures throw with code -121, and
            // no field is assigned.
            if (tabItem == null)
            {
                throw new NortavioException("tabItem object is null!", -121);
            }

            if (iscReader == null)
            {
                throw new NortavioException("iscReader object is null!", -121);
            }

            this.iscReader = iscReader;
            this.tagHandlerType = tagHandlerType;
            this.tabItem = tabItem; 

            // The tag name comes from the reader's name lookup for the table item's transponder
            // type. Init repeats this lookup.
            tagName = iscReader.GetTransponderName(tabItem.transponderType);
            ISOErrorCode = 0;
            errorDBAddress = 0;
        }

        /// <summary>
        /// Initialise configures the object. Therefore intern table data based on silicon type will be set.
        /// </summary>
        public virtual void Init()
        {
            // The name is looked up again and the error state is cleared, so Init also resets a
            // reused handler.
            tagName = iscReader.GetTransponderName(tabItem.transponderType);

            ISOErrorCode = 0;
            errorDBAddress = 0;
        }

        /// <summary>
        /// This routine is used to set the ErrorDBAddress value.
        /// </summary>
        /// <param name="tagError">a tag error value</param>
        /// <param name="errorDBAddress">a value which has to be copied into ErrorDBAddress</param>
        public void SetTagErrorCode(byte tagError, uint errorDBAddress)
        {
            // Only the database address is stored. The tagError argument is not kept.
            this.errorDBAddress = errorDBAddress;
        }

        /// <summary>
        /// Returns the last ISO error code.
        /// </summary>
        /// <returns>the last ISO error code</returns>
        public virtual byte GetLastISOErrorCode()
        {
            return ISOErrorCode;
        }

        /// <summary>
        /// Returns the address of the database table item of the last tag error.
        /// </summary>
        /// <returns>the last database address</returns>
        public uint GetLastErrorDBAddress()
        {
            return errorDBAddress;
        }

        /// <summary>
        /// Returns the corresponding reader object.
        /// </summary>
        /// <returns>the reader object</returns>
        public NortavioIscReader GetReader()
        {
            return iscReader;
        }

        /// <summary>
        /// Returns the specific handler type.
        /// </summary>
        /// <returns>the type of the tag handler</returns>
        public uint GetTagHandlerType()
        {
            return tagHandlerType;
        }

        /// <summary>
        /// This method returns the silicon type.
        /// </summary>
        /// <returns>the corresponding type of the corresponding table item</returns>
        public uint GetTagDriverType()
        {
            return tabItem.transponderType;
        }

        /// <summary>
        /// Returns the name of the silicon type.
        /// </summary>
        /// <returns>the name of the tag</returns>
        public string GetTagName()
        {
            return tagName;
        }

        /// <summary>
        /// This method returns the UID of the corresponding transponder.
        /// </summary>
        /// <returns>the corresponding transponder UID as a string</returns>
        public string GetUid()
        {
            // The UID is returned as a hex string of the table item's raw UID bytes.
            return FeHexConvert.ByteArrayToHexString(tabItem.uid);
        }

        /// <summary>
        /// This method returns a list of RSSI objects, containing the RSSI of first, second and third antenna
        /// </summary>
        /// <returns>list of RSSI objects, if avilable. When no RSSI is available an empty list will be returned.</returns>
        public Dictionary<byte, NortavioIscRssiItem> GetRSSI()
        {
            return this.tabItem.GetRSSI();
        }

        /// <summary>
        /// Read several data blocks back from the tag.
        /// </summary>
        /// <param name="FirstDataBlock">the first data block of the start address of the area to read</param>
        /// <param name="NoOfDataBlocks">the number of data blocks of the requested area to read</param>
        /// <param name="BlockSize">the block size of each data block of the requested area to read</param>
        /// <param name="Data">the response data of the requested area to read</param>
        /// <returns>an LORNEBEX error code</returns>
        /// <seealso cref="NortavioIscReader.SendProtocol"/> 
        /// <remarks>Function calls [FEISC_0xB0_ISOCmd(0xCC, 0x05, ...)] resp. [FEISC_0xB3_EPCCmd(0xCC, 0x05, ...)] of the FEIC command interface.</remarks>
        public int ReadMultipleBlocks(uint FirstDataBlock, uint NoOfDataBlocks, out uint BlockSize, out byte[] Data)
        {
            tabItem.logger.TraceWPara(NortavioIscCore.TRACE_LEVEL_API, GetType() + "." + MethodBase.GetCurrentMethod().Name, NortavioIscCore.TRACE_LEVEL_API_PARA, "FirstDataBlock=" + FirstDataBlock + ", NoOfDataBlocks=" + NoOfDataBlocks);

            int errCode = 0;

            BlockSize = 0;
            Data = null;

            // The mode byte is first cleared to select all tables. The address-mode field is
            // written into it afterwards.
            iscReader.SetData("03 10 08 01 01 00 00", (byte)0x00); // all tables
            if (this.nonAddressedMode == true)
            {
                // Non-addressed mode sends no UID and does not use selection.
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected); // no transponder UID required
            }
            else
            {
                // When the tag is neither non-addressed nor selected, its UID must go into the
                // request so that only that tag answers.
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed); // transponder UID required
                iscReader.SetData("03 10 110 00 96 00 00", this.tabItem.uid);
            }
            iscReader.SetData("03 10 09 03 01 00 00", FirstDataBlock); // number of first read block
            iscReader.SetData("03 10 09 04 01 00 00", NoOfDataBlocks); // number of blocks to read

            // Command 0x23 is the read request. All request fields are set before SendProtocol.
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x23);
            // The ISO error code is reset so that a stale value is not reported if this read fails
            // for another reason.
            ISOErrorCode = 0;

            errCode = iscReader.SendProtocol((byte) 0xB0);

            if (errCode == 0x95)
            {
                // Status 0x95 means the tag reported an ISO error. Its code is fetched and Data
                // stays null.
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);
            }
            else if (errCode == 0)
            {
                // On success the block size and the data are read back from this tag's table
                // entry. On any nonzero status, BlockSize stays 0 and Data stays null.
                iscReader.GetTableData((int) tabItem.tabIndex, 2, 0x04000004L, out BlockSize);
                iscReader.GetTableData((int) tabItem.tabIndex, 2, 0x04000001L, (int) FirstDataBlock, (int) NoOfDataBlocks, out Data);
            }

            return errCode;
        }

        /// <summary>
        /// Read several data blocks back from the tag.
        /// </summary>
        /// <param name="FirstDataBlock">the first data block of the start address of the area to read</param>
        /// <param name="NoOfDataBlocks">the number of data blocks of the requested area to read</param>
        /// <param name="BlockSize">the block size of each data block of the requested area to read</param>
        /// <param name="SecurityStatus">the block security status of each data block of the requested area to read</param>
        /// <param name="Data">the response data of the requested area to read</param>
        /// <returns>an LORNEBEX error code</returns>
        /// <seealso cref="NortavioIscReader.SendProtocol"/> 
        /// <remarks>Function calls [FEISC_0xB0_ISOCmd(0xCC, 0x05, ...)] resp. [FEISC_0xB3_EPCCmd(0xCC, 0x05, ...)] of the FEIC command interface.</remarks>
        public virtual int ReadMultipleBlocks(uint FirstDataBlock, uint NoOfDataBlocks, out uint BlockSize, out byte[] SecurityStatus, out byte[] Data)
        {
            tabItem.logger.TraceWPara(NortavioIscCore.TRACE_LEVEL_API, GetType() + "." + MethodBase.GetCurrentMethod().Name, NortavioIscCore.TRACE_LEVEL_API_PARA, "FirstDataBlock=" + FirstDataBlock + ", NoOfDataBlocks=" + NoOfDataBlocks);

            int errCode = 0;

            BlockSize = 0;
            SecurityStatus = null;
            Data = null;

            iscReader.SetData("03 10 08 01 01 00 00", (byte)0x00); // all tables
            // The option flag asks the tag to return the security status of each block along with
            // its data.
            iscReader.SetData("03 10 08 01 01 03 01", true); // set Option flag -> read security status

            if (this.nonAddressedMode == true)
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected); // no transponder UID required
            }
            else
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed); // transponder UID required
                iscReader.SetData("03 10 110 00 96 00 00", this.tabItem.uid);
            }
            iscReader.SetData("03 10 09 03 01 00 00", FirstDataBlock); // number of first read block
            iscReader.SetData("03 10 09 04 01 00 00", NoOfDataBlocks); // number of blocks to read

            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x23);
            ISOErrorCode = 0;

            errCode = iscReader.SendProtocol((byte) 0xB0);

            if (errCode == 0x95)
            {
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);
            }
            else if (errCode == 0)
            {
                iscReader.GetTableData((int) tabItem.tabIndex, 2, 0x04000004L, out BlockSize);
                // The security status is read for the same block range as the data, one entry per
                // block.
                iscReader.GetTableData((int) tabItem.tabIndex, 2, 0x04000003L, (int) FirstDataBlock, (int) NoOfDataBlocks, out SecurityStatus);
                iscReader.GetTableData((int) tabItem.tabIndex, 2, 0x04000001L, (int) FirstDataBlock, (int) NoOfDataBlocks, out Data);
            }

            return errCode;
        }
 
        /// <summary>
        /// Some ISO silicon-types - e.g. the ISO 15693 transponders - can save multiple blocks with one command. In addition it is possible to
        /// use a selection mode. This method needs the UID if the reader isn't able to select the transponder.
        /// </summary>
        /// <param name="FirstDataBlock">the first block, where the write routine starts</param>
        /// <param name="NoOfDataBlocks">the number of blocks, which has to be saved</param>
        /// <param name="BlockSize">the block size</param>
        /// <param name="Data">the data object which contains the data</param>
        /// <returns>an LORNEBEX error code</returns>
        /// <remarks>if the class tag handler type TYPE_ISO14443 is claimed then the UID has to be saved in the corresponding 
        /// property of the table item (tabItem.uid). The Function calls [FEISC_0xB0_ISOCmd(0xCC, 0x05, ...)] resp. [FEISC_0xB3_EPCCmd(0xCC, 0x05, ...)] of the FEIC command 
        /// interface.</remarks>
        public virtual int WriteMultipleBlocks(uint FirstDataBlock, uint NoOfDataBlocks, uint BlockSize, byte[] Data)
        {
            tabItem.logger.TraceWPara(NortavioIscCore.TRACE_LEVEL_API, GetType() + "." + MethodBase.GetCurrentMethod().Name, NortavioIscCore.TRACE_LEVEL_API_PARA, "FirstDataBlock=" + FirstDataBlock + ", NoOfDataBlocks=" + NoOfDataBlocks + ", BlockSize=" + BlockSize);

            if (Data == null)
            {
                throw new NortavioException("Data object is null!", -121);
            }
            else if ((FirstDataBlock + NoOfDataBlocks) * BlockSize > tabItem.txPubData.Length)
            {
                tabItem.logger.Trace(NortavioIscCore.TRACE_LEVEL_ERROR, GetType() + "." + MethodBase.GetCurrentMethod().Name + " - (FirstDataBlock + NoOfDataBlocks) * BlockSize > tabItem.txPubData.Length");
                return -104;
            }

            int errCode = 0;
            
            iscReader.SetData("03 10 08 01 01 00 00", (byte)0x00); // all tables
            if (this.nonAddressedMode == true)
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected); // no transponder UID required
            }
            else
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed); // transponder UID required
                iscReader.SetData("03 10 110 00 96 00 00", this.tabItem.uid);
            }
            iscReader.SetData("03 10 09 03 01 00 00", FirstDataBlock);
            iscReader.SetData("03 10 09 04 01 00 00", NoOfDataBlocks);
            // Unlike the reads, the write sends its block size in the request.
            iscReader.SetData("03 10 09 05 01 00 00", BlockSize);

            // Command 0x24 is the write request. It is set together with the other request fields
            // before SendProtocol.
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x24);

            // write a valid block size (otherwise the check function of the protocol core would be failed)
            iscReader.SetTableData((int)tabItem.tabIndex, 2, 0x04000004L, BlockSize);
            // The data is placed in the table at the block positions given by FirstDataBlock, so
            // the block size entry above must already be set.
            iscReader.SetTableData((int)tabItem.tabIndex, 2, 0x04000002L, (int)FirstDataBlock, (int)NoOfDataBlocks, (int)BlockSize, Data);
            // The ISO error code is reset so that a stale value from an earlier command is not
            // reported after this one.
            ISOErrorCode = 0;

            errCode = iscReader.SendProtocol((byte) 0xB0);

            // Status 0x03 reads the error address into errorDBAddress. On any other status that
            // field keeps its previous value.
            if (errCode == 0x03)
            {
                iscReader.GetData("03 10 10 04 02 00 00", out errorDBAddress);
            }
            else if(errCode == 0x95)
            {
                // Status 0x95 means the tag answered with an ISO error. Its code is read from the
                // reader's data so that GetLastISOErrorCode can report it.
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);
            }
            
            return errCode;
        }

        [DllImport ("feisc", CharSet=CharSet.Ansi)] private static extern int FEISC_0xB0_ISOCmd (
            int readerHnd, 
            byte busAdr, 
            byte[] reqData, 
            int reqLen, 
            byte[] rspData, 
            int[] rspLen,
            int dataFormat);
        [DllImport ("feisc", CharSet=CharSet.Ansi)] private static extern int FEISC_0xB3_EPCCmd (
            int readerHnd, 
            byte busAdr, 
            byte[] reqData, 
            int reqLen, 
            byte[] rspData, 
            int[] rspLen,
            int dataFormat);

        /// <summary>
        /// This method returns a reference to the tabItem member variable
        /// </summary>
        /// <returns>a references to the tabItem member variable</returns>
        public NortavioIsoTableItem GetTabItem()
        {
            return tabItem;
        }
        

        /// <summary>
        /// This method is used to implement functions like ISO18092ISOCAUTHENT, ISO15693SECURE, ISO14443ISOAUTHENT... <para>NOTE></para><remarks>Please don't use this method excepting you know what you are doing. It is needed to reduce the code for wrapping new functions.</remarks>
        /// </summary>
        /// <returns>the return parameter consists of LORNEBEX error code</returns>
        protected int Authenticate(byte cmdMain, byte cmdSub, string password, byte authMode, byte CSI, byte cryptoTime, ushort rspLen, byte[] msg, out byte[] rsp)
        {
            rsp = null;

            int msgLen = msg.Length;
            byte[] devData = new byte[1024];
            byte[] rspData = new byte[1024];
            int devDataCtr = 0;
            int[] rspLenArr = { rspData.Length };
            int errCode;

            // The ISO 18000-3 mode 3 handler type is turned away with -156 before any request byte
            // is built, so the reader is never contacted for it.
            if (tagHandlerType == TYPE_ISO18000_3M3)
            {
                return -156;
            }
            // The message is capped at 512 bytes, which leaves room for the header fields in the
            // 1024-byte request buffer. With an 8-byte UID, no password, authMode 0x0C and a
            // 4-byte message, the request is 1+1+8+1+1+1+2+2+4 = 21 bytes.
            if (msgLen > 512)
            {
                return -106;
            }

            // Bit 0x08 of authMode means a two-byte response length is sent, so that length must
            // be nonzero or the call fails with -106.
            if ((authMode & 8) != 0 && rspLen == 0)
            {
                return -106;
            }

            // set sub command
            devData[devDataCtr++] = cmdSub;

            // set address mode
            if (this.nonAddressedMode == true)
            {
                // In non-addressed mode no UID is sent. Bit 0x20 of the mode byte is set only when
                // a password block follows.
                if (0 == password.Length)
                {
                    devData[devDataCtr++] = 0x00;
                }
                else
                {
                    devData[devDataCtr++] = 0x20;
                }
            }
            else if (tabItem.isSelected)
            {
                // A selected tag needs no UID, so mode 0x02 is sent. Bit 0x20 is added when a
                // password block follows below.
                devData[devDataCtr++] = (byte)(0 == password.Length ? 0x02 : 0x22);
            }
            else
            {
                byte uidLen = (byte)tabItem.uid.Length;
                // An 8-byte UID uses mode 0x01 with no length byte. Any other length uses 0x11,
                // which is followed by an explicit UID length byte. In both cases 0x20 is added
                // when a password follows, giving 0x21 or 0x31.
                if (uidLen == 8)
                {
                    if (0 == password.Length)
                    {
                        devData[devDataCtr++] = 0x01;
                    }
                    else
                    {
                        devData[devDataCtr++] = 0x21;
                    }
                }
                else
                {
                    if (0 == password.Length)
                    {
                        devData[devDataCtr++] = 0x11;
                    }
                    else
                    {
                        devData[devDataCtr++] = 0x31;
                    }
                    devData[devDataCtr++] = uidLen;
                }
                // The UID bytes are copied unchanged, right after the mode byte or the length
                // byte.
                for (byte i = 0; i < uidLen; i++)
                {
                    devData[devDataCtr++] = tabItem.uid[i];
                }
            }

            // set data Password
            if (0 < password.Length)
            {
                byte passLen = 0;
                byte[] passArr = null;

                // The password is a hex string and is turned into bytes here. A null result, or
                // more than 255 bytes, returns -106 because the length must fit in one byte.
                passArr =  FeHexConvert.HexStringToByteArray(password, 0, password.Length);
                if (null == passArr || passArr.Length < 0 || passArr.Length > 255)
                    return -106;

                passLen = (byte)passArr.Length;
                // The password block is a 0x80 marker, a one-byte length, and then the raw bytes.
                // For example, "A1B2" becomes 80 02 A1 B2.
                devData[devDataCtr++] = 0x80;
                devData[devDataCtr++] = passLen;
                for (byte i = 0; i < passLen; i++)
                {
                    devData[devDataCtr++] = passArr[i];
                }
            }

            // set data mode
            devData[devDataCtr++] = authMode;
            devData[devDataCtr++] = CSI;
            // The crypto time byte is present only when bit 0x04 of authMode is set, so the field
            // offsets after it depend on authMode.
            if ((authMode & 4) == 4)
            {
                devData[devDataCtr++] = cryptoTime;
            }
            if ((authMode & 8) == 8)
            {
                // The expected response length is written big-endian. For example, 300 becomes 01
                // 2C.
                devData[devDataCtr++] = (byte)((rspLen >> 8) & 0xFF);
                devData[devDataCtr++] = (byte)((rspLen >> 0) & 0xFF);
            }

            // set data msg
            devData[devDataCtr++] = (byte)((msgLen >> 8) & 0xFF);
            // The message length is a big-endian 16-bit value. For example, 5 becomes 00 05. The
            // 512 cap keeps the high byte at 0x02 or below.
            devData[devDataCtr++] = (byte)((msgLen >> 0) & 0xFF);
            for (int i = 0; i < msgLen; i++)
            {
                devData[devDataCtr++] = msg[i];
            }
            
            // set command and send data
            errCode = 0;
            // Only these two main/sub command pairs are sent. Any other pair returns -106 after
            // the request has been built, and nothing reaches the reader.
            if (cmdMain == 0xB0 && cmdSub == 0x35)       // Function: FEC_ISO18092ISOCAUTHENT [fcISO18092CAuth]
            {
                errCode = FEISC_0xB0_ISOCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), devData, devDataCtr, rspData, rspLenArr, 0);
            }
            else if (cmdMain == 0xB3 && cmdSub == 0x31)  // Function: FEC_EPCISOAUTHENT          [fcEpcCAuth] 
            {
                errCode = FEISC_0xB3_EPCCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), devData, devDataCtr, rspData, rspLenArr, 0);
            }
            else
            {
                return -106;
            }

            // response data
            if (errCode < 0)
            {
                // Negative values are library-side errors. Nothing is decoded and rsp stays null.
                return errCode;
            }
            else if (errCode == 0x95)
            {
                // For status 0x95 the first response byte holds the tag's ISO error code, which
                // GetLastISOErrorCode then reports.
                ISOErrorCode = rspData[0];
                return errCode;
            }
            else if (errCode == 0)
            {
                int checkLen;
                // A successful response starts with its payload length, big-endian. For example,
                // 00 04 means 4 payload bytes follow.
                uint payloadLen = ((uint)rspData[0] << 8) | rspData[1];

                checkLen = (int)(2 + payloadLen);
                // The length the reader reported must equal the 2-byte header plus the payload.
                // For example, 00 04 needs a total of 6 bytes, otherwise -160 is returned and rsp
                // stays null.
                if (checkLen != rspLenArr[0])
                {
                    return -160;
                }

                // Only the payload after the 2-byte length header is returned to the caller.
                rsp = new byte[payloadLen];
                for (int i = 0; i < payloadLen; i++)
                {
                    rsp[i] = rspData[2 + (i + 0)];
                }
            }

            return errCode;
        }

        /// <summary>
        /// This method is used to implement functions like: ISO15693ISOCHALLENGE... <para>NOTE></para><remarks>Please don't use this method excepting you know what you are doing. It is needed to reduce the code for wrapping new functions.</remarks>
        /// </summary>
        /// <returns>the return parameter consists of LORNEBEX error code</returns>
        protected int Challenge(byte cmdMain, byte cmdSub, byte authMode, byte CSI, byte cryptoTime, ushort rspLen, byte[] msg)
        {
            int msgLen = msg.Length;
            int msgIndex = 0;
            int uidIndex = 0;
            byte[] devData = new byte[1024];
            byte[] rspData = new byte[1024];
            int devDataCtr = 0;
            int[] rspLenArr = { rspData.Length };
            int errCode;

            // As in Authenticate, the ISO 18000-3 mode 3 handler type is turned away with -156
            // before anything is sent.
            if (tagHandlerType == TYPE_ISO18000_3M3)
            {
                return -156;
            }
            if (msgLen > 512)
            {
                return -106;
            }

            // Bit 0x08 of authMode requires a nonzero response length, the same rule as in
            // Authenticate.
            if ((authMode & 8) != 0 && rspLen == 0)
            {
                return -106;
            }
            
            // set sub command
            devData[devDataCtr++] = cmdSub;


            // set address mode
            if (this.nonAddressedMode == true)
            {
                // The challenge never sends a password, and in non-addressed mode the mode byte is
                // 0x00 with no UID.
                devData[devDataCtr++] = 0x00;
            }
            else
            {
                byte uidLen = (byte)tabItem.uid.Length;
                // Outside non-addressed mode the UID is always sent with an explicit length byte
                // (mode 0x11), even for a selected tag or an 8-byte UID.
                devData[devDataCtr++] = 0x11;
                devData[devDataCtr++] = uidLen;
                for (uidIndex = 0; uidIndex < uidLen; uidIndex++)
                {
                    devData[devDataCtr++] = tabItem.uid[uidIndex];
                }
            }

            // set data mode
            devData[devDataCtr++] = authMode;
            devData[devDataCtr++] = CSI;
            // The crypto time byte and the response length are optional in the same way as in
            // Authenticate, driven by bits 0x04 and 0x08 of authMode.
            if ((authMode & 4) == 4)
            {
                devData[devDataCtr++] = cryptoTime;
            }
            if ((authMode & 8) == 8)
            {
                devData[devDataCtr++] = (byte)((rspLen >> 8) & 0xFF);
                devData[devDataCtr++] = (byte)((rspLen >> 0) & 0xFF);
            }

            // set data msg
            devData[devDataCtr++] = (byte)((msgLen >> 8) & 0xFF);
            devData[devDataCtr++] = (byte)((msgLen >> 0) & 0xFF);
            for (msgIndex = 0; msgIndex < msgLen; msgIndex++)
            {
                devData[devDataCtr++] = msg[msgIndex];
            }
            
            // set command and send data

            errCode = 0;
            // Only these two command pairs are sent. Any other pair returns -106.
            if (cmdMain == 0xB0 && cmdSub == 0x39)       // Function: FEC_ISO15693CHALLENGE [fcISO15693Challenge] 
            {
                errCode = FEISC_0xB0_ISOCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), devData, devDataCtr, rspData, rspLenArr, 0);
            }
            else if (cmdMain == 0xB3 && cmdSub == 0x32)  // Function: FEC_EPCISO15693CHALLENGE      [fcEpcISO15693Challenge] 
            {
                errCode = FEISC_0xB3_EPCCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(), devData, devDataCtr, rspData, rspLenArr, 0);
            }
            else
            {
                return -106;
            }

            // response data
            if (errCode < 0)
            {
                return errCode;
            }
            else if (errCode == 0x95)
            {
                // The first response byte is kept as the ISO error code. A successful challenge
                // returns no payload to the caller.
                ISOErrorCode = rspData[0];
                return errCode;
            }

            return errCode;
        }

    }
}

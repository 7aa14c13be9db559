using System;
using System.Runtime.InteropServices;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents a tag handler class for ISO15693 NXP ICODE SLI.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI : NortavioIscTagHandler_ISO15693_NXP
    {
        /// <summary>
        /// Sends ISO15693 custom commands.
        /// </summary>
        /// <param name="iReaderHnd">Handle that uniquely identifies an instance of an reader.</param>
        /// <param name="cBusAdr">Address of the reader (0 to 254). 255 is the broadcast address.</param>
        /// <param name="iMode">Defines the transmission mode which is used.</param>
        /// <param name="iRspLength">Number of bytes cRspDataLen is pointing to.</param>
        /// <param name="cReqData">Request byte array containing the transmission data: flags, command code, parameters and data.</param>
        /// <param name="iReqLen">Defines the length of the request data in cReqData array.</param>
        /// <param name="cRspData">Buffer that receives the proximity device response.</param>
        /// <param name="iRspLen">Pointer to length of buffer cRspData (on input) and length of the received data in cRspData array. 
        /// Pointed content is set to zero in case the command was not answered.</param>
        /// <param name="iDataFormat">Specifies the bit encoding of the fields flags, IC-manufacturer, and propr.code.</param>
        /// <returns>0 (NORTAVIO_OK) if successful. Values less than zero indicate an error.</returns>
        [DllImport("feisc")]
        private static extern int FEISC_0xBF_ISOTranspCmd(
            int iReaderHnd,
            byte cBusAdr,
            int iMode,
            int iRspLength,
            byte[] cReqData,
            int iReqLen,
            byte[] cRspData,
            int[] iRspLen,
            int iDataFormat);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iscReader">Reference to an instance of the class <see cref="NortavioIscReader" />.</param>
        /// <param name="tabItem">Reference to an instance of the class <see cref="NortavioIsoTableItem" />.</param>
        public NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 0xE0040100, tabItem)
        {
            // The handler type passed to the base is 0xE0040100; derived handlers replace it
            // through the internal constructor.
            tagName = "ISO 15693 : NXP I-Code SLI";
        }

        /// <summary>
        /// Constructor for internal use.
        /// </summary>
        /// <param name="iscReader">Reference to an instance of the class <see cref="NortavioIscReader" />.</param>
        /// <param name="tagHandlerType">Handler type of a derived class.</param>
        /// <param name="tabItem">Reference to an instance of the class <see cref="NortavioIsoTableItem" />.</param>
        internal NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI(NortavioIscReader iscReader,
                                                          uint tagHandlerType,
                                                          NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : NXP I-Code SLI";
        }

        /// <summary>
        /// Set bit EAS in the system information block to '1'.
        /// </summary>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public int SetEAS()
        {
            // Every SetData command here follows the same order: reset the request field, choose
            // the addressing mode, set the command byte and timeout, then send protocol 0xB1. Keep
            // that order, because SendProtocol uses whatever the fields hold at the moment it is
            // called.
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            // The three addressing modes match the ReadConfig flag bits: 0x00 is non-addressed,
            // 0x02 is selected, and 0x01 is addressed with the UID. The UID is written only in the
            // addressed mode.
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA2);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            // ISOErrorCode is cleared first so that an older tag error is not reported after a
            // success. It is filled only when the status is 0x95, which means the tag itself
            // answered with an error.
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Resets bit EAS in the system information block to '0'.
        /// </summary>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public int ResetEAS()
        {
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA3);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Set LOCK_EAS bit in the system information block to '1'.
        /// </summary>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public int LockEAS()
        {
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA4);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Checks if anyone tag with enabled EAS bit is in the RF Field.
        /// </summary>
        /// <returns>0 if any tag or more then one tag with enabled EAS bit are found. NO_TAG_DETECTED error code if no tag with EAS bit enabled is found in the field.</returns>
        public int EASAlarm()
        {
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA5);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            // ISOErrorCode is neither reset nor read here, so after this call it may still hold an
            // older tag error. The docs above give "no tag" as a non-zero status, so a non-zero
            // result is not only a failure.
            return iscReader.SendProtocol((byte)0xB1);
        }

        /// <summary>
        /// Enables EAS protection by password.
        /// </summary>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        protected int PasswordProtectEAS()
        {
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA6);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Protect EAS_ID against any tampering.
        /// </summary>
        /// <param name="EASID">Eight-character string containing the EAS ID.</param>
        /// <returns>0 if successful (Read Fail otherwise).</returns>
        protected int WriteEASID(string EASID)
        {
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            // The EAS ID field is filled before the command byte, in the same order the other
            // parameter-carrying commands use.
            iscReader.SetData("03 10 12 07 02 00 00", EASID);
		    iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA7);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Requests a 16 bit random number from the tag. 
        /// </summary>
        /// <param name="randomNo">Buffer for receiving the random number.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        protected int GetRandomNumber(out byte[] randomNo)
		{
            // randomNo is set to null first so that every early return leaves the out parameter
            // assigned, as C# requires.
            randomNo = null;
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
			iscReader.SetData("03 10 11 00 01 00 00", (byte)0xB2);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
			// A tag error (0x95) also returns here, after ISOErrorCode has been captured.
			if (ret != 0)
				return ret;
            iscReader.GetData("03 10 17 01 02 00 00", out randomNo);
            return 0; // No error
        }

        /// <summary>
        /// Stores the password in the device. The password is not yet activated.
        /// </summary>
        /// <param name="passwordIdentifier">Password identifier.</param>
        /// <param name="password">A four-character string that will be used as password</param>
        /// <returns>0 if successful (Read Fail otherwise).</returns>
        protected int SetPassword(byte passwordIdentifier, string password)
		{
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            // The identifier and the four-character password fill the same request fields as in
            // WritePassword; only the command byte differs, 0xB3 here and 0xB4 there.
            iscReader.SetData("03 10 12 09 01 00 00", passwordIdentifier);
            iscReader.SetData("03 10 12 10 04 00 00", password);
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xB3);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Enables the new read/inventory password.
        /// </summary>
        /// <param name="passwordIdentifier">Password identifier.</param>
        /// <param name="password">A four-character string that will be used as password</param>
        /// <returns>0 if successful (Read Fail otherwise).</returns>
        protected int WritePassword(byte passwordIdentifier, string password)
        {
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 12 09 01 00 00", passwordIdentifier);
            iscReader.SetData("03 10 12 10 04 00 00", password);
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xB4);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Locks the currently active read/inventory password indicated by the passwordIdentifier.
        /// </summary>
        /// <param name="passwordIdentifier">Password identifier.</param>
        /// <returns>0 if successful (Read Fail otherwise).</returns>
        protected int LockPassword(byte passwordIdentifier)
        {
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 12 09 01 00 00", passwordIdentifier);
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xB5);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Permanently disables the requested tag.
        /// </summary>
        /// <returns>0 if successful (Read Fail otherwise).</returns>
        protected int DestroySLI()
        {
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            // This sends command byte 0xB9, the destroy command; its summary says it permanently
            // disables the tag.
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xB9);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Enables the requested tag's privacy mode.
        /// </summary>
        /// <returns>0 if successful (Read Fail otherwise).</returns>
        protected int EnablePrivacy()
        {
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xBA);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Reads the EPC value of the tag.
        /// </summary>
        /// <param name="epc">Buffer for receiving the EPC value.</param>
        /// <returns>0 if successful (Read Fail otherwise).</returns>
        protected int ReadEPC(out byte[] epc)
        {
            epc = null;
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA8);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            if (ret != 0)
                return ret;
            // The EPC is read from a different response field than the random number in
            // GetRandomNumber.
            iscReader.GetData("03 10 17 03 12 00 00", out epc);
            return 0; // No error
        }

        /// <summary>
        /// Protects pages from being read.
        /// </summary>
        /// <param name="pageNumber">Number of page to be protected.</param>
        /// <param name="protectionStatus">Indicates protection status for user memory pages.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        protected int ProtectPage(byte pageNumber, byte protectionStatus)
        {
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 12 04 01 00 00", pageNumber);
            iscReader.SetData("03 10 12 05 01 00 00", protectionStatus);
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xB6);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Locks the protection condition.
        /// </summary>
        /// <param name="pageNumber">Number of page whose protection state is to be locked.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        protected int LockPageProtectionCondition(byte pageNumber)
        {
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 12 04 01 00 00", pageNumber);
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xB7);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Returns the security status of the addressed multiple blocks.
        /// </summary>
        /// <param name="firstDataBlock">Block address of first block to be read.</param>
        /// <param name="noOfDataBlocks">Number of user data blocks to be read.</param>
        /// <param name="securityStatus">Buffer for the security status of the addressed blocks.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        protected int GetMultipleBlockProtectionStatus(byte firstDataBlock, byte noOfDataBlocks, out byte[] securityStatus)
        {
            securityStatus = null;
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 12 26 01 00 00", firstDataBlock);
            iscReader.SetData("03 10 12 27 01 00 00", noOfDataBlocks);
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xB8);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            // On success the security status comes from the reader's table for this tag, starting
            // at firstDataBlock for noOfDataBlocks entries. ISOErrorCode is read only on 0x95.
            if (ret == 0)
                iscReader.GetTableData((int)tabItem.tabIndex,
                                       2,
                                       67108867L,
                                       (int)firstDataBlock,
                                       (int)noOfDataBlocks,
                                       out securityStatus);
            else if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Enables tag protection via password.
        /// </summary>
        /// <param name="passwordParameter">Controls the password protection mode.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        protected int PasswordProtection(byte passwordParameter)
		{
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 12 06 01 00 00", passwordParameter);
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xBB);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Enables AFI protection by password.
        /// </summary>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        protected int PasswordProtectAFI()
        {
            // The 0x10 in the first request byte is the only thing that separates this from
            // PasswordProtectEAS, which sends the same 0xA6 command with 0x00.
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0x10);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
            }
            else
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
                iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            }
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA6);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x04);        // external timeout [ms] (default 2000)
            ISOErrorCode = 0;
            int ret = iscReader.SendProtocol((byte)0xB1);
            if (ret == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Identifies the NXP-specific system information of a tag.
        /// </summary>
        /// <param name="pointer">Contains a pointer for the memory configuration.</param>
        /// <param name="cond">Contains a condition byte.</param>
        /// <param name="lockBits">Contains the lock bits.</param>
        /// <param name="featureFlags">Contains the feature flags.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        protected int GetNxpSystemInformation(out byte pointer, out byte cond, out byte lockBits, out int featureFlags)
        {
            string strReqCom = null;
            string strRspCom = null;

            pointer = (byte)0;
            cond = (byte)0;
            lockBits = (byte)0;
            featureFlags = 0;

            // The request is built as a hex string: 0x04, then the command byte, then the
            // addressing-mode byte, then the UID in addressed mode.
            strReqCom += FeHexConvert.ByteToHexString((byte)0x04);
            strReqCom += FeHexConvert.ByteToHexString((byte)0xAB);
            if (nonAddressedMode)
            {
                strReqCom += FeHexConvert.ByteToHexString((byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                strReqCom += FeHexConvert.ByteToHexString((byte)0x02);
            }
            else
            {
                strReqCom += FeHexConvert.ByteToHexString((byte)0x01);
                strReqCom += FeHexConvert.ByteArrayToHexString(tabItem.uid);
            }
            // This overload returns the response as a hex string, so two characters equal one
            // byte.
            int ret = iscReader.SendProtocol((byte)0xB1,
                strReqCom,
                out strRspCom);
            if (ret == 0)
            {
                // The response layout is 14 hex characters: pointer, cond and lockBits at
                // characters 0, 2 and 4, then 8 characters for the 4-byte featureFlags at
                // character 6.
                pointer = FeHexConvert.HexStringToByte(strRspCom.Substring(0, 2));
                cond = FeHexConvert.HexStringToByte(strRspCom.Substring(2, 2));
                lockBits = FeHexConvert.HexStringToByte(strRspCom.Substring(4, 2));
                featureFlags = FeHexConvert.HexStringToInteger(strRspCom.Substring(6, 8));
            }
            else if (0x95 == ret)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);

            return ret;
        }

        /// <summary>
        /// Reads back a 256-bit ECDSA signature.
        /// </summary>
        /// <param name="signature">Buffer for receiving the ECDSA signature.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        protected int ReadSignature(out byte[] signature)
        {
            string strReqCom = null;
            string strRspCom = null;

            strReqCom += FeHexConvert.ByteToHexString((byte)0x04);
            strReqCom += FeHexConvert.ByteToHexString((byte)0xBD);
            if (nonAddressedMode)
            {
                strReqCom += FeHexConvert.ByteToHexString((byte)0x00);
            }
            else if (tabItem.isSelected)
            {
                strReqCom += FeHexConvert.ByteToHexString((byte)0x02);
            }
            else
            {
                strReqCom += FeHexConvert.ByteToHexString((byte)0x01);
                strReqCom += FeHexConvert.ByteArrayToHexString(tabItem.uid);
            }

            signature = null;
            int ret = iscReader.SendProtocol((byte)0xB1,
                strReqCom,
                out strRspCom);
            if (0 == ret)
            {
                // 64 hex characters decode to 32 bytes, which matches the 256-bit signature.
                signature = FeHexConvert.HexStringToByteArray(strRspCom, 0, 64);
            }
            else if (0x95 == ret)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return ret;
        }

        /// <summary>
        /// Returns the configuration blocks of a transponder.
        /// </summary>
        /// <param name="blockAddr">The block address of the first block to read.</param>
        /// <param name="numOfBlocks">Number of blocks to be read.</param>
        /// <param name="data">Content of the requested block(s).</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        protected int ReadConfig(byte blockAddr, byte numOfBlocks, out byte[] data)
        {
            // 32 bytes cover the largest request: five header bytes, an 8-byte UID, and the
            // parameters.
            byte[] reqData = new byte[32];
            byte[] rspData = new byte[2048];
            int iReqLen = 0;
            int[] iRspLen = { rspData.Length };

            const int iMode = 1;
            // The expected response length grows with the block count; for example, numOfBlocks =
            // 1 gives 24 + 32 * 2 = 88.
            int iRspLength = 24 + 32 * (numOfBlocks + 1);

            int ret;

            reqData[iReqLen++] = 0x02;
            reqData[iReqLen++] = 0x1F;
            reqData[iReqLen++] = 0x02;
            reqData[iReqLen++] = 0xc0;
            reqData[iReqLen++] = 0x04;
            if (nonAddressedMode)
            {
            }
            else if (tabItem.isSelected)
            {
                // Byte 2 is the tag-request flags byte and starts at 0x02. OR-ing in 0x10 or 0x20
                // keeps that bit set, so it becomes 0x12 for selected or 0x22 for addressed.
                reqData[2] |= (byte)0x10;   // selected
            }
            else
            {
                reqData[2] |= (byte)0x20;   // addressed

                // The UID is copied last byte first, reversing the order held in tabItem.uid.
                for (int i = tabItem.uid.Length - 1; i >= 0; i--)
                {
                    reqData[iReqLen++] = tabItem.uid[i];
                }
            }
            reqData[iReqLen++] = blockAddr;
            reqData[iReqLen++] = numOfBlocks;

            data = null;
            ret = FEISC_0xBF_ISOTranspCmd(iscReader.GetReaderHandle(), 
                                          iscReader.GetBusAddress(), 
                                          iMode, 
                                          iRspLength, 
                                          reqData, 
                                          iReqLen, 
                                          rspData, 
                                          iRspLen, 
                                          0);
            // A negative return is a library error and leaves data null with ISOErrorCode
            // unchanged.
            if (ret < 0)
            {
                return ret;
            }
            else if (ret == 149)
            {
                // 149 is 0x95; the tag's error code is the byte after the response code at index
                // 0.
                ISOErrorCode = rspData[1];
            }
            else if (ret == 0)
            {
                // no error
                data = new byte[iRspLen[0] - 1];
                // Index 0 holds the response status and is skipped, so data is one byte shorter
                // than iRspLen[0].
                for (int i = 0; i < iRspLen[0] - 1; i++)
                {
                    data[i] = rspData[1 + i];    // without response code
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes a single complete block to a tag with transparent memory.
        /// </summary>
        /// <param name="blockAddr">The block address of the first block to write.</param>
        /// <param name="data">Data to be written (4 Byte).</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        protected int WriteConfig(byte blockAddr, byte[] data)
        {
            byte[] reqData = new byte[32];
            byte[] rspData = new byte[32];
            int iReqLen = 0;
            int[] iRspLen = { rspData.Length };

            // A write uses mode 2 while the reads use mode 1.
            const int iMode = 2;
            const int iRspLength = 24;

            int ret;

            reqData[iReqLen++] = 0x02;
            reqData[iReqLen++] = 0x1F;
            reqData[iReqLen++] = 0x02;
            reqData[iReqLen++] = 0xc1;
            reqData[iReqLen++] = 0x04;
            if (nonAddressedMode)
            {
            }
            else if (tabItem.isSelected)
            {
                reqData[2] |= (byte)0x10;   // selected
            }
            else
            {
                reqData[2] |= (byte)0x20;   // addressed

                for (int i = tabItem.uid.Length - 1; i >= 0; i--)
                {
                    reqData[iReqLen++] = tabItem.uid[i];
                }
            }
            reqData[iReqLen++] = blockAddr;
            // Exactly four bytes are written, the size of one block; a shorter array throws
            // IndexOutOfRangeException before anything is sent.
            for (int i = 0; i < 4; i++)
            {
                reqData[iReqLen++] = data[i];
            }
            ret = FEISC_0xBF_ISOTranspCmd(iscReader.GetReaderHandle(),
                                          iscReader.GetBusAddress(),
                                          iMode,
                                          iRspLength,
                                          reqData,
                                          iReqLen,
                                          rspData,
                                          iRspLen,
                                          0);
            if (ret < 0)
            {
                return ret;
            }
            else if (ret == 149)
            {
                ISOErrorCode = rspData[1];
            }

            return ret;
        }

        /// <summary>
        /// Sets number of random bits used in response to INVENTORY command 'INITIATE' for tag type ICODE DNA.
        /// </summary>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        protected int PickRandomID()
        {
            byte[] reqData = new byte[32];
            byte[] rspData = new byte[32];
            int iReqLen = 0;
            int[] iRspLen = { rspData.Length };

            const int iMode = 1;
            const int iRspLength = 24;

            int ret;

            reqData[iReqLen++] = 0x02;
            reqData[iReqLen++] = 0x1F;
            reqData[iReqLen++] = 0x02;
            reqData[iReqLen++] = 0xc2;
            reqData[iReqLen++] = 0x04;
            // There is no block parameter: the request ends after the header, or after the UID in
            // addressed mode.
            if (nonAddressedMode)
            {
            }
            else if (tabItem.isSelected)
            {
                reqData[2] |= (byte)0x10;   // selected
            }
            else
            {
                reqData[2] |= (byte)0x20;   // addressed

                for (int i = tabItem.uid.Length - 1; i >= 0; i--)
                {
                    reqData[iReqLen++] = tabItem.uid[i];
                }
            }
            ret = FEISC_0xBF_ISOTranspCmd(iscReader.GetReaderHandle(),
                                          iscReader.GetBusAddress(),
                                          iMode,
                                          iRspLength,
                                          reqData,
                                          iReqLen,
                                          rspData,
                                          iRspLen,
                                          0);
            if (ret < 0)
            {
                return ret;
            }
            else if (ret == 149)
            {
                ISOErrorCode = rspData[1];
            }

            return ret;
        }

    } // class NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI
} // namespace LORNEBEX.TagHandler

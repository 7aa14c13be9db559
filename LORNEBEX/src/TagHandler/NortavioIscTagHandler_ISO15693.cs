using System;
using System.Runtime.InteropServices;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// This class performs tag operation for ISO 15693.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693 : NortavioIscTagHandler
    {
        [DllImport("feisc", CharSet = CharSet.Ansi, EntryPoint = "FEISC_0xB0_ISOCmd")]
        static extern Int32 FEISC_0xB0_ISOCmd(Int32 iReaderHnd,
                                              Byte BusAddress,
                                              Byte[] ReqData,
                                              Int32 ReqLen,
                                              Byte[] RspData,
                                              Int32[] RspDataLen,
                                              Int32 iDataFormat);

        [DllImport("feisc", CharSet = CharSet.Ansi, EntryPoint = "FEISC_0xBF_ISOTranspCmd")]
        static extern Int32 FEISC_0xBF_ISOTranspCmd(Int32 iReaderHnd,
                                                    Byte BusAddress,
                                                    Int32 ucMode,
                                                    Int32 uiRspBitLen,
                                                    Byte[] ReqData,
                                                    Int32 ReqLen,
                                                    Byte[] RspData,
                                                    Int32[] RspDataLen,
                                                    Int32 iDataFormat);


        /// <summary>
        /// Init is called from both constructors, so derived constructors run after the base
        /// initialisation has already happened.
        /// </summary>
        public NortavioIscTagHandler_ISO15693(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, (UInt32)NortavioTagHandlerType.ISO15693, tabItem)
        {
            tagName = "ISO 15693";
            Init();
        }
        

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iscReader">LORNEBEX.isc ReaderModul</param>
        /// <param name="tagHandlerType">LORNEBEX.isc.NortavioIscTagHandlerType</param>
        /// <param name="tabItem">LORNEBEX.isc TableItem</param>
        internal NortavioIscTagHandler_ISO15693(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693";
            Init();
        }


        /// <summary>
        /// initialization
        /// </summary>
        public override void Init()
        {
            base.Init();
        }


        /// <summary>
        /// Returns the name of the manufacturer out of the ISO15693 table.
        /// </summary>
        /// <returns>manufacturer name as string</returns>
        public string GetManufacturerName()
        {
            if (tabItem == null)
            {
                return "";
            }

            return tabItem.GetISO15693Manufacturer();
        }


        /// <summary>
        /// Stay Quiet
        /// </summary>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 StayQuiet()
        {
            // Each command follows the same order: clear the mode byte, set the addressing mode,
            // set the UID if needed, then write the command code last, just before SendProtocol.
            iscReader.SetData("03 10 08 01 01 00 00", (byte)0);
            iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
            // StayQuiet is always sent addressed with the table UID, whatever nonAddressedMode or
            // isSelected say.
            iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x02);

            ISOErrorCode = 0;
            // The return value 149 means the tag answered with an error. Only then is the tag's
            // own error code read into ISOErrorCode, which stays 0 otherwise.
            Int32 iErrorCode = iscReader.SendProtocol(0xB0);
            if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Lock multiple blocks
        /// </summary>
        /// <param name="FirstDataBlock">The address of the first block to lock.</param>
        /// <param name="NoOfDataBlocks">Number of consecutive blocks to lock.</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public virtual Int32 LockMultipleBlocks(UInt32 FirstDataBlock, UInt32 NoOfDataBlocks)
        {
            iscReader.SetData("03 10 08 01 01 00 00", (byte)0);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else
            {
                if (tabItem.isSelected == true)
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected);
                }
                else
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                    iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
                    // UIDs that are not 8 bytes long set an extra flag and pass the UID length.
                    // This method is the only one here that does this through SetData.
                    if (tabItem.uid.Length != 8)
                    {
                        iscReader.SetData("03 10 08 01 01 04 01", true);
                        iscReader.SetData("03 10 09 00 01 00 00", (Int64)tabItem.uid.Length);
                    }
                }
            }
            // The block range is taken as given. No check against the tag's memory size is made
            // here.
            iscReader.SetData("03 10 09 03 01 00 00", FirstDataBlock);
            iscReader.SetData("03 10 09 04 01 00 00", NoOfDataBlocks);
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x22);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB0); 
            if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Reset to Ready
        /// </summary>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 ResetToReady()
        {
            iscReader.SetData("03 10 08 01 01 00 00", (byte)0);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else
            {
                if (tabItem.isSelected == true)
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected);
                }
                else
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                    iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
                }
            }
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x26);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB0); 
            if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Write AFI
        /// </summary>
        /// <param name="AFI">Value of new Application Family Identifier.</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 WriteAFI(Byte AFI)
        {
            iscReader.SetData("03 10 08 01 01 00 00", (byte)0);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else
            {
                if (tabItem.isSelected == true)
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected);
                }
                else
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                    iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
                }
            }
            // AFI is written into the table entry rather than into a protocol field, and the
            // command frame takes it from there.
            iscReader.SetTableData((int)tabItem.tabIndex, 0x02, 0x0800000B, AFI);
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x27);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB0); 
            if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Lock AFI
        /// </summary>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 LockAFI()
        {
            iscReader.SetData("03 10 08 01 01 00 00", (byte)0);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else
            {
                if (tabItem.isSelected == true)
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected);
                }
                else
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                    iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
                }
            }
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x28);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB0); 
            if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Write DSFID.
        /// </summary>
        /// <param name="DSFID">Value of new Data Storage Format Identifier.</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 WriteDSFID(Byte DSFID)
        {
            iscReader.SetData("03 10 08 01 01 00 00", (byte)0);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else
            {
                if (tabItem.isSelected == true)
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected);
                }
                else
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                    iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
                }
            }
            // DSFID travels through the table entry in the same way as AFI in WriteAFI.
            iscReader.SetTableData((int)tabItem.tabIndex, 0x02, 0x0800000C, DSFID);
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x29);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB0); 
            if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Lock DSFID.
        /// </summary>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public int LockDSFID()
        {
            iscReader.SetData("03 10 08 01 01 00 00", (byte)0);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else
            {
                if (tabItem.isSelected == true)
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected);
                }
                else
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                    iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
                }
            }
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x2A);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB0); 
            if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Get System Information.
        /// </summary>
        /// <param name="uid">UID of the tag.</param>
        /// <param name="AFI">Application Family Identifier.</param>
        /// <param name="MemSize">Memory size.</param>
        /// <param name="ICRef">IC reference.</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 GetSystemInformation(out string uid, out Byte AFI, out UInt32 MemSize, out Byte ICRef)
        {
            uid    = null;
            AFI    = 0;
            MemSize = 0;
            ICRef   = 0;

            iscReader.SetData("03 10 08 01 01 00 00", (byte)0);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else
            {
                if (tabItem.isSelected == true)
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected);
                }
                else
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                    iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
                }
            }
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x2B);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB0); 
            // The out values are filled only on success. On an error they keep the zero or null
            // defaults set at the top.
            if (iErrorCode == 0)
            {
                iscReader.GetTableData((int)tabItem.tabIndex, 0x02, 0x08000002, out uid);
                iscReader.GetTableData((int)tabItem.tabIndex, 0x02, 0x0800000B, out AFI);
                iscReader.GetTableData((int)tabItem.tabIndex, 0x02, 0x0800000D, out MemSize);
                iscReader.GetTableData((int)tabItem.tabIndex, 0x02, 0x0800000E, out ICRef);
            }
            else if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }

        
        /// <summary>
        /// Get Multiple Block Security.
        /// </summary>
        /// <param name="FirstDataBlock">The address of the first block to lock.</param>
        /// <param name="NoOfDataBlocks">Number of consecutive blocks to lock.</param>
        /// <param name="SecurityStatus">Security status of the block(s).</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public virtual Int32 GetMultipleBlockSecurityStatus(UInt32 FirstDataBlock, UInt32 NoOfDataBlocks, out Byte[] SecurityStatus)
        {
            SecurityStatus = null;

            iscReader.SetData("03 10 08 01 01 00 00", (byte)0);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else
            {
                if (tabItem.isSelected == true)
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeSelected);
                }
                else
                {
                    iscReader.SetData("03 10 08 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeAddressed);
                    iscReader.SetData("03 10 110 00 96 00 00", tabItem.uid);
                }
            }
            iscReader.SetData("03 10 09 03 01 00 00", FirstDataBlock);
            iscReader.SetData("03 10 09 04 01 00 00", NoOfDataBlocks);
            iscReader.SetData("03 10 08 00 01 00 00", (byte)0x2C);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB0); 
            if (iErrorCode == 0)
            {
                // The security status is read back from the table for the same block range that
                // was requested.
                iscReader.GetTableData((int)tabItem.tabIndex, 0x02, 0x04000003, 
                                       (Int32)FirstDataBlock, (Int32)NoOfDataBlocks, out SecurityStatus);
            }
            else if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 25 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Performs an cryptographic authentication with a tag..
        /// </summary>
        /// <param name="authMode">Defines the method of the authentication process.</param>
        /// <param name="CSI">Cryptography Suite Identifier.</param>
        /// <param name="cryptoTime">Cryptography Time Parameter.</param>
        /// <param name="rspLen">The required length of the response of length.</param>
        /// <param name="msg">The request message.</param>
        /// <param name="rsp">The response message.</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        /// <remarks>
        /// Equivalent to the call method Authenticate(0xB0, 0x35, "", authMode, CSI, cryptoTime, rspLen, msg, out rsp);
        /// </remarks>
        public virtual Int32 Authenticate(Byte authMode,
                                             Byte CSI,
                                             Byte cryptoTime,
                                             UInt16 rspLen,
                                             Byte[] msg,
                                             out Byte[] rsp)
        {
            // The fixed arguments 0xB0 and 0x35, and an empty string, pick the ISO 15693 command
            // frame used by the shared Authenticate.
            return base.Authenticate(0xB0, 0x35, "", authMode, CSI, cryptoTime, rspLen, msg, out rsp);
        }

        
        /// <summary>
        /// Generates a random challenge to use for an authentication.
        /// </summary>
        /// <param name="authMode">Defines the method of the authentication process.</param>
        /// <param name="CSI">Cryptography Suite Identifier.</param>
        /// <param name="cryptoTime">Cryptography Time Parameter.</param>
        /// <param name="rspLen">The required length of the response of length.</param>
        /// <param name="msg">The request message.</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        /// <remarks>
        /// Equivalent to the call method Challenge(0xB0, 0x39, authMode, CSI, cryptoTime, rspLen, msg);
        /// </remarks>
        public virtual Int32 Challenge(Byte authMode,
                                            Byte CSI,
                                            Byte cryptoTime,
                                            UInt16 rspLen,
                                            Byte[] msg)
        {
            return base.Challenge(0xB0, 0x39, authMode, CSI, cryptoTime, rspLen, msg);
        }


        /// <summary>
        /// Reads the data which were read before and stored in the asic.
        /// </summary>
        /// <param name="data">The data from the asic.</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public virtual Int32 ReadBuffer(out byte[] data)
        {
            //
            // Create command string
            //
            const Int32 NORTAVIO_ISC_15693_BUFFER_SIZE = 256;

            // This method builds the frame by hand and calls the native command directly, so the
            // reader's SetData fields are not involved.
            byte[] ReqData  = new byte[NORTAVIO_ISC_15693_BUFFER_SIZE];
            byte[] RspData  = new byte[NORTAVIO_ISC_15693_BUFFER_SIZE + 32]; // + optional
            Int32 iReqLen   = 0;
            // On input the response length holds the buffer capacity, and the native call replaces
            // it with the actual length.
            Int32[] iRspLen = new Int32[1] { RspData.Length };

            data = null;

            ReqData[iReqLen++] = 0x3A; // Command Code

            //
            // Parameters
            //
            if (nonAddressedMode)
            {
                ReqData[iReqLen++] = (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed;
            }
            else
            {
                if (tabItem.isSelected == true)
                {
                    ReqData[iReqLen++] = (byte)NortavioIscReuestModus.ISODefinedModeSelected;
                }
                else
                {
                    // A UID that is not 8 bytes long switches to extended mode, which places a
                    // length byte before the UID. For example, a 10-byte UID adds 1 mode byte, 1
                    // length byte and 10 UID bytes after the command code.
                    Byte len = (byte)tabItem.uid.Length;

                    if (len == 8)
                    {
                        ReqData[iReqLen++] = (byte)NortavioIscReuestModus.ISODefinedModeAddressed;
                    }
                    else
                    {
                        ReqData[iReqLen++] = (byte)NortavioIscReuestModus.ISOExtendedMode;
                        ReqData[iReqLen++] = len;
                    }

                    for (Byte i = 0; i < len; )
                    {
                        ReqData[iReqLen++] = tabItem.uid[i++];
                    }
                }
            }

            //
            // Send command
            //
            Int32 rc = FEISC_0xB0_ISOCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(),
                                         ReqData, iReqLen, RspData, iRspLen, (int)NortavioIscReaderValueFormat.ForTable);
            // Negative codes mean a protocol failure. On this path and on the tag-error path, data
            // stays null.
            if (rc < 0)
            {
                //
                // Protocol error
                //
                return rc;
            }
            else if (rc == 149)
            {
                //
                // Error codeof tag
                //
                ISOErrorCode = RspData[0];
            }
            else if (rc == 0)
            {
                //
                // Everything OK
                //
                int datalen = (RspData[0] << 8) + RspData[1];

                // A length mismatch returns -160 and drops the data, so partial responses are
                // never returned.
                if (2 + datalen != iRspLen[0])
                {
                    return -160;
                }
                    

                data = new byte[datalen];
                Array.Clear(data, 0, datalen);

                for (int i = 0; i < datalen; i++)
                {
                    data[i] = RspData[2 + i];
                }
            }

            return rc;
        }


        /// <summary>
        /// A specific protocol command can be sent directly to the host and will be parsed as-is to the adapter.
        /// The response from the tag will be given back to the reader host in the same unchanged format.
        /// </summary>
        /// <param name="mode">The tag transmit flags.</param>
        /// <param name="rspBitLen">The length of the response in number of bits.</param>
        /// <param name="cmdRspDelay">The delay between transmit command and response allows setting the distance in time to avoid a collision with the command (us).</param>
        /// <param name="eofPulseDelay">The delay between response and EOF-pulse allows extending the period before sending EOF-pulse(us).</param>
        /// <param name="multiGrids">Start time for periodic raster (for special applications only, us).</param>
        /// <param name="reqData">Buffer containing the raw tag command.</param>
        /// <param name="rspData">Buffer containing the raw response from the tag.</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 TransparentCommand(byte mode, uint rspBitLen, uint cmdRspDelay, uint eofPulseDelay, uint multiGrids,
                                     byte[] reqData, out byte[] rspData)
        {
            rspData = null;

            // The delay values are packed into two bytes each, so anything above 65535 is rejected
            // before any frame is built.
            if ((cmdRspDelay > 65535) || (eofPulseDelay > 65535) || (multiGrids > 65535))
            {
                return -106;
            }

            //
            // Create command string
            //
            const Int32 NORTAVIO_ISC_15693_BUFFER_SIZE = 2048;

            byte[] ReqData  = new byte[NORTAVIO_ISC_15693_BUFFER_SIZE];
            byte[] RspData  = new byte[NORTAVIO_ISC_15693_BUFFER_SIZE];
            Int32 iReqLen   = 0;
            Int32[] iRspLen = new Int32[1] { RspData.Length };

            byte ucMode = (byte)(mode & 0x0F);

            // Modes 3 and 4 append the EOF pulse delay, and mode 5 appends the multi-grid value.
            // Other modes send only the command-response delay. Only the low nibble of mode is
            // checked here, but the full mode byte is passed to the native call.
            bool appendEofPulseDelay = (ucMode == 3) || (ucMode == 4);
            bool appendMultiGrids = (ucMode == 5);

            ReqData[iReqLen++] = (byte)((cmdRspDelay >> 8) & 0xFF);
            ReqData[iReqLen++] = (byte)((cmdRspDelay     ) & 0xFF);

            if (appendEofPulseDelay)
            {
                ReqData[iReqLen++] = (byte)((eofPulseDelay >> 8) & 0xFF);
                ReqData[iReqLen++] = (byte)((eofPulseDelay     ) & 0xFF);
            }
            else if (appendMultiGrids)
            {
                ReqData[iReqLen++] = (byte)((multiGrids >> 8) & 0xFF);
                ReqData[iReqLen++] = (byte)((multiGrids     ) & 0xFF);
            }
                
            // No length check is made, so reqData must fit in 2048 bytes minus the 2 to 4 delay
            // bytes.
            for (int i = 0; i < reqData.Length; i++)
            {
                ReqData[iReqLen++] = reqData[i];
            }
            
            //
            // Send command
            //
            int rc = FEISC_0xBF_ISOTranspCmd(iscReader.GetReaderHandle(), iscReader.GetBusAddress(),
                                             mode, (int)rspBitLen, ReqData, iReqLen,
                                             RspData, iRspLen, (int)NortavioIscReaderValueFormat.ForTable);
            if (rc < 0)
            {
                //
                // Protocol error
                //
                return rc;
            }
            else if (rc == 149)
            {
                //
                // Error code of tag
                //
                ISOErrorCode = RspData[0];
            }

            // Unlike ReadBuffer, a tag error still returns the raw response, because its first
            // byte is the tag's error code.
            if (rc == 0 || rc == 149)
            {
                rspData = new byte[iRspLen[0]];
                Array.Clear(rspData, 0, iRspLen[0]);

                for (int i = 0; i < iRspLen[0]; i++)
                {
                    rspData[i] = RspData[i];
                }
            }

            return rc;
        }
    }
}

using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// This class performs tag operations for ISO 15693 : Infineon my-d Light.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_Infineon_my_d : NortavioIscTagHandler_ISO15693_Infineon
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iscReader">LORNEBEX.isc ReaderModul</param>
        /// <param name="tabItem">LORNEBEX.isc TableItem</param>
        public NortavioIscTagHandler_ISO15693_Infineon_my_d(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, (UInt32)NortavioTagHandlerType.ISO15693_Infineon_my_d, tabItem)
        {
            // Like the other Infineon handlers, this uses custom command 0x05 with the vendor
            // code.
            tagName = "ISO 15693 : Infineon my-d Light";
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iscReader">LORNEBEX.isc ReaderModul</param>
        /// <param name="tagHandlerType">LORNEBEX.isc.NortavioIscTagHandlerType</param>
        /// <param name="tabItem">LORNEBEX.isc TableItem</param>
        internal NortavioIscTagHandler_ISO15693_Infineon_my_d(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : Infineon my-d Light";
        }


        /// <summary>
        /// Changes the condition of the Stay Quiet flag.
        ///
        /// If the bit is clear, the next Stay Quiet command that has the Stay Quiet flag set will send several 
        /// standard Stay Quiet commands with decreasing Stay Quiet flags. There is no response. If the bit is set, 
        /// the next Stay Quiet command will immediately carry the Stay Quiet flag set to zero and the transponder 
        /// will mute itself with no further response. 
        /// Setting the Stay Quiet flag to zero results in the transponder always listening for the first Stay 
        /// Quiet command with a 00 flag. 
        /// The result is that you lose less time by waiting for subsequent Stay Quiet command responses.
        /// </summary>
        /// <param name="AQM">Indicating the condition of the Stay Quiet flag.</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 SetAdvancedQuietBit(Byte AQM)
        {
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xAB);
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
            // The AQM byte goes into the request data field. Its effect on later Stay Quiet
            // commands is described in the summary above.
            iscReader.SetData("03 10 13 01 01 00 00", AQM);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x05);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB1); 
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

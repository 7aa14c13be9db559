using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// This class performs tag operations for ISO 15693 : EM 4034.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_EM_4034 : NortavioIscTagHandler_ISO15693_EM
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iscReader">LORNEBEX.isc ReaderModul</param>
        /// <param name="tabItem">LORNEBEX.isc TableItem</param>
        public NortavioIscTagHandler_ISO15693_EM_4034(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, (UInt32)NortavioTagHandlerType.ISO15693_EM_4034, tabItem)
        {
            tagName = "ISO 15693 : EM 4034";
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iscReader">LORNEBEX.isc ReaderModul</param>
        /// <param name="tagHandlerType">LORNEBEX.isc.NortavioIscTagHandlerType</param>
        /// <param name="tabItem">LORNEBEX.isc TableItem</param>
        internal NortavioIscTagHandler_ISO15693_EM_4034(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : EM 4034";
        }

        /// <summary>
        /// Toggles the state of the tag’s EAS function corresponding to the current state.
        /// </summary>
        /// <param name="Password">currently set password.</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public int ToggleEAS(string Password)
        {
            // 0xA0 is the custom command byte, and the 0x16 written last is the code that selects
            // the tag vendor.
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA0);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0);
            // This sets the mode in the field zeroed just above, matching the handler's current mode.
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

            // The password is written as a four-byte field.
            iscReader.SetData("03 10 12 22 04 00 00", Password); 
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x16);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB1); 
            if (iErrorCode == 149)
            {
                // Custom commands read the tag error from a different field than standard ISO
                // commands do.
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Login using the password.
        /// </summary>
        /// <param name="Password">currently set password.</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public int Login(string Password)
        {
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xE4);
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
                    // In addressed mode the UID is written as an 8-byte field, so a UID of another
                    // length is not handled here.
                    iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
                }
            }
            iscReader.SetData("03 10 12 22 04 00 00", Password); 
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x16);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB1); 
            if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }
    }
}

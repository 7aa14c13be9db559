using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// This class performs tag operations for ISO 15693 : Fujitsu MB89R102, MB89R104 and MB89R112.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_Fujitsu_MB89R1xx : NortavioIscTagHandler_ISO15693_Fujitsu
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iscReader">LORNEBEX.isc ReaderModul</param>
        /// <param name="tabItem">LORNEBEX.isc TableItem</param>
        public NortavioIscTagHandler_ISO15693_Fujitsu_MB89R1xx(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, (UInt32)NortavioTagHandlerType.ISO15693_Fujitsu_MB89R1xx, tabItem)
        { 
            tagName = "ISO 15693 : Fujitsu MB89R1xx";
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iscReader">LORNEBEX.isc ReaderModul</param>
        /// <param name="tagHandlerType">LORNEBEX.isc.NortavioIscTagHandlerType</param>
        /// <param name="tabItem">LORNEBEX.isc TableItem</param>
        internal NortavioIscTagHandler_ISO15693_Fujitsu_MB89R1xx(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : Fujitsu MB89R1xx";
        }


        /// <summary>
        /// Reads the direct Electronic Article Surveillance (EAS) data from the general Parameter register.
        /// </summary>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 EAS()
        {
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA0);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0);
            if (nonAddressedMode)
            {
                iscReader.SetData("03 10 11 01 01 00 03", (byte)NortavioIscReuestModus.ISODefinedModeNonaddressed);
            }
            else
            {
                // Outside non-addressed mode EAS uses selected mode for a selected tag,
                // otherwise addressed mode with the UID.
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
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x08);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB1); 
            if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Writes the direct Electronic Article Surveillance (EAS) data to the general parameter register.
        /// </summary>
        /// <param name="Data">Data to be written to the EAS register.</param>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 WriteEAS(Byte Data)
        {
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA1);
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
            // The EAS byte goes into the request data field before the vendor code.
            iscReader.SetData("03 10 13 11 01 00 00", Data); 
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x08);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB1); 
            if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Refreshs the direct Electronic Article Surveillance (EAS) value.
        /// 
        /// If the EAS value is "enabled", the reader begins to read a header area 
        /// for the specified data length at the timing defined for the ISO15693 standard.
        /// </summary>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 Refresh()
        {
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA2);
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
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x08);

            ISOErrorCode = 0;
            Int32 iErrorCode = iscReader.SendProtocol(0xB1); 
            if (iErrorCode == 149)
            {
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            }

            return iErrorCode;
        }


        /// <summary>
        /// Kills the transponder.
        /// 
        /// After the transponder is killed, the function EAS cannot be set from "enabled" to "disabled", 
        /// and the EAS output of the reader produces no response.
        /// </summary>
        /// <returns>NORTAVIO_ISCPRIM_NO_ERROR or error code</returns>
        public Int32 Kill()
        {
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA6);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0);
            // This overwrites the zero just above with addressed mode, and the tag's UID is set
            // after it. The source comment marks this line as fixed.
            iscReader.SetData("03 10 11 01 01 00 00", (byte)NortavioIscReuestModus.ISODefinedModeAddressed ); // Do not change!
            iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
            iscReader.SetData("03 10 11 02 01 00 00", (byte)0x08);

            // Unlike the other commands, Kill never reads back the tag's error code, so
            // ISOErrorCode keeps its previous value.
            return iscReader.SendProtocol(0xB1); 
        }
    }
}

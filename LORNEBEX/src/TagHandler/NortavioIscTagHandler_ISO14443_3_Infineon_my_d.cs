using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents the ISO 14443-3 Infineon my-d
    /// handler for
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_3_Infineon_my_d:
        NortavioIscTagHandler_ISO14443_3
    {
        /// <summary>
        /// Handler type 41 identifies this tag family.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_3_Infineon_my_d(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 41, tabItem)
        {
            tagName = "ISO 14443-3 Type A : Infineon my-d";
        }//public NortavioIscTagHandler_ISO14443_3_Infineon_my_d(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_3_Infineon_my_d(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 14443-3 Type A : Infineon my-d";
        }//internal NortavioIscTagHandler_ISO14443_3_Infineon_my_d(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

        //-------------------------------------------------------------------------------------
        /// <summary>
        /// Do authent
        /// </summary>
        /// <param name="KeyTagAddress">Address of the key in transponder</param>
        /// <param name="AuthentCounterAddress">Address of the counter in transponder</param>
        /// <param name="AuthentSequence">Authent sequence. 0 = sequence 1, 1 = sequence 2</param>
        /// <param name="KeyAddressSAM">Address of the key in reader keytable</param>
        /// <returns></returns>
        public int Authent(byte KeyTagAddress, byte AuthentCounterAddress, byte AuthentSequence, byte KeyAddressSAM)
        {
            // Every parameter must be set before SendProtocol(0xB2), which sends what is held in
            // the reader's data buffer.
            iscReader.SetData("03 10 14 00 01 00 00", (byte)0xB1);
            // Mode 2 sends the UID with the command, as the other authentication methods also do.
            iscReader.SetData("03 10 14 01 01 00 00",(byte)2/* UID exchange*/);
            iscReader.SetData("03 10 16 00 01 00 00", KeyTagAddress);
            iscReader.SetData("03 10 16 02 01 00 00", AuthentCounterAddress);
            iscReader.SetData("03 10 16 03 01 00 00", AuthentSequence);
            iscReader.SetData("03 10 16 01 01 00 00", KeyAddressSAM);

            // The reader's status code is returned unchanged; 0 means no error.
            return (iscReader.SendProtocol((byte)0xB2));
        }//public int Authent(byte KeyTagAddress, byte AuthentCounterAddress, byte AuthentSequence, byte KeyAddressSAM)

    }//public class NortavioIscTagHandler_ISO14443_3_Infineon_my_d: NortavioIscTagHandler_ISO14443_3
}

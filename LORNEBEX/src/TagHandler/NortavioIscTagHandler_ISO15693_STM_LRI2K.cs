using System;
using System.Runtime.InteropServices;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// LRI2K handler. It adds the kill-related custom commands, which are sent through reader
    /// protocol 0xB1.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_STM_LRI2K : NortavioIscTagHandler_ISO15693_STM
    {
        public NortavioIscTagHandler_ISO15693_STM_LRI2K(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            :
            base(iscReader, 0xE0022000u, tabItem)
        {
            tagName = "ISO 15693 : STM LRI2K";
        }

        internal NortavioIscTagHandler_ISO15693_STM_LRI2K(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            :
            base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : STM LRI2K";
        }


        /// <summary>
        /// This command enables the Kill function. When executed, the password included in the command is used to check
        ///authorization and the tag is irreversibly disabled if the value matches the current password of the reader/writer.
        ///The transponder responds by an error flag.
        ///If the resulting tag status is in error, the state of the RF_DISABLE_KILL and LOCK_KILL register is not modified.
        ///
        ///In the event of a tag failing during the execution of this command, the state of RF_DISABLE_KILL and LOCK_KILL register
        ///cannot be guaranteed.
        /// </summary>
        /// <param name="KillCode">4 byte request password as hex string</param>
        /// <returns>Error code (0 = no error)</returns>
        public int Kill(string KillCode)
        {
            // Kill is always sent addressed: the mode is written as 0 and then overwritten with 1,
            // and the UID is always set. Unlike the other commands, it ignores nonAddressedMode
            // and the selected state.
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA6);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)1);
            iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);

            // The kill code is written as a hex string into a field of 4 bytes.
            iscReader.SetData("03 10 12 15 04 00 00", KillCode);

            iscReader.SetData("03 10 11 02 01 00 00", (byte)2);

            // ISOErrorCode is reset before sending, so that a value left over from an earlier call
            // is not reported. It is filled in only when the status is 0x95.
            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB1);
            if (result == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);

            return result;
        }
        /// <summary>
        /// This command writes the kill password (password number 0) to the transponder.
        ///
        ///In the event of a tag failing during the execution of this command, the state of RF_DISABLE_KILL and LOCK_KILL
        ///register cannot be guaranteed.
        /// </summary>
        /// <param name="KillCode">4 byte request password as hex string</param>
        /// <returns>Error code (0 = no error)</returns>
        public int WriteKill(string KillCode)
        {
            // Each command follows the same order: command byte, addressing mode, optional UID,
            // parameters, response flags, and finally SendProtocol. All fields must be set before
            // the send.
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xB1);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0);

            // Addressing mode: 0 means non-addressed, 2 means the selected tag, 1 means addressed
            // by UID. The UID is written only in mode 1.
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

            // Password number 0 selects the kill password for this write.
            iscReader.SetData("03 10 12 14 01 00 00", (byte)0);
            iscReader.SetData("03 10 12 15 04 00 00", KillCode);

            iscReader.SetData("03 10 11 02 01 00 00", (byte)2);

            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB1);
            if (result == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);

            return result;
        }

        /// <summary>
        /// This command permanently prevents any further modification of the kill code. 
        /// This operation is irreversible.
        /// In the event of a tag failing during the execution of this command, 
        /// the state of RF_DISABLE_KILL and LOCK_KILL register cannot be guaranteed.
        /// </summary>
        /// <returns>Error code (0 = no error)</returns>
        public int LockKill()
        {
            // LockKill uses command byte 0xB2 with a fixed parameter of 128 and zeros in the other
            // two fields. The lock is irreversible.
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
                //Request Flags:
            iscReader.SetData("03 10 12 19 01 00 00", (byte)128);
            // Both of these bytes are fixed at 0 for this command.
            iscReader.SetData("03 10 12 20 01 00 00", (byte)0);
            iscReader.SetData("03 10 12 21 01 00 00", (byte)0);
            
            //Response Flags:
            iscReader.SetData("03 10 11 02 01 00 00", (byte)2);

            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB1);
            if (result == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);

            return result;
        }
    }
}

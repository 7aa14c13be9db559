using System;
using System.Runtime.InteropServices;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// LRIS2K handler. It covers the kill, password and memory-area lock commands, all sent through
    /// protocol 0xB1.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_STM_LRIS2K : NortavioIscTagHandler_ISO15693_STM
    {
        public NortavioIscTagHandler_ISO15693_STM_LRIS2K(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            :
            base(iscReader, 0xE0020280u, tabItem)
        {
            tagName = "ISO 15693 : STM LRIS2K";
        }

        internal NortavioIscTagHandler_ISO15693_STM_LRIS2K(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            :
            base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : STM LRIS2K";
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
            // Kill is always addressed by UID, whatever nonAddressedMode says, because the mode
            // value 1 overwrites the 0 written just before it.
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA6);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)1);
            iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);

            iscReader.SetData("03 10 12 15 04 00 00", KillCode);

            iscReader.SetData("03 10 11 02 01 00 00", (byte)2);

            // The error code is cleared first and read back only for status 0x95, so on any other
            // status it stays 0.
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
            iscReader.SetData("03 10 11 00 01 00 00", (byte)0xB1);
            iscReader.SetData("03 10 11 01 01 00 00", (byte)0);

            // Mode 0 means non-addressed, 2 means selected, 1 means addressed with the UID. Only
            // mode 1 needs the UID to be written.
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

            // Here the password number is passed as a uint literal rather than a byte, unlike the
            // LRI2K version. It still selects password 0.
            iscReader.SetData("03 10 12 14 01 00 00", 0u);
            iscReader.SetData("03 10 12 15 04 00 00", KillCode);

            iscReader.SetData("03 10 11 02 01 00 00", (byte)2);

            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB1);
            if (result == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return result;
        }

        /// <summary>
        /// This command writes a password to the transponder.
        /// In the event of a tag failing during the execution of this command, the state of RF_DISABLE_KILL and 
        /// LOCK_KILL register cannot be guaranteed.
        /// </summary>
        /// <param name="PasswordNumber">Password type (0x00 = User Password, 0x01 = Kill Password)</param>
        /// <param name="Password">4byte password as hex string</param>
        /// <returns>Error code (0 = no error)</returns>
        public int WritePassword(byte PasswordNumber, string Password)
        {
            // Shared sequence for every command: command byte, mode, UID, parameters, response
            // flags, then the send.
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
            //Request Flags:
            iscReader.SetData("03 10 12 14 01 00 00", PasswordNumber);
            iscReader.SetData("03 10 12 15 04 00 00", Password);

            //Response Flags:
            iscReader.SetData("03 10 11 02 01 00 00", (byte)2);

            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB1);
            if (result == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return result;
        }

        /// <summary>
        /// This command protects the shared kill password from reading and writing. 
        /// After execution of this command, the state of the shared kill password can be defined with the Lock-Password Command.
        /// In the event of a tag failing during the execution of this command, the state of RF_DISABLE_KILL and 
        /// LOCK_KILL register cannot be guaranteed.
        /// </summary>
        /// <param name="ProtectStatus">Protection Status (1byte)</param>
        /// <returns>Error code (0 = no error)</returns>
        public int LockKill(byte ProtectStatus)
        {
            // Command byte 0xB2 with parameter 129 selects the kill-lock variant. The password
            // field is fixed at 0 and the caller supplies the status.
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
            iscReader.SetData("03 10 12 19 01 00 00", (byte)129);
            iscReader.SetData("03 10 12 20 01 00 00", (byte)0);
            iscReader.SetData("03 10 12 21 01 00 00", ProtectStatus);

            //Response Flags:
            iscReader.SetData("03 10 11 02 01 00 00", (byte)2);

            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB1);
            if (result == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return result;
        }

        /// <summary>
        /// This command permanently locks the selected shared password against any further modification.
        /// The protection status byte is valid for any transponder in the field that contains the specified 
        /// shared password.
        /// In the event of a tag failing during the execution of this command, the state of RF_DISABLE_KILL and LOCK_KILL
        /// register cannot be guaranteed.
        /// </summary>
        /// <param name="PasswordNumber">Selects the password type (0x0=User Password, 0x1=Kill Password)</param>
        /// <param name="ProtectStatus">Protection Status (1byte)</param>
        /// <returns>Error code (0 = no error)</returns>
        public int LockPassword(byte PasswordNumber, byte ProtectStatus)
        {
            // This is the same 0xB2/129 command as LockKill, with the password number supplied by
            // the caller. The lock is permanent.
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
            iscReader.SetData("03 10 12 19 01 00 00", (byte)129);
            iscReader.SetData("03 10 12 20 01 00 00", PasswordNumber);
            iscReader.SetData("03 10 12 21 01 00 00", ProtectStatus);

            //Response Flags:
            iscReader.SetData("03 10 11 02 01 00 00", (byte)2);

            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB1);
            if (result == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return result;
        }

        /// <summary>
        /// This command permanently locks the specified memory area against any further modification. 
        /// LockBlock Command can address all addresses. After device reset, the associated volatile lock 
        /// register is restored to its default value.
        /// This command has no effect on the selected block.
        /// In the event of a tag failing during the execution of this command, the state of RF_DISABLE_KILL and 
        /// LOCK_KILL register cannot be guaranteed.
        /// The Lock indication shown in this state indicates that it is not possible to write into the block.
        /// </summary>
        /// <param name="BlockNumber">Specifies the first memory area (0 = whole memory, 1 = Block 0, 2 = Block 1, etc.)</param>
        /// <param name="ProtectStatus">Protection status bit mask</param>
        /// <returns>Error code (0 = no error)</returns>
        public int LockMemoryArea(byte BlockNumber, byte ProtectStatus)
        {
            // Command byte 0xB2 with parameter 1 selects the memory-area lock. A BlockNumber of 0
            // addresses the whole memory, and n addresses block n-1.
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
            iscReader.SetData("03 10 12 19 01 00 00", (byte)1);
            iscReader.SetData("03 10 12 20 01 00 00", BlockNumber);
            iscReader.SetData("03 10 12 21 01 00 00", ProtectStatus);

            //Response Flags:
            iscReader.SetData("03 10 11 02 01 00 00", (byte)2);

            ISOErrorCode = 0;
            int result = iscReader.SendProtocol((byte)0xB1);
            if (result == 0x95)
                iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
            return result;
        }

        /// <summary>
        /// This command presents a password to the transponder. It is needed if the memory has been protected by one of 
        /// the password protection methods. The presented password is compared with a set of internal passwords, and 
        /// if there is a match, the respective protection allows modification of protected blocks.
        /// In the event of a tag failing during the execution of this command, the state of RF_DISABLE_KILL and 
        /// LOCK_KILL register cannot be guaranteed.
        /// </summary>
        /// <param name="PasswordNumber">Password type (0x00 = User Password, 0x01 = Kill Password)</param>
        /// <param name="Password">4byte password as hex string</param>
        /// <returns>Error code (0 = no error)</returns>
        public int PresentPassword(byte PasswordNumber, string Password)
        {
            // Command byte 0xB3 presents a password. It uses the same field layout as
            // WritePassword.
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
            //Request Flags:
            iscReader.SetData("03 10 12 14 01 00 00", PasswordNumber);
            iscReader.SetData("03 10 12 15 04 00 00", Password);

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

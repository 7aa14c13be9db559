/*
 * Drives the tag's object commands 0xA0 to 0xAD through an NortavioIscReader, on top of the ISO
 * 15693 handler it extends. Each command method follows the same path. It writes the command byte,
 * a cleared extension byte and an addressing flag with SetData, plus the tag UID when addressing,
 * then any parameters and the 0x36 byte. It then calls SendProtocol(0xB1). A status of 0 lets the
 * reading methods fetch results with GetData. A status of 0x95 makes every method store a one-byte
 * code in m_ucTagError for GetTagError. The addressing choice comes from m_bNonAddressedMode and
 * tabItem, which all commands share, and parameter words are packed or unpacked with fixed bit
 * masks.
 */
namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Each command returns one of three things: the negative status of the first failing SetData
    /// or GetData call, -118 when addressed mode is chosen while tabItem.isSelected is true, or the
    /// status SendProtocol gave.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_IDS_SL13A : NortavioIscTagHandler_ISO15693
    {
        // password levels
        public const byte PW_LEVEL_SYSTEM = 0x01;
        public const byte PW_LEVEL_USER = 0x02;
        public const byte PW_LEVEL_MEASUREMENT = 0x03;
        public const byte PW_LEVEL_STORAGE_EEPROM = 0x80;

        // log modes
        public const byte LOG_MODE_DENSE = 0x00;
        public const byte LOG_MODE_ALL_VALUES_OUT_OF_LIMITS = 0x01;
        public const byte LOG_MODE_LIMITS_CROSSING = 0x03;

        /// <summary>
        /// Read by every command method to pick its addressing branch. When true, the flag position
        /// gets 0, no UID is written and tabItem.isSelected is not checked.
        /// </summary>
        protected bool m_bNonAddressedMode;
        /// <summary>
        /// Tag error code, fetched after a SendProtocol status of 0x95. In this class it is written
        /// only then and in Init, so after a later successful call it still holds the older code.
        /// </summary>
        protected byte m_ucTagError;

        /// <summary>
        /// The public constructor fixes the handler type to 0xE0170000. The internal overload below
        /// lets a derived handler pass its own type while keeping the same tag name.
        /// </summary>
        public NortavioIscTagHandler_ISO15693_IDS_SL13A(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 0xE0170000, tabItem)
        {
            tagName = "ISO 15693 : IDS SL13A";
        }

        internal NortavioIscTagHandler_ISO15693_IDS_SL13A(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : IDS SL13A";
        }

        public override void Init()
        {
            // Base Init runs first, then the stored tag error is cleared, so GetTagError reports 0
            // until some command meets status 0x95 again.
            base.Init();
            m_ucTagError = 0;
        }

        /// <summary>
        /// Returns the code stored by the most recent command that saw status 0x95. Commands that
        /// succeed do not reset it.
        /// </summary>
        public virtual byte GetTagError()
        {
            return m_ucTagError;
        }

        // ot 0xA0 set password
        public virtual int SetPassword(byte ucPasswordLevel, string sPassword)
        {
            int iRet;
            int iStatus = 0;

            // Command byte 0xA0 is staged first. Every method in this class writes its own command
            // byte into this same field.
            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA0)) < 0)
                return iStatus;
            // Clears the extension byte. The next write sets another position in the same 11 01
            // area to choose addressed or non-addressed mode.
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)
                return iStatus;
            // In non-addressed mode the flag is 0 and no UID is staged, so the command is not tied
            // to tabItem.
            if (m_bNonAddressedMode)
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)
                    return iStatus;
            }
            else
            {
                // Addressed mode refuses to run when tabItem.isSelected is true and returns -118
                // before SendProtocol is ever called.
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)
                    return iStatus;
                // The UID from tabItem fills an 8-byte field, which aims the command at that one
                // tag.
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)
                    return iStatus;
            }
            // The level byte is written unchecked, so any byte reaches the tag, not only the
            // PW_LEVEL constants.
            if ((iStatus = iscReader.SetData("03 10 79 00 01 00 00", ucPasswordLevel)) < 0)
                return iStatus;
            // The password string goes into a 4-byte field. How the string becomes those bytes is
            // decided inside SetData, not here.
            if ((iStatus = iscReader.SetData("03 10 79 01 04 00 00", sPassword)) < 0)
                return iStatus;
            // Every command writes 0x36 into this field as the last setup step before sending.
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            // Sends everything staged above. Its status becomes the return value unless a
            // following GetData fails.
            iRet = iscReader.SendProtocol((byte)0xB1);

            // Status 0x95 is the only case in which the tag's error byte is fetched. Other nonzero
            // statuses leave m_ucTagError unchanged.
            if (iRet == 0x95)
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0)
                    return iStatus;
            }
            // If the error-byte read failed, its negative status was returned instead of 0x95.
            return iRet;
        }

        // ot 0xA1 set log mode
        public virtual int SetLogMode(uint uiLogMode)
        {
            int iRet;
            int iStatus = 0;

            // Same setup sequence as SetPassword, but with command byte 0xA1 and a log mode word
            // instead of a password.
            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA1)) < 0)
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)
                return iStatus;
            if (m_bNonAddressedMode)
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)
                    return iStatus;
            }            
            // The raw word is passed through to the 79 05 field with no masking. The other
            // overload builds a word for this same field from separate values.
            if ((iStatus = iscReader.SetData("03 10 79 05 04 00 00", uiLogMode)) < 0)
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            // On 0x95 the tag's error byte is fetched; any other status is returned as it came
            // from SendProtocol.
            if (iRet == 0x95) 
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0 )
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xA1 set log mode
        public virtual int SetLogMode(bool bExternalSensor, byte ucLogFormat, bool bBatteryCheck, bool bStorageRule, uint uiLogInterval, uint uiExtremeUpperLimit)
        {
            int iRet;
            int iStatus = 0;
            // Built below from the separate arguments and written as one 32-bit word to the 79 05
            // field that the raw overload also uses.
            uint uiLogMode;

            // The addressing checks run before any packing, so a -118 return leaves the arguments
            // unused.
            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA1)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }
            // Bits 0–9 take uiExtremeUpperLimit. Higher bits of it are dropped, so 0x7FF is sent
            // as 0x3FF.
            uiLogMode = uiExtremeUpperLimit & 0x3FF;
            // Bits 10–24 take the low 15 bits of uiLogInterval, so 0x8000 is sent as 0. Bits 25
            // and 26 are left 0 by this method.
            uiLogMode |= ((uiLogInterval & 0x7FFF) << 10);
            // Bit 27 carries the storage rule flag.
            if (bStorageRule)
                uiLogMode |= 0x08000000;
            // Bit 28 carries the battery check flag.
            if (bBatteryCheck)
                uiLogMode |= 0x10000000;
            // Bits 29–30 take the two low bits of ucLogFormat, so a format of 4 is sent as 0.
            // Example: limit 0x123, interval 5, format 1 and all flags false give 0x123 | 0x1400 |
            // 0x20000000 = 0x20001523.
            uiLogMode |= ((ucLogFormat & 0x03u) << 29);
            // Bit 31 carries the external sensor flag, the top bit of the word.
            if (bExternalSensor)
                uiLogMode |= 0x80000000;

            if ((iStatus = iscReader.SetData("03 10 79 05 04 00 00", uiLogMode)) < 0)              // log mode
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            if (iRet == 0x95) 
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0 )
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xA2 set log limits
        public virtual int SetLogLimits(uint uiExtremeLowerLimit, uint uiLowerLimit, uint uiUpperLimit)
        {
            int iRet;
            int iStatus = 0;
            // Holds three 10-bit limits packed into one word. The extreme upper limit is not part
            // of it; SetLogMode carries that value in its low 10 bits.
            uint uiInternalCalibrationData;

            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA2)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }
            // Bits 0–9 take the extreme lower limit, 10–19 the lower limit and 20–29 the upper
            // limit, each masked to 10 bits. Bits 30–31 stay 0. Example: 1, 2, 3 give 0x001 |
            // 0x800 | 0x300000 = 0x300801.
            uiInternalCalibrationData = uiExtremeLowerLimit & 0x3FF;
            uiInternalCalibrationData |= ((uiLowerLimit & 0x3FF) << 10);
            uiInternalCalibrationData |= ((uiUpperLimit & 0x3FF) << 20);

            // Written to the 79 09 field. This is a different field from the one SetLogMode uses,
            // so the two calls do not overwrite each other's staging.
            if ((iStatus = iscReader.SetData("03 10 79 09 04 00 00", uiInternalCalibrationData)) < 0)          // log limits
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            if (iRet == 0x95)
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0 )
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xA3 get measurement setup
        public virtual int GetMeasurementSetup(
                out uint uiStartTime,
                out uint uiLogLimits,
                out uint uiLogMode,
                out uint uiDelayTime)
        {
            // Outputs are zeroed first, so callers see zeros when the command fails or returns
            // 0x95 before any result is read.
            uiStartTime = 0;
            uiLogLimits = 0;
            uiLogMode = 0;
            uiDelayTime = 0;

            int iRet;
            int iStatus = 0;

            // Command 0xA3 stages no parameters. Only the addressing setup and the 0x36 byte come
            // before the send.
            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA3)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            // Results are read only on status 0, as four 4-byte values from the 80 area. If one
            // read fails, its negative status is returned. Outputs already read keep their values
            // and later ones stay 0.
            if (iRet == 0) 
            {
                if ((iStatus = iscReader.GetData("03 10 80 00 04 00 00", out uiStartTime)) < 0)
                    return iStatus;
                if ((iStatus = iscReader.GetData("03 10 80 04 04 00 00", out uiLogLimits)) < 0)
                    return iStatus;
                if ((iStatus = iscReader.GetData("03 10 80 08 04 00 00", out uiLogMode)) < 0)                
                    return iStatus;
                if ((iStatus = iscReader.GetData("03 10 80 12 04 00 00", out uiDelayTime)) < 0)
                    return iStatus;
            }
            else if (iRet == 0x95) 
            {
                // The other status branch returns iRet unchanged, with all outputs still 0 and
                // m_ucTagError only refreshed for 0x95.
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0)
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xA4 set external calibration data
        public virtual int SetExternalCalibrationData(uint uiCalibrationData)
        {
            int iRet;
            int iStatus = 0;

            // Command 0xA4 carries one raw 32-bit word, written unchanged to the 79 13 field.
            // Nothing is masked, so the caller owns the bit layout.
            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA4)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }            
            if ((iStatus = iscReader.SetData("03 10 79 13 04 00 00", uiCalibrationData)) < 0)      // calibration data
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            // Only the status is reported back; no data is read from the tag for this command.
            if (iRet == 0x95) 
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0 )
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xA5 set internal calibration data
        public virtual int SetInternalCalibrationData(uint uiCalibrationData)
        {
            int iRet;
            int iStatus = 0;

            // Same shape as SetExternalCalibrationData, but with command 0xA5 and the 79 17 field
            // for its raw word.
            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA5)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }            
            // Written unchanged. Unlike SetLogLimits, no field packing happens here.
            if ((iStatus = iscReader.SetData("03 10 79 17 04 00 00", uiCalibrationData)) < 0)      // calibration data
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            if (iRet == 0x95) 
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0 )
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xA6 set passive
        public virtual int SetPassive()
        {
            int iRet;
            int iStatus = 0;

            // Command 0xA6 sends no parameters: only the command byte, the addressing setup and
            // the 0x36 byte are staged.
            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA6)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }            
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            // The returned status is the only outcome; on 0x95 the cause can be read afterwards
            // through GetTagError.
            iRet = iscReader.SendProtocol((byte)0xB1);

            if (iRet == 0x95) 
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0 )
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xA7 start log
        public virtual int StartLog(uint uiStartTime)
        {
            int iRet;
            int iStatus = 0;
            
            // Takes an already packed start-time word. The other overload builds one from separate
            // fields and writes it to the same 79 21 field.
            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA7)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }            
            // Passed through without masking, so every bit of uiStartTime reaches the tag.
            if ((iStatus = iscReader.SetData("03 10 79 21 04 00 00", uiStartTime)) < 0)            // start time
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            if (iRet == 0x95)
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0 )
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xA7 start log
        public virtual int StartLog(byte ucYear, byte ucMonth, byte ucDay, byte ucHour, byte ucMinute, byte ucSecond)
        {
            int iRet;
            int iStatus = 0;
            // Packed below from six byte arguments into one 32-bit word.
            uint uiStartTime;

            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA7)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }            
            // Bits 0–5 take the seconds and 6–11 the minutes, six bits each. Values are masked,
            // not range-checked, so a seconds value of 64 is sent as 0.
            uiStartTime = ((uint)ucSecond & 0x3F);
            uiStartTime |= ((uint)(ucMinute & 0x3F) << 6);
            // Bits 12–16 take the hour and 17–21 the day, five bits each, so an hour of 32 would
            // wrap to 0.
            uiStartTime |= ((uint)(ucHour & 0x1F) << 12);
            uiStartTime |= ((uint)(ucDay & 0x1F) << 17);
            // Bits 22–25 take the month (four bits) and 26–31 the year (six bits), so ucYear must
            // be below 64; a year of 70 is sent as 6. Example: second 1, minute 2, hour 3 and the
            // rest 0 give 1 | 0x80 | 0x3000 = 0x3081.
            uiStartTime |= ((uint)(ucMonth & 0x0F) << 22);
            uiStartTime |= ((uint)(ucYear & 0x3F) << 26);

            if ((iStatus = iscReader.SetData("03 10 79 21 04 00 00", uiStartTime)) < 0)            // start time
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            if (iRet == 0x95)
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0 )
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xA8 get log state
        public virtual int GetLogState(
                out bool bActiveFlag,
                out uint uiErrorsAndEvents,
                out byte ucNoOfMemReplacements,
                out uint uiNoOfMeasurements,
                out byte ucMeasurementAddressPointer,
                out byte ucExtremeLowerLimitCounter,
                out byte ucLowerLimitCounter,
                out byte ucHigherLimitCounter,
                out byte ucExtremeHigherLimitCounter)
        {
            int iRet;
            int iStatus = 0;
            // The two raw words read back from the tag, which are split into the out fields below.
            uint uiMeasurementStatus;
            uint uiLimitCounters;
            
            // All outputs default to false or 0. Every path short of a full success leaves them at
            // these defaults.
            bActiveFlag = false;
            uiErrorsAndEvents = 0;
            ucNoOfMemReplacements = 0;
            uiNoOfMeasurements = 0;
            ucMeasurementAddressPointer = 0;
            ucExtremeLowerLimitCounter = 0;
            ucLowerLimitCounter = 0;
            ucHigherLimitCounter = 0;
            ucExtremeHigherLimitCounter = 0;

            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA8)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }            
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            // Command 0xA8 stages no parameters beyond the addressing setup and the 0x36 byte.
            iRet = iscReader.SendProtocol((byte)0xB1);

            // Both words are read before anything is unpacked, so a failure on either read returns
            // with every output still at its default.
            if (iRet == 0) 
            {
                if ((iStatus = iscReader.GetData("03 10 80 16 04 00 00", out uiMeasurementStatus)) < 0)
                    return iStatus;
                if ((iStatus = iscReader.GetData("03 10 80 20 04 00 00", out uiLimitCounters)) < 0)
                    return iStatus;

                // Bit 0 of the status word is the active flag.
                if ((uiMeasurementStatus & 0x00000001) > 0)
                    bActiveFlag = true;
                else
                    bActiveFlag = false;
                // Bits 1–10 are shifted down into a 10-bit errors-and-events value. Bits 11–13
                // give a 3-bit replacement count from 0 to 7.
                uiErrorsAndEvents = ((uiMeasurementStatus & 0x000007FE) >> 1);
                ucNoOfMemReplacements = (byte)((uiMeasurementStatus & 0x00003800) >> 11);
                // Bits 14–23 give a 10-bit measurement count from 0 to 1023, and the top byte is
                // the address pointer. Example: 0x01004003 yields active true, errors-and-events
                // 1, replacements 0, measurements 1 and pointer 1.
                uiNoOfMeasurements = ((uiMeasurementStatus & 0x00FFC000) >> 14);
                ucMeasurementAddressPointer = (byte)((uiMeasurementStatus & 0xFF000000) >> 24);

                // The limit-counter word holds four 8-bit counters, lowest byte first: extreme
                // lower, lower, higher, extreme higher.
                ucExtremeLowerLimitCounter = (byte)(uiLimitCounters & 0x000000FF);
                ucLowerLimitCounter = (byte)((uiLimitCounters & 0x0000FF00) >> 8);
                ucHigherLimitCounter = (byte)((uiLimitCounters & 0x00FF0000) >> 16);
                ucExtremeHigherLimitCounter = (byte)((uiLimitCounters & 0xFF000000) >> 24);
            }
            else if (iRet == 0x95)
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0)
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xA8 get log state
        public virtual int GetLogState(
                out uint uiMeasurementStatus,
                out uint uiLimitCounters)
        {
            int iRet;
            int iStatus = 0;

            uiMeasurementStatus = 0;
            uiLimitCounters = 0;

            // Sends the same 0xA8 command as the overload above but returns the two words unsplit.
            // Callers decode them with the masks that overload uses.
            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA8)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }            
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            // On success both words come from the same 80 area fields the other overload reads. If
            // the second read fails, only uiMeasurementStatus keeps its value.
            if (iRet == 0) 
            {
                if ((iStatus = iscReader.GetData("03 10 80 16 04 00 00", out uiMeasurementStatus)) < 0)
                    return iStatus;
                if ((iStatus = iscReader.GetData("03 10 80 20 04 00 00", out uiLimitCounters)) < 0)
                    return iStatus;
            }
            else if (iRet == 0x95) 
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0)
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xA9 get calibration data
        public virtual int GetCalibrationData(
                out uint uiInternalCalibrationData,
                out uint uiExternalCalibrationData)
        {
            int iRet;
            int iStatus = 0;
            
            uiInternalCalibrationData = 0;
            uiExternalCalibrationData = 0;

            // Command 0xA9 stages no parameters. On status 0 it reads two 4-byte words from the 80
            // 24 and 80 28 fields.
            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA9)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }            
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            if (iRet == 0) 
            {
                // If the second read fails, uiInternalCalibrationData keeps the value just read
                // while uiExternalCalibrationData stays 0.
                if ((iStatus = iscReader.GetData("03 10 80 24 04 00 00", out uiInternalCalibrationData)) < 0)
                    return iStatus;                
                if ((iStatus = iscReader.GetData("03 10 80 28 04 00 00", out uiExternalCalibrationData)) < 0)
                    return iStatus;
            }
            else if (iRet == 0x95) 
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0)
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xAA get battery level
        public virtual int GetBatteryLevel(out byte ucBatteryLevel)
        {
            int iRet;
            int iStatus = 0;
            // Zeroed first, so the out value is defined on every early return.
            ucBatteryLevel = 0;
            
            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xAA)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }            
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            if (iRet == 0) 
            {
                // A single byte is read from the 81 area, a separate area from the 80 fields that
                // the other reading methods use.
                if ((iStatus = iscReader.GetData("03 10 81 00 01 00 00", out ucBatteryLevel)) < 0)
                    return iStatus;
            }
            else if (iRet == 0x95) 
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0)
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xAB verify password
        public virtual int VerifyPassword(byte ucPasswordLevel)
        {
            int iRet;
            int iStatus = 0;

            // Command 0xAB stages only the password level. SetPassword writes the same level field
            // and also a 4-byte password, while this method sends none.
            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xAB)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }            
            if ((iStatus = iscReader.SetData("03 10 79 00 01 00 00", ucPasswordLevel)) < 0)        // password level
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            // A status of 0x95 here stores the tag's error byte exactly as the other commands do.
            if (iRet == 0x95) 
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0)
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xAC initialize
        public virtual int Initialize(byte ucNoOfUserBlocks, uint uiDelayTime, bool bSingleUse)
        {
            int iRet;
            int iStatus = 0;
            // Packed below into one 32-bit word for the 79 25 field.
            uint uiDelayStartMode;
            
            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xAC)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }            
            // The user block count fills bits 0–7 whole, since it is a byte.
            uiDelayStartMode = ucNoOfUserBlocks;
            // Bits 8–19 take the low 12 bits of uiDelayTime, so a delay of 0x1000 wraps to 0.
            uiDelayStartMode |=((uiDelayTime & 0x00000FFF) << 8);
            // Bit 31 marks single use, and bits 20–30 stay 0. Example: 4 blocks, delay 0x10 and
            // single use give 0x04 | 0x1000 | 0x80000000 = 0x80001004.
            if (bSingleUse)
                uiDelayStartMode |= 0x80000000;

            if ((iStatus = iscReader.SetData("03 10 79 25 04 00 00", uiDelayStartMode)) < 0)       // delay start mode
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            if (iRet == 0x95)
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0)
                    return iStatus;
            }
            return iRet;
        }

        // ot 0xAD get temperature
        public virtual int GetTemperature(out uint uiTemperature)
        {
            int iRet;
            int iStatus = 0;
            
            // Zeroed first, so a failed or rejected command hands back 0.
            uiTemperature = 0;

            if ((iStatus = iscReader.SetData("03 10 11 00 01 00 00", (byte)0xAD)) < 0)              // object command
                return iStatus;
            if ((iStatus = iscReader.SetData("03 10 11 01 01 00 00", (byte)0)) < 0)                // protocol extension not set
                return iStatus;
            if (m_bNonAddressedMode) 
            {
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)0)) < 0)            // non addressed mode, addressed oir select mode not set
                    return iStatus;
            }
            else
            {
                if (tabItem.isSelected)
                    return -118;
                if ((iStatus = iscReader.SetData("03 10 11 01 01 00 03", (byte)1)) < 0)            // addressed mode, addressed boit is set
                    return iStatus;
                if ((iStatus = iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid)) < 0)        // uid at address 0x06
                    return iStatus;
            }            
            if ((iStatus = iscReader.SetData("03 10 11 02 01 00 00", (byte)0x36)) < 0)
                return iStatus;

            iRet = iscReader.SendProtocol((byte)0xB1);

            // Only on status 0 is the reading fetched. It is returned raw, with no conversion
            // applied here.
            if (iRet == 0) 
            {
                // Reads a 2-byte field at the 81 area offset just after the one-byte field that
                // GetBatteryLevel reads.
                if ((iStatus = iscReader.GetData("03 10 81 01 02 00 00", out uiTemperature)) < 0)
                    return iStatus;
            }
            else if (iRet == 0x95) 
            {
                if ((iStatus = iscReader.GetData("03 10 11 26 01 00 00", out m_ucTagError)) < 0)
                    return iStatus;
            }
            return iRet;
        }
    }
}

using System;
using LORNEBEX.TagHandler;

namespace NORTAVIO.Core.TagHandler
{
    /// <summary>
    /// Represents an ISO15693 tag handler instance dedicated to SPECIFIC STM tag family.
    /// </summary>
    public class TH_ISO15693_STM_M24LR64R : TH_ISO15693_STM
    {
        #region Constructor
        /// <summary>
        /// The implementation object is stored by the base as m_THImpl, and each method below casts
        /// it back to the M24LR64R driver type to reach the sector-password commands.
        /// </summary>
        internal TH_ISO15693_STM_M24LR64R(NortavioIscTagHandler_ISO15693_STM_M24LR64R thImpl)
            : base(thImpl)
        { }
        #endregion

        #region Public methods
        /// <summary>
        /// <b>This method is deprecated and will be removed in the next release.</b>
        /// Please use <see cref="NORTAVIO.Core.TagHandler.TH_ISO15693_STM.WriteSysInfoPasswordControl"/>.<br/>
        /// Programs the 64-bit password in the <b>Personalization Zone</b> of sector <b>0</b>.<br/>
        /// <br/>
        /// - Not applicable to tags, which have only one sector (see datasheet).<br/>
        /// - This method is the only one that can modify the value of passwords.<br/>
        /// - For M24LR16E, M24LR64R, M24LR64E, M24LR128E, LRIS64K tags, the passwords of all passwords
        /// are set to the same value.<br/>
        /// - For M24LRxxE-R, third sector (sector 2) has the same behavior as a one sector tag.<br/>
        /// 
        /// <b>NOTE ON USING TRANSMISSION MODES:</b><br/>
        /// This method requires the transmission of the unique 64-bit tag ID number.<br/>
        /// If <b>selected mode</b> is enabled, it is assumed that this command is transmitted to the tag
        /// which is in selected mode and this transmission mode is used. No 64-bit tag ID is
        /// transmitted along with the method and the flags are set accordingly.<br/>
        /// Else the tag ID is addressed. If the default <b>addressed mode</b> flag is disabled it is enabled
        /// and the command and the flags are transmitted accordingly with the 64-bit tag ID.<br/>
        /// <br/>
        /// See also <see cref="FeReader.SetFlags(uint)"/>, <see cref="FeReader.SetFlagsAdrMode(uint)"/>,
        /// <see cref="FeReader.SetFlagsNonAdrMode(uint)"/> and <see cref="FeReader.SetFlagsSelMode(uint)"/>.
        /// </summary>
        /// <param name="passwordNumber">Defines the number of the password to program.<br/>
        /// Password numbers: <b>(1..10)</b><br/>
        /// Please consult your tag's datasheet!</param>
        /// <param name="password">Specifies the password to be written to the tag.<br/>
        /// The string must consist of 16 characters representing a 64-bit hexadecimal number.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal 0) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        /// <exception cref="System.ArgumentException">Thrown when the password does not obey exactly
        /// 16 characters representing a 64-bit hexadecimal number.</exception>
        [Obsolete("This method is deprecated. Please use \"NORTAVIO.Core.TagHandler.TH_ISO15693_STM.WriteSysInfoPasswordControl\" instead.")]
        public uint WriteSectorPassword(byte passwordNumber, string password)
        {
            // Driver failures come back two ways, as a negative return value or as an LORNEBEX
            // exception, and both are turned into FeException so callers handle a single exception
            // type.
            try
            {
                int ret = ((NortavioIscTagHandler_ISO15693_STM_M24LR64R)m_THImpl).WriteSectorPassword(
                    passwordNumber, password);
                // Only negative values are errors; zero and positive values are status codes
                // passed back to the caller, so the cast to uint below never sees a negative
                // number.
                if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                return (uint)ret;
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
        }

        /// <summary>
        /// <b>This method is deprecated and will be removed in the next release.</b>
        /// Please use <see cref="NORTAVIO.Core.TagHandler.TH_ISO15693_STM.WriteSysInfoPasswordControl"/>.<br/>
        /// Locks the <b>Personalization Zone</b> of sector <b>0</b> for:<br/>
        /// - ReadProtect<br/>
        /// - WriteProtect<br/>
        /// - SWProtect<br/>
        /// - No Protect<br/>
        /// <br/>
        /// For password use " .<br/>
        /// Specified sector is locked permanently<br/>
        /// To program password use <see cref="WriteSectorPassword"/><br/>
        /// - Locking tags with more than one sector requires all sectors to be
        /// locked individually.<br/>
        /// - Not applicable to tags, which have only one sector (see datasheet).<br/>
        /// - It makes no sense to lock tags with only one sector (see datasheet).<br/>
        /// - For M24LRxxE-R, third sector (sector 2) has the same behavior as a one
        /// sector tag<br/>
        /// - Before locking the sector, the application with explicitely specify the
        /// password number to present to enable the writing of the sector.
        /// <br/>
        /// <br/>
        /// <b>NOTE ON USING TRANSMISSION MODES:</b><br/>
        /// This method requires the transmission of the unique 64-bit tag ID number.<br/>
        /// If <b>selected mode</b> is enabled, it is assumed that this command is transmitted to the tag
        /// which is in selected mode and this transmission mode is used. No 64-bit tag ID is
        /// transmitted along with the method and the flags are set accordingly.<br/>
        /// Else the tag ID is addressed. If the default <b>addressed mode</b> flag is disabled it is enabled
        /// and the command and the flags are transmitted accordingly with the 64-bit tag ID.<br/>
        /// <br/>
        /// See also <see cref="FeReader.SetFlags(uint)"/>, <see cref="FeReader.SetFlagsAdrMode(uint)"/>,
        /// <see cref="FeReader.SetFlagsNonAdrMode(uint)"/> and <see cref="FeReader.SetFlagsSelMode(uint)"/>.
        /// </summary>
        /// <param name="sectorNumber">Specifies the number of sector to lock.<br/>
        /// Please consult your tag's datasheet!</param>
        /// <param name="sectorSecurityStatus">Specifies the security status of the sector depending on
        /// how many bits (0, 1, or 2) are asserted. For security status of the sector take a look at your
        /// tag's datasheet.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal 0) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        [Obsolete("This method is deprecated. Please use \"NORTAVIO.Core.TagHandler.TH_ISO15693_STM.WriteSysInfoPasswordControl\" instead.")]
        public uint LockSectorPassword(byte sectorNumber, byte sectorSecurityStatus)
        {
            try
            {
                // Sector number and security status go to the driver as given, with no range check
                // here, so any validation rests on the driver or the tag.
                int ret = ((NortavioIscTagHandler_ISO15693_STM_M24LR64R)m_THImpl).LockSectorPassword(
                    sectorNumber, sectorSecurityStatus);
                // A negative driver result is turned into FeException with its text from
                // ErrorCode; the same code is kept on the exception.
                if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                return (uint)ret;
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
        }

        /// <summary>
        /// <b>This method is deprecated and will be removed in the next release.</b>
        /// Please use <see cref="NORTAVIO.Core.TagHandler.TH_ISO15693_STM.WriteSysInfoPasswordControl"/>.<br/>
        /// Presents the 64-bit password and if the password value is correct opens a security session
        /// to the <b>Personalization zone</b> of sector <b>0</b>.<br/>
        /// <br/>
        /// - Not applicable to tags, which have only one sector (see datasheet).<br/>
        /// - Each time the information is written into the <b>Personalization Zone</b> one
        /// password presenting is required in the same command.<br/>
        /// - For M24LR16E, M24LR64R, M24LR64E, M24LR128E, LRIS64K tags, all passwords are set to the
        /// same value, i.e. the same password is required for all sectors.<br/>
        /// <br/>
        /// <b>NOTE ON USING TRANSMISSION MODES:</b><br/>
        /// This method requires the transmission of the unique 64-bit tag ID number.<br/>
        /// If <b>selected mode</b> is enabled, it is assumed that this command is transmitted to the tag
        /// which is in selected mode and this transmission mode is used. No 64-bit tag ID is
        /// transmitted along with the method and the flags are set accordingly.<br/>
        /// Else the tag ID is addressed. If the default <b>addressed mode</b> flag is disabled it is enabled
        /// and the command and the flags are transmitted accordingly with the 64-bit tag ID.<br/>
        /// <br/>
        /// See also <see cref="FeReader.SetFlags(uint)"/>, <see cref="FeReader.SetFlagsAdrMode(uint)"/>,
        /// <see cref="FeReader.SetFlagsNonAdrMode(uint)"/> and <see cref="FeReader.SetFlagsSelMode(uint)"/>.
        /// </summary>
        /// <param name="passwordNumber">Defines the number of the password to present.<br/>
        /// Password numbers: <b>(1..10)</b><br/>
        /// Please consult your tag's datasheet!</param>
        /// <param name="password">Specifies the password to be presented to the tag.<br/>
        /// The string must consist of 16 characters representing a 64-bit hexadecimal number.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal 0) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        /// <exception cref="System.ArgumentException">Thrown when the password does not obey exactly
        /// 16 characters representing a 64-bit hexadecimal number.</exception>
        [Obsolete("This method is deprecated. Please use \"NORTAVIO.Core.TagHandler.TH_ISO15693_STM.WriteSysInfoPasswordControl\" instead.")]
        public uint PresentSectorPassword(byte passwordNumber, string password)
        {
            try
            {
                // If the password string is not 16 hex characters, the driver is expected to
                // reject it; this wrapper passes it through without checking it.
                int ret = ((NortavioIscTagHandler_ISO15693_STM_M24LR64R)m_THImpl).PresentSectorPassword(
                    passwordNumber, password);
                // Non-negative results are returned as they are, so a positive reader status still
                // counts as success for the caller.
                if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                return (uint)ret;
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
        }
        #endregion
    }
}

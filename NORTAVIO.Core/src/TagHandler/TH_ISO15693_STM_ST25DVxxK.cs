using System;
using System.Linq;
using LORNEBEX.TagHandler;

namespace NORTAVIO.Core.TagHandler
{
    /// <summary>
    /// Represents an ISO15693 tag handler instance dedicated to SPECIFIC STM tag family.
    /// </summary>
    public class TH_ISO15693_STM_ST25DVxxK : TH_ISO15693_STM
    {
        #region Constants
        /// <summary>
        /// Length of 8-bytes password.
        /// </summary>
        public const int PWD_LEN = 8;
        /// <summary>
        /// Length of the unique 64-bit tag UID number.
        /// </summary>
        public const int UID_LEN = 8;
        #endregion


        #region Private variables
        /// <summary>
        /// Time the tag may wait before answering; it is passed to every transparent command. It
        /// stays zero until SetCommandResponseDelay is called.
        /// </summary>
        private uint m_cmdRspDelay;
        #endregion


        #region Constructor
        /// <summary>
        /// m_cmdRspDelay starts at zero, so transparent commands sent before
        /// SetCommandResponseDelay run with no extra response delay.
        /// </summary>
        internal TH_ISO15693_STM_ST25DVxxK(NortavioIscTagHandler_ISO15693_STM_ST25DVxxK thImpl)
            : base(thImpl)
        { }
        #endregion


        #region Internally used methods

        /// <summary>
        /// Sets the command response delay for write commands to the tag.
        /// </summary>
        /// <param name="cmdRspDelay">Defines the maximum time to pause after reception of
        /// the request command by the tag before sending the response back to the tag reader.</param>
        public void SetCommandResponseDelay(uint cmdRspDelay)
        {
            // This takes effect on every later transparent command from this handler, for both
            // reads and writes.
            m_cmdRspDelay = cmdRspDelay;
        }
        #endregion


        #region Public methods
        /// <summary>
        /// This command is used to read a byte at the specified address.
        /// <br/><b>This is specific for tags containing st25dvxx chip.</b> 
        /// </summary>
        /// <param name="ptrAdr">System configuration address.</param>
        /// <param name="regVal">Configuration value.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal zero) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        public uint ReadCfg(byte ptrAdr, out byte regVal)
        {
            int ret;
            uint rspCode;
            try
            {
                ret = 0;
                // Reader type 45 uses the driver's native ST25DV command; the listed types use a
                // transparent command built here; any other type throws error -118.
                rspCode = m_THImpl.GetReader().GetReaderType();
                switch (rspCode)
                {
                    case Const.ReaderType.ID_ISC_LR1002:
                        // Native path: the driver fills regVal and returns its result, with
                        // negative results thrown below.
                        ret = ((NortavioIscTagHandler_ISO15693_STM_ST25DVxxK)m_THImpl).ReadCfg(ptrAdr, out regVal);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    case Const.ReaderType.ID_ISC_M02:
                    case Const.ReaderType.ID_ISC_LR2500_B:
                    case Const.ReaderType.ID_ISC_LR2500_A:
                    case Const.ReaderType.ID_ISC_PRH101:
                    case Const.ReaderType.ID_ISC_PRH102:
                    case Const.ReaderType.ID_ISC_PRH200:
                    case Const.ReaderType.ID_ISC_MR101:
                    case Const.ReaderType.ID_ISC_MR102:
                    case Const.ReaderType.ID_ISC_MR101_U:
                    case Const.ReaderType.ID_CPR30_XX:
                    case Const.ReaderType.ID_CPR74:
                        // Transparent path: the request frame is built by hand and sent through
                        // TransparentCommand.
                        ret = ReadCfgTransp(ptrAdr, out regVal);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    default:
                        // Unsupported reader types throw before regVal is assigned, which is valid
                        // C# because the method leaves by throwing.
                        throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNSUPPORTED), ErrorCode.UNSUPPORTED);
                }
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }

            // rspCode first holds the reader type; each successful branch replaces it with the
            // command result before it is returned.
            return rspCode;
        }

        /// <summary>
        /// This command is used to write a byte or the list of consecutive bytes at the
        /// specified address.
        /// <br/><b>This is specific for tags containing st25dvxx chip.</b> 
        /// </summary>
        /// <param name="ptrAdr">System configuration address.</param>
        /// <param name="regVal">Configuration value.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal zero) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        public uint WriteCfg(byte ptrAdr, byte regVal)
        {
            int ret;
            uint rspCode;
            try
            {
                ret = 0;
                // The reader type list matches ReadCfg, so any type added to one should be added
                // to the others as well.
                rspCode = m_THImpl.GetReader().GetReaderType();
                switch (rspCode)
                {
                    case Const.ReaderType.ID_ISC_LR1002:
                        ret = ((NortavioIscTagHandler_ISO15693_STM_ST25DVxxK)m_THImpl).WriteCfg(ptrAdr, regVal);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    case Const.ReaderType.ID_ISC_M02:
                    case Const.ReaderType.ID_ISC_LR2500_B:
                    case Const.ReaderType.ID_ISC_LR2500_A:
                    case Const.ReaderType.ID_ISC_PRH101:
                    case Const.ReaderType.ID_ISC_PRH102:
                    case Const.ReaderType.ID_ISC_PRH200:
                    case Const.ReaderType.ID_ISC_MR101:
                    case Const.ReaderType.ID_ISC_MR102:
                    case Const.ReaderType.ID_ISC_MR101_U:
                    case Const.ReaderType.ID_CPR30_XX:
                    case Const.ReaderType.ID_CPR74:
                        ret = WriteCfgTransp(ptrAdr, regVal);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    default:
                        throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNSUPPORTED), ErrorCode.UNSUPPORTED);
                }
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }

            return rspCode;
        }

        /// <summary>
        /// This command is used to activate the General Purpose Output feature.
        /// <br/><b>This is specific for tags containing st25dvxx chip.</b> 
        /// </summary>
        /// <param name="gpoVal">Specifies the General Purpose Output. For detailed description see
        /// ST25Dxx Dynamic Tags datasheet.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal zero) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        public uint ManageGPO(byte gpoVal)
        {
            int ret;
            uint rspCode;
            try
            {
                ret = 0;
                // ManageGPO supports the same reader types as ReadCfg and WriteCfg.
                rspCode = m_THImpl.GetReader().GetReaderType();
                switch (rspCode)
                {
                    case Const.ReaderType.ID_ISC_LR1002:
                        ret = ((NortavioIscTagHandler_ISO15693_STM_ST25DVxxK)m_THImpl).ManageGPO(gpoVal);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    case Const.ReaderType.ID_ISC_M02:
                    case Const.ReaderType.ID_ISC_LR2500_B:
                    case Const.ReaderType.ID_ISC_LR2500_A:
                    case Const.ReaderType.ID_ISC_PRH101:
                    case Const.ReaderType.ID_ISC_PRH102:
                    case Const.ReaderType.ID_ISC_PRH200:
                    case Const.ReaderType.ID_ISC_MR101:
                    case Const.ReaderType.ID_ISC_MR102:
                    case Const.ReaderType.ID_ISC_MR101_U:
                    case Const.ReaderType.ID_CPR30_XX:
                    case Const.ReaderType.ID_CPR74:
                        ret = ManageGPOTransp(gpoVal);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    default:
                        throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNSUPPORTED), ErrorCode.UNSUPPORTED);
                }
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
            return rspCode;
        }

        /// <summary>
        /// This command is used to write a Mailbox message into Mailbox buffer.
        /// <br/><b>This is specific for tags containing st25dvxx chip.</b> 
        /// </summary>
        /// <param name="msg">The contents of message up to 32 bytes.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal zero) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        /// <exception cref="System.ArgumentNullException">Thrown when no byte array is specified.</exception>
        public uint WriteMBMsg(byte[] msg)
        {
            int ret;
            uint rspCode;
            try
            {
                ret = 0;
                // Mailbox writes support fewer reader types than the configuration commands: only
                // 43 and 44 use the transparent path, and 45 uses the native one.
                rspCode = m_THImpl.GetReader().GetReaderType();
                switch (rspCode)
                {
                    case Const.ReaderType.ID_ISC_LR2500_B:
                    case Const.ReaderType.ID_ISC_LR2500_A:
                        // A null msg throws NullReferenceException inside WriteMBMsgTransp, which
                        // is not one of the exception types turned into FeException below.
                        ret = WriteMBMsgTransp(msg);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    case Const.ReaderType.ID_ISC_LR1002:
                        ret = ((NortavioIscTagHandler_ISO15693_STM_ST25DVxxK)m_THImpl).WriteMBMsg(msg);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    default:
                        throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNSUPPORTED), ErrorCode.UNSUPPORTED);
                }
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
            return rspCode;
        }

        /// <summary>
        /// This command is used to retrieve the length, expressed in byte, of the current
        /// and not-yet-read part of the Mailbox message.
        /// <br/><b>This is specific for tags containing st25dvxx chip.</b> 
        /// </summary>
        /// <param name="msgLen">The length of the current not-yet-read part of the message.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal zero) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        public uint ReadMBMsgLength(out uint msgLen)
        {
            int ret;
            uint rspCode;
            try
            {
                ret = 0;
                rspCode = m_THImpl.GetReader().GetReaderType();
                // Mailbox length reads support the same reduced set of reader types as WriteMBMsg.
                switch (rspCode)
                {
                    case Const.ReaderType.ID_ISC_LR2500_B:
                    case Const.ReaderType.ID_ISC_LR2500_A:
                        ret = ReadMBMsgLengthTransp(out msgLen);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    case Const.ReaderType.ID_ISC_LR1002:
                        ret = ((NortavioIscTagHandler_ISO15693_STM_ST25DVxxK)m_THImpl).ReadMBMsgLength(out msgLen);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    default:
                        throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNSUPPORTED), ErrorCode.UNSUPPORTED);
                }
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
            return rspCode;
        }

        /// <summary>
        /// This command is used to read up to 32 bytes in the Mailbox message.
        /// <br/><b>This is specific for tags containing st25dvxx chip.</b> 
        /// <br/><br/>
        /// <b><font color="#FF0000">
        /// NOTE ON USING TRANSMISSION MODES:<br/>
        /// This method requires the transmission of the unique 64-bit tag ID number.<br/>
        /// If <b>selected mode</b> is enabled, it is assumed that this command is transmitted to the tag
        /// which is in selected mode and this transmission mode is used. No 64-bit tag ID is
        /// transmitted along with the method and the flags are set accordingly.<br/>
        /// Else the tag ID is addressed. If the default <b>addressed mode</b> flag is disabled it is enabled
        /// and the command and the flags are transmitted accordingly with the 64-bit tag ID.<br/>
        /// <br/>
        /// See also <see cref="FeReader.SetFlags(uint)"/>, <see cref="FeReader.SetFlagsAdrMode(uint)"/>,
        /// <see cref="FeReader.SetFlagsNonAdrMode(uint)"/> and <see cref="FeReader.SetFlagsSelMode(uint)"/>.
        /// </font></b>
        /// </summary>
        /// <param name="MBPointer">To read a specific byte of the message buffer specify its address.</param>
        /// <param name="reqLen">Specifies the length of the message buffer. The max. length is 32 bytes.</param>
        /// <param name="msg">The contents of the message buffer in little endian.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal zero) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        public uint ReadMBMsg(
            byte MBPointer,
            uint reqLen,
            out byte[] msg)
        {
            int ret;
            uint rspCode;
            try
            {
                ret = 0;
                rspCode = m_THImpl.GetReader().GetReaderType();
                switch (rspCode)
                {
                    case Const.ReaderType.ID_ISC_LR2500_B:
                    case Const.ReaderType.ID_ISC_LR2500_A:
                        // Mailbox reads support reader types 43 and 44 on the transparent path and
                        // type 45 on the native one.
                        ret = ReadMBMsgTransp(MBPointer, reqLen, out msg);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    case Const.ReaderType.ID_ISC_LR1002:
                        ret = ((NortavioIscTagHandler_ISO15693_STM_ST25DVxxK)m_THImpl).ReadMBMsg(MBPointer, reqLen, out msg);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    default:
                        throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNSUPPORTED), ErrorCode.UNSUPPORTED);
                }
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
            return rspCode;
        }

        /// <summary>
        /// This command is used to read a byte at the specified address in the dynamic
        /// configuration zone.
        /// <br/><b>This is specific for tags containing st25dvxx chip.</b> 
        /// <br/><br/>
        /// <b><font color="#FF0000">
        /// NOTE ON USING TRANSMISSION MODES:<br/>
        /// This method requires the transmission of the unique 64-bit tag ID number.<br/>
        /// If <b>selected mode</b> is enabled, it is assumed that this command is transmitted to the tag
        /// which is in selected mode and this transmission mode is used. No 64-bit tag ID is
        /// transmitted along with the method and the flags are set accordingly.<br/>
        /// Else the tag ID is addressed. If the default <b>addressed mode</b> flag is disabled it is enabled
        /// and the command and the flags are transmitted accordingly with the 64-bit tag ID.<br/>
        /// <br/>
        /// See also <see cref="FeReader.SetFlags(uint)"/>, <see cref="FeReader.SetFlagsAdrMode(uint)"/>,
        /// <see cref="FeReader.SetFlagsNonAdrMode(uint)"/> and <see cref="FeReader.SetFlagsSelMode(uint)"/>.
        /// </font></b>
        /// </summary>
        /// <param name="ptrAdr">System configuration address.</param>
        /// <param name="regVal">Configuration value.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal zero) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        public uint ReadDynCfg(byte ptrAdr, out byte regVal)
        {
            int ret;
            uint rspCode;
            try
            {
                ret = 0;
                rspCode = m_THImpl.GetReader().GetReaderType();
                switch (rspCode)
                {
                    case Const.ReaderType.ID_ISC_LR1002:
                        ret = ((NortavioIscTagHandler_ISO15693_STM_ST25DVxxK)m_THImpl).ReadDynCfg(ptrAdr, out regVal);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    case Const.ReaderType.ID_ISC_M02:
                    case Const.ReaderType.ID_ISC_LR2500_B:
                    case Const.ReaderType.ID_ISC_LR2500_A:
                    case Const.ReaderType.ID_ISC_PRH101:
                    // Dynamic configuration and password commands also accept reader type 61,
                    // which ReadCfg, WriteCfg and ManageGPO reject.
                    case Const.ReaderType.ID_ISC_PRH101_U:
                    case Const.ReaderType.ID_ISC_PRH102:
                    case Const.ReaderType.ID_ISC_PRH200:
                    case Const.ReaderType.ID_ISC_MR101:
                    case Const.ReaderType.ID_ISC_MR102:
                    case Const.ReaderType.ID_ISC_MR101_U:
                    case Const.ReaderType.ID_CPR30_XX:
                    case Const.ReaderType.ID_CPR74:
                        ret = ReadDynCfgTransp(ptrAdr, out regVal);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    default:
                        throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNSUPPORTED), ErrorCode.UNSUPPORTED);
                }
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
            return rspCode;
        }

        /// <summary>
        /// This command is used to write a byte or the list of consecutive bytes at the
        /// specified address in the dynamic configuration zone.
        /// <br/><b>This is specific for tags containing st25dvxx chip.</b> 
        /// <br/><br/>
        /// <b><font color="#FF0000">
        /// NOTE ON USING TRANSMISSION MODES:<br/>
        /// This method requires the transmission of the unique 64-bit tag ID number.<br/>
        /// If <b>selected mode</b> is enabled, it is assumed that this command is transmitted to the tag
        /// which is in selected mode and this transmission mode is used. No 64-bit tag ID is
        /// transmitted along with the method and the flags are set accordingly.<br/>
        /// Else the tag ID is addressed. If the default <b>addressed mode</b> flag is disabled it is enabled
        /// and the command and the flags are transmitted accordingly with the 64-bit tag ID.<br/>
        /// <br/>
        /// See also <see cref="FeReader.SetFlags(uint)"/>, <see cref="FeReader.SetFlagsAdrMode(uint)"/>,
        /// <see cref="FeReader.SetFlagsNonAdrMode(uint)"/> and <see cref="FeReader.SetFlagsSelMode(uint)"/>.
        /// </font></b>
        /// </summary>
        /// <param name="ptrAdr">System configuration address.</param>
        /// <param name="regVal">Configuration value.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal zero) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        public uint WriteDynCfg(byte ptrAdr, byte regVal)
        {
            int ret;
            uint rspCode;
            try
            {
                ret = 0;
                rspCode = m_THImpl.GetReader().GetReaderType();
                switch (rspCode)
                {
                    case Const.ReaderType.ID_ISC_LR1002:
                        ret = ((NortavioIscTagHandler_ISO15693_STM_ST25DVxxK)m_THImpl).WriteDynCfg(ptrAdr, regVal);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    case Const.ReaderType.ID_ISC_M02:
                    case Const.ReaderType.ID_ISC_LR2500_B:
                    case Const.ReaderType.ID_ISC_LR2500_A:
                    case Const.ReaderType.ID_ISC_PRH101:
                    case Const.ReaderType.ID_ISC_PRH101_U:
                    case Const.ReaderType.ID_ISC_PRH102:
                    case Const.ReaderType.ID_ISC_PRH200:
                    case Const.ReaderType.ID_ISC_MR101:
                    case Const.ReaderType.ID_ISC_MR102:
                    case Const.ReaderType.ID_ISC_MR101_U:
                    case Const.ReaderType.ID_CPR30_XX:
                    case Const.ReaderType.ID_CPR74:
                        // Transparent dynamic configuration write; this path includes type 61.
                        ret = WriteDynCfgTransp(ptrAdr, regVal);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    default:
                        throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNSUPPORTED), ErrorCode.UNSUPPORTED);
                }
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
            return rspCode;
        }

        /// <summary>
        /// This command is used to write the password and enables you to modify the value
        /// of the password.
        /// <br/><b>This is specific for tags containing st25dvxx chip.</b> 
        /// <br/><br/>
        /// <b><font color="#FF0000">
        /// NOTE ON USING TRANSMISSION MODES:<br/>
        /// This method requires the transmission of the unique 64-bit tag ID number.<br/>
        /// If <b>selected mode</b> is enabled, it is assumed that this command is transmitted to the tag
        /// which is in selected mode and this transmission mode is used. No 64-bit tag ID is
        /// transmitted along with the method and the flags are set accordingly.<br/>
        /// Else the tag ID is addressed. If the default <b>addressed mode</b> flag is disabled it is enabled
        /// and the command and the flags are transmitted accordingly with the 64-bit tag ID.<br/>
        /// <br/>
        /// See also <see cref="FeReader.SetFlags(uint)"/>, <see cref="FeReader.SetFlagsAdrMode(uint)"/>,
        /// <see cref="FeReader.SetFlagsNonAdrMode(uint)"/> and <see cref="FeReader.SetFlagsSelMode(uint)"/>.
        /// </font></b>
        /// </summary>
        /// <param name="passwordNumber">Specifies number of the password to modify.</param>
        /// <param name="password">Specifies the password to be written to the tag.<br/>
        /// The string must consist of 16 characters representing a 64-bit hexadecimal number.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal zero) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        public uint WritePassword(byte passwordNumber, string password)
        {
            int ret;
            uint rspCode;
            try
            {
                ret = 0;
                rspCode = m_THImpl.GetReader().GetReaderType();
                switch (rspCode)
                {
                    case Const.ReaderType.ID_ISC_LR1002:
                        ret = ((NortavioIscTagHandler_ISO15693_STM_ST25DVxxK)m_THImpl).WritePassword(
                            passwordNumber, password);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    case Const.ReaderType.ID_ISC_M02:
                    case Const.ReaderType.ID_ISC_LR2500_B:
                    case Const.ReaderType.ID_ISC_LR2500_A:
                    case Const.ReaderType.ID_ISC_PRH101:
                    case Const.ReaderType.ID_ISC_PRH101_U:
                    case Const.ReaderType.ID_ISC_PRH102:
                    case Const.ReaderType.ID_ISC_PRH200:
                    case Const.ReaderType.ID_ISC_MR101:
                    case Const.ReaderType.ID_ISC_MR102:
                    case Const.ReaderType.ID_ISC_MR101_U:
                    case Const.ReaderType.ID_CPR30_XX:
                    case Const.ReaderType.ID_CPR74:
                        // In transparent mode, the password is converted to bytes and sent least
                        // significant byte first.
                        ret = WritePasswordTransp(passwordNumber, password);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    default:
                        throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNSUPPORTED), ErrorCode.UNSUPPORTED);
                }
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
            return rspCode;
        }

        /// <summary>
        /// This command is used to present the password and if the password value is correct
        /// opens the security session.
        /// <br/><b>This is specific for tags containing st25dvxx chip.</b> 
        /// <br/><br/>
        /// <b><font color="#FF0000">
        /// NOTE ON USING TRANSMISSION MODES:<br/>
        /// This method requires the transmission of the unique 64-bit tag ID number.<br/>
        /// If <b>selected mode</b> is enabled, it is assumed that this command is transmitted to the tag
        /// which is in selected mode and this transmission mode is used. No 64-bit tag ID is
        /// transmitted along with the method and the flags are set accordingly.<br/>
        /// Else the tag ID is addressed. If the default <b>addressed mode</b> flag is disabled it is enabled
        /// and the command and the flags are transmitted accordingly with the 64-bit tag ID.<br/>
        /// <br/>
        /// See also <see cref="FeReader.SetFlags(uint)"/>, <see cref="FeReader.SetFlagsAdrMode(uint)"/>,
        /// <see cref="FeReader.SetFlagsNonAdrMode(uint)"/> and <see cref="FeReader.SetFlagsSelMode(uint)"/>.
        /// </font></b>
        /// </summary>
        /// <param name="passwordNumber">Defines the number of the password to present.<br/>
        /// Password numbers: <b>(1..3)</b></param>
        /// <param name="password">Specifies the password to be presented to the tag.<br/>
        /// The string must consist of 16 characters representing a 64-bit hexadecimal number.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal zero) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        public uint PresentPassword(byte passwordNumber, string password)
        {
            int ret;
            uint rspCode;
            try
            {
                ret = 0;
                rspCode = m_THImpl.GetReader().GetReaderType();
                switch (rspCode)
                {
                    case Const.ReaderType.ID_ISC_LR1002:
                        ret = ((NortavioIscTagHandler_ISO15693_STM_ST25DVxxK)m_THImpl).PresentPassword(
                            passwordNumber, password);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    case Const.ReaderType.ID_ISC_M02:
                    case Const.ReaderType.ID_ISC_LR2500_B:
                    case Const.ReaderType.ID_ISC_LR2500_A:
                    case Const.ReaderType.ID_ISC_PRH101:
                    case Const.ReaderType.ID_ISC_PRH101_U:
                    case Const.ReaderType.ID_ISC_PRH102:
                    case Const.ReaderType.ID_ISC_PRH200:
                    case Const.ReaderType.ID_ISC_MR101:
                    case Const.ReaderType.ID_ISC_MR102:
                    case Const.ReaderType.ID_ISC_MR101_U:
                    case Const.ReaderType.ID_CPR30_XX:
                    case Const.ReaderType.ID_CPR74:
                        // Same frame layout as WritePasswordTransp, but sent with command byte
                        // 0xB3 instead of 0xB1.
                        ret = PresentPasswordTransp(passwordNumber, password);
                        if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                        rspCode = (uint)ret;
                        break;
                    default:
                        throw new FeException(ErrorCode.GetErrorText(ErrorCode.UNSUPPORTED), ErrorCode.UNSUPPORTED);
                }
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
            return rspCode;
        }
        #endregion


        #region Private methods
        private int ReadCfgTransp(byte ptrAdr, out byte regVal)
        {
            // The 32-byte buffer only has to hold the header, the 8-byte UID and the parameters;
            // it is cut down to reqLen before sending.
            byte[] reqData = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            byte[] respBuffer = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            int reqLen = 0;
            int ret = 0;
            byte reqNum = 1;
            uint rspBitLen = 32;

            // PrepareTranspCommand writes the flags, command and the 0x02 byte, plus the UID when
            // the tag is addressed, and moves reqLen past them.
            PrepareTranspCommand(0xA0, ref reqData, ref reqLen);
            reqData[reqLen++] = ptrAdr;
            // The buffer is trimmed so that only reqLen bytes are sent and no zero padding follows
            // the request.
            Array.Resize(ref reqData, reqLen);

            // The first two arguments, 1 and 32, are the request number and the response length in bits
            // given to TransparentCommand; a nonzero result is returned unchanged.
            ret = TransparentCommand(reqNum, rspBitLen, m_cmdRspDelay, 0, 0, reqData, out respBuffer);
            if (0 != ret)
            {
                regVal = 0;
                return ret;
            }

            // A valid reply must be exactly 4 bytes, with the value at index 1; any other length
            // is reported as -160.
            if (4 != respBuffer.Length)
            {
                regVal = 0;
                return -160;
            }

            regVal = respBuffer[1];

            // At this point ret is always zero, because every nonzero value has already been
            // returned above.
            return ret;
        }

        private int WriteCfgTransp(byte ptrAdr, byte regVal)
        {
            byte[] reqData = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            byte[] respBuffer = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            int reqLen = 0;
            byte reqNum = 2;
            uint rspBitLen = 24;

            PrepareTranspCommand(0xA1, ref reqData, ref reqLen);
            reqData[reqLen++] = ptrAdr;
            reqData[reqLen++] = regVal;
            Array.Resize(ref reqData, reqLen);

            // Writes pass request number 2 and response length 24 bits, and the response content is not
            // examined; only the TransparentCommand result is returned.
            return TransparentCommand(reqNum, rspBitLen, m_cmdRspDelay, 0, 0, reqData, out respBuffer);
        }

        /// <summary>
        /// This method has no access modifier, so it is private by default in C#, like the other
        /// Transp helpers.
        /// </summary>
        int ManageGPOTransp(byte gpoVal)
        {
            byte[] reqData = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            byte[] respBuffer = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            int reqLen = 0;
            byte reqNum = 2;
            uint rspBitLen = 24;

            PrepareTranspCommand(0xA9, ref reqData, ref reqLen);
            reqData[reqLen++] = gpoVal;
            Array.Resize(ref reqData, reqLen);

            return TransparentCommand(reqNum, rspBitLen, m_cmdRspDelay, 0, 0, reqData, out respBuffer);
        }

        private int WriteMBMsgTransp(byte[] msg)
        {
            // The buffer gets 32 extra bytes beyond the message to leave room for the header and
            // the UID.
            byte[] reqData = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32 + msg.Length));
            byte[] respBuffer = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            int reqLen = 0;
            byte reqNum = 2;
            uint rspBitLen = 24;

            PrepareTranspCommand(0xAA, ref reqData, ref reqLen);
            // The length byte is sent as message length minus one; for example, a 5-byte message
            // is sent as 4. An empty message wraps around to 255.
            reqData[reqLen++] = (byte)(msg.Length-1);
            for(int i = 0; i < msg.Length; i++)
            {
                reqData[reqLen++] = msg[i];
            }
            Array.Resize(ref reqData, reqLen);

            return TransparentCommand(reqNum, rspBitLen, m_cmdRspDelay, 0, 0, reqData, out respBuffer);
        }


        private int ReadMBMsgLengthTransp(out uint msgLen)
        {
            byte[] reqData = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            byte[] respBuffer = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            int reqLen = 0;
            int ret = 0;
            byte reqNum = 1;
            uint rspBitLen = 32;

            PrepareTranspCommand(0xAB, ref reqData, ref reqLen);
            Array.Resize(ref reqData, reqLen);

            ret = TransparentCommand(reqNum, rspBitLen, m_cmdRspDelay, 0, 0, reqData, out respBuffer);
            if (0 != ret)
            {
                msgLen = 0;
                return ret;
            }

            // The reply length is checked the same way as in ReadCfgTransp, with the length value
            // at index 1.
            if (4 != respBuffer.Length)
            {
                msgLen = 0;
                return -160;
            }

            msgLen = respBuffer[1];

            return 0;
        }

        private int ReadMBMsgTransp(
            byte MBPointer,
            uint parReqLen,
            out byte[] msg)
        {
            byte[] reqData = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            byte[] respBuffer = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            int reqLen = 0;
            int ret = 0;
            byte reqNum = 1;
            uint rspBitLen = 0;

            // A requested length of zero uses a fixed response length of 32 bits.
            if (0 == parReqLen)
            {
                rspBitLen = 32;
            }
            else
            {
                // The response length in bits grows with the requested length; for example, a 10-byte request
                // gives (10+1)*8+24 = 112.
                rspBitLen = ((parReqLen + 1) * 8) + 24;
            }

            PrepareTranspCommand(0xAC, ref reqData, ref reqLen);
            reqData[reqLen++] = MBPointer;
            // The uint length is cut to one byte, so values above 255 keep only their low 8 bits.
            reqData[reqLen++] = (byte)parReqLen;
            Array.Resize(ref reqData, reqLen);

            ret = TransparentCommand(reqNum, rspBitLen, m_cmdRspDelay, 0, 0, reqData, out respBuffer);
            if (0 != ret)
            {
                msg = null;
                return ret;
            }

            // An empty reply returns -160. The check below also requires at least 3 bytes, so a
            // reply of 1 or 2 bytes gives a negative array size.
            if (0 == respBuffer.Length)
            {
                msg = null;
                return -160;
            }
            else
            {
                // The first byte and the last two bytes of the reply are left out; a 12-byte reply
                // gives a 9-byte message taken from indices 1 to 9.
                int len = respBuffer.Length-3;
                msg = new byte[len];
                for (int i = 0; i < len; i++)
                {
                    msg[i] = respBuffer[i+1];
                }
            }


            return 0;
        }

        private int ReadDynCfgTransp(byte ptrAdr, out byte regVal)
        {
            byte[] reqData = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            byte[] respBuffer = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            int reqLen = 0;
            int ret = 0;
            byte reqNum = 1;
            uint rspBitLen = 32;

            PrepareTranspCommand(0xAD, ref reqData, ref reqLen);
            reqData[reqLen++] = ptrAdr;
            Array.Resize(ref reqData, reqLen);

            ret = TransparentCommand(reqNum, rspBitLen, m_cmdRspDelay, 0, 0, reqData, out respBuffer);
            if (0 != ret)
            {
                regVal = 0;
                return ret;
            }

            // The reply shape is the same as in ReadCfgTransp: 4 bytes, with the register value at
            // index 1.
            if (4 != respBuffer.Length)
            {
                regVal = 0;
                return -160;
            }

            regVal = respBuffer[1];

            return 0;
        }

        private int WriteDynCfgTransp(byte ptrAdr, byte regVal)
        {
            byte[] reqData = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            byte[] respBuffer = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            int reqLen = 0;
            byte reqNum = 2;
            uint rspBitLen = 24;

            PrepareTranspCommand(0xAE, ref reqData, ref reqLen);
            reqData[reqLen++] = ptrAdr;
            reqData[reqLen++] = regVal;
            Array.Resize(ref reqData, reqLen);

            return TransparentCommand(reqNum, rspBitLen, m_cmdRspDelay, 0, 0, reqData, out respBuffer);
        }

        private int WritePasswordTransp(byte passwordNumber, string password)
        {
            byte[] reqData = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            byte[] respBuffer = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            int reqLen = 0;
            byte reqNum = 2;
            uint rspBitLen = 24;

            PrepareTranspCommand(0xB1, ref reqData, ref reqLen);
            reqData[reqLen++] = passwordNumber;
            // The password must give at least PWD_LEN bytes; a shorter array makes the loop below
            // go out of range.
            byte[] passwd = LORNEBEX.FeHexConvert.HexStringToByteArray(password);
            // Bytes are copied in reverse, so the last hex byte of the password string is sent
            // first.
            for (int i = PWD_LEN - 1; 0 <= i; i--)
            {
                reqData[reqLen++] = passwd[i];
            }
            Array.Resize(ref reqData, reqLen);

            return TransparentCommand(reqNum, rspBitLen, m_cmdRspDelay, 0, 0, reqData, out respBuffer);
        }

        private int PresentPasswordTransp(byte passwordNumber, string password)
        {
            byte[] reqData = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            byte[] respBuffer = Enumerable.ToArray(Enumerable.Repeat((Byte)0, 32));
            int reqLen = 0;
            byte reqNum = 2;
            uint rspBitLen = 24;

            PrepareTranspCommand(0xB3, ref reqData, ref reqLen);
            reqData[reqLen++] = passwordNumber;
            byte[] passwd = LORNEBEX.FeHexConvert.HexStringToByteArray(password);
            for (int i = PWD_LEN - 1; 0 <= i; i--)
            {
                reqData[reqLen++] = passwd[i];
            }
            Array.Resize(ref reqData, reqLen);

            return TransparentCommand(reqNum, rspBitLen, m_cmdRspDelay, 0, 0, reqData, out respBuffer);
        }

        private void PrepareTranspCommand(byte cmdByte, ref byte[] reqData, ref int reqLen)
        {
            reqData[reqLen] |= 0x00;
            // Bit 0x02 is always set in the flags byte; the other ORs with 0x00 have no effect.
            reqData[reqLen] |= 0x02;
            reqData[reqLen] |= 0x00;
            reqData[reqLen] |= 0x00;

            // Bit 0x04 is never set at this point, so the else branch is the one that always runs.
            if (0 < (reqData[reqLen] & 0x04))
            {
                reqData[reqLen] |= 0x00;
                reqData[reqLen] |= 0x00;
                reqData[reqLen] |= 0x00;
                reqData[reqLen++] |= 0x00;
            }
            else
            {
                // Addressing mode is chosen in this order: selected mode sets 0x10, non-addressed
                // mode adds nothing, and otherwise addressed mode sets 0x20.
                if (IsSelected())
                {
                    reqData[reqLen] |= 0x10;
                }
                else if (IsNonAddressedModeEnabled())
                {
                    reqData[reqLen] |= 0x00;
                }
                else
                {
                    reqData[reqLen] |= 0x20;
                }
                reqData[reqLen] |= 0x00;
                // reqLen moves past the flags byte only here, so the command byte goes right after
                // it.
                reqData[reqLen++] |= 0x00;
            }

            reqData[reqLen++] = cmdByte;
            // The constant 0x02 always follows the command byte, before any UID.
            reqData[reqLen++] = 0x02;

            // The UID is added only in addressed mode, which matches the 0x20 flag set above.
            if (!IsNonAddressedModeEnabled() && !IsSelected())
            {   // --- 8 bytes for uid ---
                string uid = m_THImpl.GetUid();
                byte[] addr = new byte[UID_LEN];
                addr = LORNEBEX.FeHexConvert.HexStringToByteArray(uid);
                // A UID that does not convert to exactly 8 bytes is rejected with -153 before
                // anything is sent.
                if(addr.Length != UID_LEN)
                {
                    throw new FeException(
                        ErrorCode.GetErrorText(ErrorCode.UNVALID_IDD_LENGTH),
                        ErrorCode.UNVALID_IDD_LENGTH);
                }

                // The UID string is stored most significant byte first, so it is reversed here to
                // send it least significant byte first.
                for (int i = UID_LEN - 1; 0 <= i; i--)
                {   // LSB to MSB
                    reqData[reqLen++] = addr[i];
                }
            }
        }
        #endregion
    }
}

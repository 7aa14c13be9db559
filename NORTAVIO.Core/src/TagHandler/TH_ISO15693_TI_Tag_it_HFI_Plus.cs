using System;
using LORNEBEX.TagHandler;

namespace NORTAVIO.Core.TagHandler
{
    /// <summary>
    /// Represents an ISO15693 tag handler instance dedicated to SPECIFIC TI tag family.
    /// </summary>
    public class TH_ISO15693_TI_Tag_it_HFI_Plus : TH_ISO15693_TI
    {
        #region Constructor
        /// <summary>
        /// The Tag-it HF-I Plus implementation is passed to the base; the methods below cast
        /// m_THImpl back to this type.
        /// </summary>
        internal TH_ISO15693_TI_Tag_it_HFI_Plus(NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Plus thImpl)
            : base(thImpl)
        { }
        #endregion

        #region Public methods
        /// <summary>
        /// <b><font color="#FF0000">
        /// This method enables you to write either one or two blocks either odd or even to any address
        /// specified.
        /// You can flag for each transaction if the command was sent while the tag was selected.
        /// In this case the addressing can be omitted and the addressed data is written to the tag which
        /// is in selected mode.
        /// Additional, you can make the tag to execute the command even if an error occurred.
        /// </font></b>
        /// </summary>
        /// <param name="dataBlockAddress">Specifies the address of the data block of 4-byte length starting
        /// to be written to the tag.</param>
        /// <param name="blockSize">Indicates the number of bytes of data either to the left or to the
        /// right of the byte pair to be written to the tag:<br/>
        /// <br/>
        /// 0: No block of 4 bytes<br/>
        /// 1: Left block to-be modified; to the right block no update required - 4 bytes unchanged<br/>
        /// 2: Right block to-be modified; to the left block no update required - 4 bytes unchanged<br/>
        /// 3: Both blocks to-be modified</param>
        /// <param name="evenData">Specifies the data block of 4 bytes which is stored at an even address.</param>
        /// <param name="oddData">Specifies the data block of 4 bytes which is stored at an odd address.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal 0) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        /// <exception cref="System.ArgumentNullException">Thrown when the byte arrays
        /// "evenData" or "oddData" are set to null.</exception>
        public uint Write2Blocks(
            byte dataBlockAddress,
            byte blockSize,
            byte[] evenData,
            byte[] oddData)
        {
            try
            {
                // The block data arrays go to the driver without length or null checks here, so
                // any ArgumentNullException comes from the driver.
                int ret = ((NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Plus)m_THImpl).Write2Blocks(
                    dataBlockAddress, blockSize, evenData, oddData);
                // A negative result throws FeException; zero or a positive reader status is
                // returned as uint.
                if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                return (uint)ret;
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
        }

        /// <summary>
        /// <b><font color="#FF0000">
        /// Locks the specified blocks.
        /// </font></b>
        /// </summary>
        /// <param name="dataBlockAddress">Specifies the address of the data block of 4-byte length
        /// starting to lock.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal zero) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        public uint Lock2Blocks(byte dataBlockAddress)
        {
            try
            {
                // Only the starting address is passed; the driver call has no count or size
                // argument.
                int ret = ((NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Plus)m_THImpl).Lock2Blocks(
                    dataBlockAddress);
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

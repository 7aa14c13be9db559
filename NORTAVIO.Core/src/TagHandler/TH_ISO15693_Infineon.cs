namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// Handler for Infineon tags. The block numbers and counts here are bytes, unlike the uint
	/// parameters on TH_ISO15693.
	/// </summary>
	public class TH_ISO15693_Infineon : TH_ISO15693
	{
		internal TH_ISO15693_Infineon(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon thImpl) : base(thImpl)
		{
		}

		/// <summary>
		/// Read data from the tag.
		/// </summary>
		/// <param name="firstDataBlock">number of the first block.</param>
		/// <param name="noOfDataBlocks">number of data blocks.</param>
		/// <param name="blockSize">holds the data block size upon successful completion.</param>
		/// <param name="securityStatus">the security state for all blocks upon completion.</param>
		/// <param name="data">the data blocks upon successful completion.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint Read(byte firstDataBlock, byte noOfDataBlocks, out byte blockSize, out byte[] securityStatus, out byte[] data)
		{
			try
			{
				// All out values come from the driver. If it throws, the exception is wrapped and
				// the out values are never returned.
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon)m_THImpl).Read(firstDataBlock, noOfDataBlocks, out blockSize, out securityStatus, out data);
				if (0 > ret)
				{
					throw new FeException(ErrorCode.GetErrorText(ret), ret);
				}
				return (uint)ret;
			}
			catch (LORNEBEX.NortavioException ex)
			{
				throw new FeException(ex);
			}
			catch (LORNEBEX.FePortDriverException ex)
			{
				throw new FeException(ex);
			}
			catch (LORNEBEX.FeReaderDriverException ex)
			{
				throw new FeException(ex);
			}
		}

		/// <summary>
		/// Write data to the tag.
		/// </summary>
		/// <param name="firstDataBlock">number of first block.</param>
		/// <param name="noOfDataBlocks">number of data blocks.</param>
		/// <param name="blockSize">block size.</param>
		/// <param name="data">block data.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint Write(byte firstDataBlock, byte noOfDataBlocks, byte blockSize, byte[] data)
		{
			try
			{
				// The data must match noOfDataBlocks × blockSize. The size is not checked here.
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon)m_THImpl).Write(firstDataBlock, noOfDataBlocks, blockSize, data);
				if (0 > ret)
				{
					throw new FeException(ErrorCode.GetErrorText(ret), ret);
				}
				return (uint)ret;
			}
			catch (LORNEBEX.NortavioException ex)
			{
				throw new FeException(ex);
			}
			catch (LORNEBEX.FePortDriverException ex)
			{
				throw new FeException(ex);
			}
			catch (LORNEBEX.FeReaderDriverException ex)
			{
				throw new FeException(ex);
			}
		}

		/// <summary>
		/// Write byte to memory for my-Near Tag.
		/// </summary>
		/// <param name="firstDataBlock">number of the first block.</param>
		/// <param name="noOfDataBlocks">number of data blocks.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint WriteByte(byte firstDataBlock, byte noOfDataBlocks)
		{
			try
			{
				// Negative returns become FeException, and status codes of zero or more are
				// returned as uint.
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon)m_THImpl).WriteByte(firstDataBlock, noOfDataBlocks);
				if (0 > ret)
				{
					throw new FeException(ErrorCode.GetErrorText(ret), ret);
				}
				return (uint)ret;
			}
			catch (LORNEBEX.NortavioException ex)
			{
				throw new FeException(ex);
			}
			catch (LORNEBEX.FePortDriverException ex)
			{
				throw new FeException(ex);
			}
			catch (LORNEBEX.FeReaderDriverException ex)
			{
				throw new FeException(ex);
			}
		}
	}
}

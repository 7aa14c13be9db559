namespace NORTAVIO.Core.TagHandler
{
	using System;

	using NORTAVIO.Core.Utility;

	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// Tag handler for ISO 15693 tags. Most methods forward to the matching LORNEBEX tag handler and
	/// turn a negative return value or any of the three driver exception types into FeException.
	/// The Ex methods build their own reader protocol frame instead.
	/// </summary>
	public class TH_ISO15693 : TH_Base
	{
		internal TH_ISO15693(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693 thImpl) : base(thImpl)
		{
		}

		/// <summary>
		/// Get the name of the tag manufacturer.
		/// </summary>
		/// <returns>Name of the tag manufacturer</returns>
		public string GetManufacturerName()
		{
			// Casting m_THImpl is valid because the constructor accepts only the ISO 15693
			// implementation type or one of its subclasses.
			return ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693)m_THImpl).GetManufacturerName();
		}

		/// <summary>
		/// Set the ISO15693 tag to the quiet state.
		/// </summary>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint StayQuiet()
		{
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693)m_THImpl).StayQuiet();
				// Negative values are driver errors and are thrown. Zero and positive values are
				// reader or tag status codes and are returned to the caller.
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
		/// Lock multiple blocks for write operation against the tag.
		/// </summary>
		/// <param name="firstDataBlock">The index of the first data block to lock.</param>
		/// <param name="noOfDataBlocks">The amount of data blocks to lock.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public virtual uint LockMultipleBlocks(uint firstDataBlock, uint noOfDataBlocks)
		{
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693)m_THImpl).LockMultipleBlocks(firstDataBlock, noOfDataBlocks);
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
		/// Lock multiple blocks for write operation against the tag.
		/// </summary>
		/// <param name="firstDataBlock">The index of the first data block to lock.</param>
		/// <param name="noOfDataBlocks">The amount of data blocks to lock.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public virtual int LockMultipleBlocksEx(uint firstDataBlock, uint noOfDataBlocks)
		{
			// Unlike LockMultipleBlocks, this method never throws on a non-zero status. The caller
			// gets the raw reader status, and any tag error code is stored through
			// SetTagErrorCode.
			int ret = 0;

			// Sixteen bytes hold the header, the flags, an eight-byte UID and the four command
			// bytes. A UID longer than eight bytes would overflow this buffer.
			byte[] data = new byte[16];
			int ix = 0;

			data[ix++] = 0x22;		// protocol header
			// Bit 0x20 is always set. The 0x02 or 0x01 bits below are ORed onto this byte, and
			// only then does ix move past it.
			data[ix] = 0x20;		// flags
			if (!m_THImpl.nonAddressedMode)
			{
				if (m_THImpl.GetTabItem().isSelected)
				{
					// A tag already selected is addressed by the selected flag alone, so no UID is
					// sent.
					data[ix++] |= 0x02;
				}
				else
				{
					// An unselected tag is addressed by its UID, which is copied in right after
					// the flags byte.
					data[ix++] |= 0x01;
					// tag identifier
					byte[] uid = HexConvert.HexStringToByteArray(m_THImpl.GetUid());
					for (int i = 0; i < uid.Length; i++)
						data[ix++] = uid[i];
				}
			}
			else
			{
				// In non-addressed mode the flags byte keeps only 0x20 and no UID follows.
				ix++;
			}
			// command code
			data[ix++] = 0x03;
			// The first block number is sent as two bytes, high byte first, so only its low 16
			// bits are used. For example 0x0123 is sent as 0x01, 0x23.
			data[ix++] = (byte)((firstDataBlock & 0xFF00) >> 8);
			data[ix++] = (byte)(firstDataBlock & 0x00FF);
			// Only the low byte of the block count is sent, so values above 255 wrap around.
			data[ix++] = (byte)(noOfDataBlocks & 0x00FF);
			try
			{
				string recData = "";
				uint errCodeEx = 0;
				ret = m_THImpl.GetReader().SendProtocol(0xB0, HexConvert.ByteArrayToHexString(data, 0, ix), out recData);
				// Status 0x03 with exactly two bytes of data carries a 16-bit tag error code, high
				// byte first. For example "0102" gives 0x0102.
				if (ret == 0x03)				/* logical tag error */
				{
					if (recData.Length == 4)	/* 2 bytes error code */
					{
						byte[] recTmp = HexConvert.HexStringToByteArray(recData);
						errCodeEx = ((uint)recTmp[0] << 8) | recTmp[1];
						SetTagErrorCode(0, errCodeEx);
					}
				}
				else if((ret == 0x95) && (recData.Length == 6))
				{
					// Status 0x95 with three bytes carries one leading byte followed by a 16-bit
					// error code. All three are handed to SetTagErrorCode.
					byte[] recTmp = HexConvert.HexStringToByteArray(recData);
					errCodeEx = ((uint)recTmp[1] << 8) | recTmp[2];
					SetTagErrorCode(recTmp[0], errCodeEx);
				}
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
			return ret;
		}

		/// <summary>
		/// Read multiple data blocks from tag with exended error codes.
		/// Exteded error code are needed if tags with more than 2048 data blocks
		/// are handled.
		/// </summary>
		/// <param name="firstDataBlock">Index of the first data block to read.</param>
		/// <param name="noOfDataBlocks">Amount of data blocks to read.</param>
		/// <param name="blockSize">On success will receive the data block size in bytes.</param>
		/// <param name="data">On success will receive the data.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public virtual int ReadMultipleBlocksEx(uint firstDataBlock, uint noOfDataBlocks,
				out uint blockSize, out byte[] data)
		{
			int ret = 0;

			byte[] cmdData = new byte[16];
			int ix = 0;

			// The outputs stay zero and null unless the reader reports status 0.
			blockSize = 0;
			data = null;

			cmdData[ix++] = 0x23;		// protocol header
			cmdData[ix] = 0x20;			// flags: Send RF Error Code and extended error codes
			if (!m_THImpl.nonAddressedMode)
			{
				if (m_THImpl.GetTabItem().isSelected)
				{
					cmdData[ix++] |= 0x02;
				}
				else
				{
					cmdData[ix++] |= 0x01;
					// tag identifier
					byte[] uid = HexConvert.HexStringToByteArray(m_THImpl.GetUid());
					for (int i = 0; i < uid.Length; i++)
						cmdData[ix++] = uid[i];
				}
			}
			else
			{
				ix++;
			}
			// command code
			cmdData[ix++] = 0x03;
			cmdData[ix++] = (byte)((firstDataBlock & 0xFF00) >> 8);
			cmdData[ix++] = (byte)(firstDataBlock & 0x00FF);
			cmdData[ix++] = (byte)(noOfDataBlocks & 0x00FF);

			try
			{
				string recData = "";
				ret = m_THImpl.GetReader().SendProtocol(0xB0,
								HexConvert.ByteArrayToHexString(cmdData, 0, ix), out recData);
				if (ret == 0)
				{
					int len;
					int offset;
					byte[] recTmp = HexConvert.HexStringToByteArray(recData);
					// The second byte of the response holds the block size. Block data starts at
					// offset 3, and each block takes blockSize + 1 bytes in the response. For
					// example, with block size 4, block 1 is read from bytes 8 to 11.
					blockSize = recTmp[1];
					// The response length is not checked, so fewer bytes than noOfDataBlocks ×
					// (blockSize + 1) + 2 would throw IndexOutOfRangeException.
					len = (int)(blockSize * noOfDataBlocks);
					data = new byte[len];
					for(uint j = 0; j < noOfDataBlocks; j++)
					{
						offset = (int)(j * blockSize);
						uint srcOffset = 3 + (j * (blockSize + 1));
						for(uint i = 0; i < blockSize; i++)
						{
							data[offset + i] = recTmp[srcOffset + i];
						}
					}
				}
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
			return ret;
		}

		/// <summary>
		/// Read multiple data blocks from tag with exended error codes.
		/// Exteded error code are needed if tags with more than 2048 data blocks
		/// are handled.
		/// </summary>
		/// <param name="firstDataBlock">Index of the first data block to read.</param>
		/// <param name="noOfDataBlocks">Amount of data blocks to read.</param>
		/// <param name="blockSize">On success will receive the data block size in bytes.</param>
		/// <param name="securityStatus">On success will receive the security status of the data blocks.</param>
		/// <param name="data">On success will receive the data.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public int ReadMultipleBlocksEx(uint firstDataBlock, uint noOfDataBlocks,
				out uint blockSize, out byte[] securityStatus, out byte[] data)
		{
			int ret = 0;

			byte[] cmdData = new byte[16];
			int ix = 0;

			blockSize = 0;
			securityStatus = null;
			data = null;

			cmdData[ix++] = 0x23;		// protocol header
			// Flag 0x08 is set on top of 0x20. This is the only difference from the overload
			// above, and this overload also fills securityStatus.
			cmdData[ix] = 0x08;			// flags
			cmdData[ix] |= 0x20;
			if (!m_THImpl.nonAddressedMode)
			{
				if (m_THImpl.GetTabItem().isSelected)
				{
					cmdData[ix++] |= 0x02;
				}
				else
				{
					cmdData[ix++] |= 0x01;
					// tag identifier
					byte[] uid = HexConvert.HexStringToByteArray(m_THImpl.GetUid());
					for (int i = 0; i < uid.Length; i++)
						cmdData[ix++] = uid[i];
				}
			}
			else
			{
				ix++;
			}
			// command code
			cmdData[ix++] = 0x03;
			cmdData[ix++] = (byte)((firstDataBlock & 0xFF00) >> 8);
			cmdData[ix++] = (byte)(firstDataBlock & 0x00FF);
			cmdData[ix++] = (byte)(noOfDataBlocks & 0x00FF);

			try
			{
				string recData = "";
				ret = m_THImpl.GetReader().SendProtocol(0xB0,
								HexConvert.ByteArrayToHexString(cmdData, 0, ix), out recData);
				if (ret == 0)
				{
					int len;
					int offset;
					byte[] recTmp = HexConvert.HexStringToByteArray(recData);
					blockSize = recTmp[1];
					securityStatus = new byte[noOfDataBlocks];
					len = (int)(blockSize * noOfDataBlocks);
					data = new byte[len];
					for (uint j = 0; j < noOfDataBlocks; j++)
					{
						offset = (int)(j * blockSize);
						uint srcOffset = 3 + (j * (blockSize + 1));
						for (uint i = 0; i < blockSize; i++)
						{
							data[offset + i] = recTmp[srcOffset + i];
						}
					}
					
					// Each block's security status sits in the byte just before its data. For
					// block j that is offset 2 + j × (blockSize + 1).
					for (uint i = 0; i < noOfDataBlocks; i++)
						securityStatus[i] = recTmp[2 + (i * (blockSize + 1))];
				}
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
			return ret;
		}

		/// <summary>
		/// Write multiple data blocks to tag with exended error codes.
		/// Exteded error code are needed if tags with more than 2048 data blocks
		/// are handled.
		/// </summary>
		/// <param name="firstDataBlock">Index of the first data block to write.</param>
		/// <param name="noOfDataBlocks">Amount of data blocks to write.</param>
		/// <param name="blockSize">The data block size in bytes.</param>
		/// <param name="data">Data to write.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public int WriteMultipleBlocksEx(uint firstDataBlock, uint noOfDataBlocks,
				uint blockSize, byte[] data)
		{
			int ret = 0;

			// The buffer is sized for the largest write, 256 × 64 bytes. The caller must supply at
			// least noOfDataBlocks × blockSize bytes in data, or an IndexOutOfRangeException is
			// thrown.
			byte[] cmdData = new byte[256 * 64];		// max. alloc
			int ix = 0;

			cmdData[ix++] = 0x24; // protocol header
			// This ORs onto a new, zeroed byte, so it gives the same 0x20 as the plain assignment
			// used in the other methods.
			cmdData[ix] |= 0x20;
			if (!m_THImpl.nonAddressedMode)
			{
				if (m_THImpl.GetTabItem().isSelected)
				{
					cmdData[ix++] |= 0x02;
				}
				else
				{
					cmdData[ix++] |= 0x01;
					// tag identifier
					byte[] uid = HexConvert.HexStringToByteArray(m_THImpl.GetUid());
					for (int i = 0; i < uid.Length; i++)
						cmdData[ix++] = uid[i];
				}
			}
			else
			{
				ix++;
			}

			cmdData[ix++] = 0x03;
			cmdData[ix++] = (byte)((firstDataBlock & 0xFF00) >> 8);
			cmdData[ix++] = (byte)(firstDataBlock & 0x00FF);
			cmdData[ix++] = (byte)(noOfDataBlocks & 0x00FF);
			// The block size goes into the frame so the reader can split the data that follows
			// into blocks.
			cmdData[ix++] = (byte)(blockSize & 0x00FF);
			int len = (int)(noOfDataBlocks * blockSize);
			for (uint i = 0; i < len; i++)
				cmdData[ix++] = data[i];

			try
			{
				string recData = "";
				// The response data is ignored and only the status is returned.
				ret = m_THImpl.GetReader().SendProtocol(0xB0,
								HexConvert.ByteArrayToHexString(cmdData, 0, ix), out recData);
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
			return ret;
		}

		/// <summary>
		/// Resets an ISO15693 tag from the quiet state to the ready state.
		/// </summary>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint ResetToReady()
		{
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693)m_THImpl).ResetToReady();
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
		/// Write the AFI value to the ISO15693 tag.
		/// </summary>
		/// <param name="AFI">The AFI-value to write (must be in the range from 0 to 255).</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint WriteAFI(byte AFI)
		{
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693)m_THImpl).WriteAFI(AFI);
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
		/// Lock the AFI value to protect the AFI against changes.
		/// </summary>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint LockAFI()
		{
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693)m_THImpl).LockAFI();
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
		/// Write the Data Storage Format Identifier value to the ISO15693 tag.
		/// </summary>
		/// <param name="DSFID">The DSFID-value to write (must be in the range from 0 to 255).</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint WriteDSFID(byte DSFID)
		{
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693)m_THImpl).WriteDSFID(DSFID);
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
		/// Lock the DSFID value to protect the DSFID against changes.
		/// </summary>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint LockDSFID()
		{
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693)m_THImpl).LockDSFID();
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
		/// Get the system information block from the tag.
		/// </summary>
		/// <param name="systemInfo">Holds received information upon completion on success.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public int GetSystemInformation(out SystemInfo systemInfo)
		{
			// Standard syntax, with flags byte 0x00 and the fixed set of fields described below.
			return GetSystemInformationEx(false, out systemInfo);
		}

		/// <summary>
		/// Get the system information block from the tag.
		/// </summary>
		/// <param name="systemInfo">Holds received information upon completion on success.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public int GetSystemInformationEx(out SystemInfo systemInfo)
		{
			// Extended syntax, with flags byte 0x20, where the response flags decide which fields
			// are present.
			return GetSystemInformationEx(true, out systemInfo);
		}

		/// <summary>
		/// Get the security status of multiple blocks from the tag.
		/// </summary>
		/// <param name="firstDataBlock">The first data block.</param>
		/// <param name="noOfDataBlocks">Amount of data blocks.</param>
		/// <param name="securityStatus">Holds the security states (one for each data block). Upon successful completion.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public int GetMultipleBlockSecurityStatus(uint firstDataBlock,
				uint noOfDataBlocks, out byte[] securityStatus)
		{
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693)m_THImpl).GetMultipleBlockSecurityStatus(firstDataBlock, noOfDataBlocks, out securityStatus);
				if (0 > ret)
				{
					throw new FeException(ErrorCode.GetErrorText(ret), ret);
				}
				return ret;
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
		/// Get the security status with extended error codes of multiple blocks from the tag.
		/// </summary>
		/// <param name="firstDataBlock">The first data block.</param>
		/// <param name="noOfDataBlocks">Amount of data blocks.</param>
		/// <param name="securityStatus">Holds the security states (one for each data block). Upon successful completion.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public int GetMultipleBlockSecurityStatusEx(uint firstDataBlock,
				uint noOfDataBlocks, out byte[] securityStatus)
		{
			int ret = 0;

			byte[] data = new byte[16];
			int ix = 0;

			securityStatus = null;

			data[ix++] = 0x2C;		// protocol header
			data[ix] = 0x20;		// flags
			if (!m_THImpl.nonAddressedMode)
			{
				if (m_THImpl.GetTabItem().isSelected)
				{
					data[ix++] |= 0x02;
				}
				else
				{
					data[ix++] |= 0x01;
					// tag identifier
					byte[] uid = HexConvert.HexStringToByteArray(m_THImpl.GetUid());
					for (int i = 0; i < uid.Length; i++)
						data[ix++] = uid[i];
				}
			}
			else
			{
				ix++;
			}
			// command code
			data[ix++] = 0x03;
			data[ix++] = (byte)((firstDataBlock & 0xFF00) >> 8);
			data[ix++] = (byte)(firstDataBlock & 0x00FF);
			data[ix++] = (byte)(noOfDataBlocks & 0x00FF);

			try
			{
				string recData = "";
				ret = m_THImpl.GetReader().SendProtocol(0xB0,
								HexConvert.ByteArrayToHexString(data, 0, ix), out recData);
				if (ret == 0)
				{
					byte[] recTmp = HexConvert.HexStringToByteArray(recData);
					// The security bytes start at offset 1 of the response, one byte per block.
					// The response length is not checked.
					securityStatus = new byte[noOfDataBlocks];
					for (int i = 0; i < noOfDataBlocks; i++)
						securityStatus[i] = recTmp[1 + i];
				}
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
			return ret;
		}

		/// <summary>
		/// Authenticate (part of the auto authenticate function).
		/// </summary>
		/// <param name="authMode">auto authentication type</param>
		/// <param name="csi">cryptographic suite type</param>
		/// <param name="cryptoTime">time needed for the cryptographich operations in µs</param>
		/// <param name="rspLen">number of bytes for the challenge rsp. data (max. 248 bytes)</param>
		/// <param name="msg">8 - 256 bytes message</param>
		/// <param name="rsp">challenge rsp. data</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public virtual int Authenticate(byte authMode, byte csi, byte cryptoTime,
				ushort rspLen, byte[] msg, out byte[] rsp)
		{
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693)m_THImpl).Authenticate(authMode, csi, cryptoTime, rspLen, msg, out rsp);
				if (0 > ret)
				{
					throw new FeException(ErrorCode.GetErrorText(ret), ret);
				}
				return ret;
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
		/// Challenge (part of the auto authenticate function).
		/// </summary>
		/// <param name="authMode">auto authentication type.</param>
		/// <param name="csi">cryptographic suite type.</param>
		/// <param name="cryptoTime">time needed for the cryptographich operations in µs.</param>
		/// <param name="rspLen">the number of bytes for the challenge rsp. data (max. 248 bytes).</param>
		/// <param name="message">8 - 256 bytes message.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public virtual int Challenge(byte authMode, byte csi, byte cryptoTime,
				ushort rspLen, byte[] message)
		{
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693)m_THImpl).Challenge(authMode, csi, cryptoTime, rspLen, message);
				if (0 > ret)
				{
					throw new FeException(ErrorCode.GetErrorText(ret), ret);
				}
				return ret;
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
		/// Read out the buffer (this function is used by MultiAuth and ReadMultipleBlocks for example).
		/// </summary>
		/// <param name="data">Holds the read data upon successful completion.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public virtual uint ReadBuffer(out byte[] data)
		{
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693)m_THImpl).ReadBuffer(out data);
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
		/// Send the command line to the device, send next the command to the tag and receive response.
		/// </summary>
		/// <param name="mode">Mode (see <see cref="FeTagModes"/>).</param>
		/// <param name="rspBitLen">Response bit length.</param>
		/// <param name="cmdRspDelay">Delay between command and response symbols in carrier clocks.</param>
		/// <param name="eofPulseDelay">Delay between command and EOF pulses in carrier clocks.</param>
		/// <param name="multiGrids">Multigrids.</param>
		/// <param name="reqData">Request data.</param>
		/// <param name="rspData">Holds response data received from the tag upon successful completion.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		public int TransparentCommand(byte mode, uint rspBitLen, uint cmdRspDelay,
				uint eofPulseDelay, uint multiGrids, byte[] reqData, out byte[] rspData)
		{
			// Unlike the other methods, this one has no exception wrapping and no negative-value
			// check. Driver exceptions and negative codes reach the caller unchanged.
			return ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693)m_THImpl).TransparentCommand(mode, rspBitLen, cmdRspDelay, eofPulseDelay, multiGrids, reqData, out rspData);
		}

		// ******************************************************************
		// Private methods
		// ******************************************************************

		private int GetSystemInformationEx(bool ex, out SystemInfo systemInfo)
		{
			int ret = 0;

			byte[] data = new byte[16];
			int ix = 0;

			// systemInfo is always non-null. Its fields stay cleared unless the reader returns
			// status 0.
			systemInfo = new SystemInfo();

			// command code
			data[ix++] = 0x2B;
			if (ex)		// extended syntax
			{
				data[ix] = 0x20;
			}
			else		// standard syntax
			{
				data[ix] = 0x00;
			}
			if (!m_THImpl.nonAddressedMode)
			{
				// flag state
				if (m_THImpl.GetTabItem().isSelected)
				{
					data[ix++] |= 0x02;
				}
				else
				{
					data[ix++] |= 0x01;
					// tag identifier
					byte[] uid = HexConvert.HexStringToByteArray(m_THImpl.GetUid());
					for (int i = 0; i < uid.Length; i++)
						data[ix++] = uid[i];
				}
			}
			else
			{
				ix++;
			}
			try
			{
				string recData = "";
				ret = m_THImpl.GetReader().SendProtocol(0xB0, HexConvert.ByteArrayToHexString(data, 0, ix), out recData);
				if (ret == 0)
				{
					byte[] recTmp = HexConvert.HexStringToByteArray(recData);
					int infolen = recTmp.Length;
					int idx = 0;
					if(ex)
					{
						systemInfo.infoFlags = recTmp[idx++];
						// In the extended syntax, bit 0x80 of the first info-flags byte means a
						// second flags byte follows, which becomes the high byte. For example,
						// 0x8F 0x01 gives 0x018F.
						if((recTmp[0] & 0x80) != 0)
						{
							systemInfo.infoFlags |= (recTmp[idx++] << 8);
						}
					}
					else	// standard syntax
					{
						// The standard syntax carries no info flags in the response. These four
						// fields are assumed present, so the parsing below always reads them.
						systemInfo.infoFlags = (int)(InfoFlags.InfoFlag_DSFID |
							InfoFlags.InfoFlag_AFI | InfoFlags.InfoFlag_BlockSize | 
							InfoFlags.InfoFlag_ICReference);
					}
					if ((systemInfo.infoFlags & (int)InfoFlags.InfoFlag_DSFID) != 0)
					{
						systemInfo.dsfid = recTmp[idx++];
					}
					// The eight-byte UID is always present, between DSFID and AFI.
					systemInfo.idd = HexConvert.ByteArrayToHexString(recTmp, idx, 8);
					idx += 8;
					if ((systemInfo.infoFlags & (int)InfoFlags.InfoFlag_AFI) != 0)
					{
						systemInfo.afi = recTmp[idx++];
					}
					if ((systemInfo.infoFlags & (int)InfoFlags.InfoFlag_BlockSize) != 0)
					{
						if(ex)
						{
							// In the extended syntax, the block size is the low 6 bits and the
							// block count is one or two bytes, depending on the MB flag.
							systemInfo.blockSize = recTmp[idx++] & 0x3F;
							if((systemInfo.infoFlags & (int)InfoFlags.InfoFlag_MB) != 0)		/* MemSizeBlocksHigh exists */
							{
								systemInfo.blockCount = recTmp[idx++] << 8;
								systemInfo.blockCount += recTmp[idx++];
							}
							else
							{		/* Memory with up to 256 blocks */
								systemInfo.blockCount = recTmp[idx++];
							}
						}
						else	//standard syntax
						{
							// In the standard syntax, the count size is inferred from the total
							// length. 13 bytes means a one-byte count and 14 bytes means a
							// two-byte count, and in that case the MB flag is added. Any other
							// length gives -105 without throwing.
							if(infolen == 13)
							{
								systemInfo.blockSize = recTmp[idx++] & 0x1F;
								systemInfo.blockCount = recTmp[idx++];
							}
							else if(infolen == 14)
							{
								systemInfo.infoFlags |= (int)InfoFlags.InfoFlag_MB;
								systemInfo.blockSize = recTmp[idx++] & 0x1F;
								systemInfo.blockCount = recTmp[idx++] << 8;
								systemInfo.blockCount += recTmp[idx++];
							}
							else
							{
								return -105;	// invalid parameter
							}
						}
					}
					if ((systemInfo.infoFlags & (int)InfoFlags.InfoFlag_ICReference) != 0)
					{
						systemInfo.icReference = recTmp[idx++];
					}
					if ((systemInfo.infoFlags & (int)InfoFlags.InfoFlag_CommandList) != 0)
					{
						// The command list and crypto suite ID list each start with a count byte,
						// followed by that many bytes.
						int ucnt = recTmp[idx++];
						systemInfo.commandList = new byte[ucnt];
						for (int i = 0; i < ucnt; i++)
						{
							systemInfo.commandList[i] = recTmp[idx++];
						}
					}
					if ((systemInfo.infoFlags & (int)InfoFlags.InfoFlag_CryptoSuiteIDs) != 0)
					{
						int ucnt = recTmp[idx++];
						systemInfo.cryptoSuiteIDs = new byte[ucnt];
						for (int i = 0; i < ucnt; i++)
						{
							systemInfo.cryptoSuiteIDs[i] = recTmp[idx++];
						}
					}
				}
			}
			catch (LORNEBEX.NortavioException ex1)
			{
				throw new FeException(ex1);
			}
			catch (LORNEBEX.FePortDriverException ex1)
			{
				throw new FeException(ex1);
			}
			catch (LORNEBEX.FeReaderDriverException ex1)
			{
				throw new FeException(ex1);
			}
			return ret;
		}

		// ******************************************************************
		// Public types
		// ******************************************************************

		/// <summary>
		/// Wraps the system information received in <see cref="TH_ISO15693.GetSystemInformation(out TH_ISO15693.SystemInfo)"/>.
		/// </summary>
		public sealed class SystemInfo
		{
			/// <summary>
			/// All fields start at zero, empty or null, so a failed query gives a blank result.
			/// </summary>
			public SystemInfo()
			{
				clear();
			}

			public void clear()
			{
				infoFlags = 0;
				dsfid = 0;
				idd = "";
				afi = 0;
				blockSize = 0;
				blockCount = 0;
				icReference = 0;
				commandList = null;
				cryptoSuiteIDs = null;
			}

			public bool IsValidDSFID()
			{
				return (infoFlags & (int)InfoFlags.InfoFlag_DSFID) != 0;
			}

			public bool IsValidAFI()
			{
				return (infoFlags & (int)InfoFlags.InfoFlag_AFI) != 0;
			}

			public bool IsValidBlockSize()
			{
				return (infoFlags & (int)InfoFlags.InfoFlag_BlockSize) != 0;
			}

			/// <summary>
			/// The block count arrives with the block size, so both are valid under the same
			/// BlockSize flag.
			/// </summary>
			public bool IsValidBlockCount()
			{
				return (infoFlags & (int)InfoFlags.InfoFlag_BlockSize) != 0;
			}

			public bool IsValidICReference()
			{
				return (infoFlags & (int)InfoFlags.InfoFlag_ICReference) != 0;
			}

			public bool IsValidCommandList()
			{
				return (infoFlags & (int)InfoFlags.InfoFlag_CommandList) != 0;
			}

			public bool IsValidCryptoSuiteIDs()
			{
				return (infoFlags & (int)InfoFlags.InfoFlag_CryptoSuiteIDs) != 0;
			}

			public byte dsfid;
			public string idd;		// unique id	
			public byte afi;
			public int blockSize;	// number of bytes
			public int blockCount;	// max. 65536 blocks
			public byte icReference;	// IC reference (specified by the manufacturer)
			public byte[] commandList;	// list of software implemented commands
			public byte[] cryptoSuiteIDs;	// list of crypto suite IDs
			public int infoFlags;	// information flags - see "InfoFlag" enumeration
		}
	}
}

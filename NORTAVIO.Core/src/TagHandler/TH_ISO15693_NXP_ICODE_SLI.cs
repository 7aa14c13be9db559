namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// Handler for ICODE SLI tags, adding the EAS commands.
	/// </summary>
	public class TH_ISO15693_NXP_ICODE_SLI : TH_ISO15693_NXP
	{
		internal TH_ISO15693_NXP_ICODE_SLI(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI thImpl) : base(thImpl)
		{
		}

		/// <summary>
		/// Sets the EAS bit and turns on EAS alarm in the tag.
		/// </summary>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint SetEAS()
		{
			// Each EAS method forwards to the LORNEBEX handler. Negative returns and driver exceptions
			// become FeException.
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI)m_THImpl).SetEAS();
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
		/// Resets the EAS bit and turns off EAS alarm in the tag.
		/// </summary>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint ResetEAS()
		{
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI)m_THImpl).ResetEAS();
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
		/// Permanently locks the EAS bit from changes by User.
		/// </summary>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint LockEAS()
		{
			try
			{
				// According to its documentation this lock is permanent, so SetEAS and ResetEAS
				// cannot change the bit afterwards.
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI)m_THImpl).LockEAS();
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
		/// Turns on EAS alarm in the tag.
		/// </summary>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint EASAlarm()
		{
			try
			{
				// Only the status code is returned. Any alarm response data from the tag is not
				// passed back.
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI)m_THImpl).EASAlarm();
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

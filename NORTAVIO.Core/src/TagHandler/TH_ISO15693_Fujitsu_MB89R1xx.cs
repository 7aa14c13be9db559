namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// Handler for MB89R1xx tags, adding EAS read, EAS write, refresh and kill.
	/// </summary>
	public class TH_ISO15693_Fujitsu_MB89R1xx : TH_ISO15693_Fujitsu
	{
		internal TH_ISO15693_Fujitsu_MB89R1xx(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Fujitsu_MB89R1xx thImpl) : base(thImpl)
		{
		}

		/// <summary>
		/// Read the EAS.
		/// </summary>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint EAS()
		{
			// Each method below forwards to the LORNEBEX handler. Negative returns and driver
			// exceptions become FeException, and non-negative statuses are returned as uint.
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Fujitsu_MB89R1xx)m_THImpl).EAS();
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
		/// Write (toggle) the EAS.
		/// </summary>
		/// <param name="data">value to write (only 0 and 1 allowed).</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint WriteEAS(byte data)
		{
			try
			{
				// The value is passed unchecked. The documentation allows only 0 and 1, so any
				// other value is left for the driver or the tag to reject.
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Fujitsu_MB89R1xx)m_THImpl).WriteEAS(data);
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
		/// Refresh the tag.
		/// </summary>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint Refresh()
		{
			try
			{
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Fujitsu_MB89R1xx)m_THImpl).Refresh();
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
		/// Kill the tag.
		/// </summary>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint Kill()
		{
			try
			{
				// Kill is forwarded with no confirmation step. The caller is responsible for
				// choosing the right tag.
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Fujitsu_MB89R1xx)m_THImpl).Kill();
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

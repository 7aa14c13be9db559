namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// Handler for EM 4034 tags, adding EAS toggle and login.
	/// </summary>
	public class TH_ISO15693_EM_4034 : TH_ISO15693_EM
	{
		internal TH_ISO15693_EM_4034(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_EM_4034 thImpl) : base(thImpl)
		{
		}

		/// <summary>
		/// Toggle the EAS status.
		/// </summary>
		/// <param name="password">Password: null = login first.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint ToggleEAS(string password)
		{
			// As in the base class, negative returns and driver exceptions both come back as
			// FeException.
			try
			{
				// The password is passed as given. According to the parameter note, null means a
				// login must be done first.
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_EM_4034)m_THImpl).ToggleEAS(password);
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
		/// Login to the tag for the next commands.
		/// </summary>
		/// <param name="password">Login password (13 bytes) if null or empty a login to the tag is performed.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint Login(string password)
		{
			try
			{
				// The password is passed unchanged. According to its documentation, a null or
				// empty password still performs a login.
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_EM_4034)m_THImpl).Login(password);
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

namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// Handler for my-d tags, adding the advanced quiet mode setting.
	/// </summary>
	public class TH_ISO15693_Infineon_my_d : TH_ISO15693_Infineon
	{
		internal TH_ISO15693_Infineon_my_d(LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon_my_d thImpl) : base(thImpl)
		{
		}

		/// <summary>
		/// Turn on/off Advanced Quiet Mode.
		/// </summary>
		/// <param name="AQM">advanced quiet mode (0: disabled, !0: enable. After power-up my-d inventories if AQM = 10b and my-d is not selected. After power-up my-d only inventories if AQM = 01b and my-d is selected.</param>
		/// <returns>Error code (see <see cref="ErrorCode"/>).</returns>
		/// <exception cref="NORTAVIO.Core.FeException">If communication with the reader fails.</exception>
		public uint SetAdvancedQuietBit(byte AQM)
		{
			try
			{
				// The AQM value is passed unchecked. Its documentation describes the states, and a
				// non-zero value enables the mode.
				int ret = ((LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon_my_d)m_THImpl).SetAdvancedQuietBit(AQM);
				if (0 > ret)
				{
					throw new FeException(ErrorCode.GetErrorText(ret), ret);
				}
				// Non-negative returns are status codes, not the stored AQM value.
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

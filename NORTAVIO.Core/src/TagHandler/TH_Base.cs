namespace NORTAVIO.Core.TagHandler
{
	using LORNEBEX = LORNEBEX;

	/// <summary>
	/// Base of all tag handlers. It carries the LORNEBEX tag handler it was created for; the
	/// derived handlers forward their calls to it.
	/// </summary>
	public class TH_Base
	{
		/// <summary>
		/// The LORNEBEX tag handler; derived handlers cast it to their own LORNEBEX type.
		/// </summary>
		protected LORNEBEX.TagHandler.NortavioIscTagHandler m_THImpl;

		internal TH_Base(LORNEBEX.TagHandler.NortavioIscTagHandler thImpl)
		{
			m_THImpl = thImpl;
		}

		/// <summary>
		/// Returns the LORNEBEX tag handler this handler was created for.
		/// </summary>
		public LORNEBEX.TagHandler.NortavioIscTagHandler GetTagHandlerImpl()
		{
			return m_THImpl;
		}

		/// <summary>
		/// Returns the UID of the tag in text form.
		/// </summary>
		public string GetIDD()
		{
			return m_THImpl.GetUid();
		}

		/// <summary>
		/// Tells whether the tag is in the selected state.
		/// </summary>
		public bool IsSelected()
		{
			return m_THImpl.GetTabItem().isSelected;
		}

		/// <summary>
		/// Tells whether the non-addressed mode is enabled.
		/// </summary>
		public bool IsNonAddressedModeEnabled()
		{
			return m_THImpl.nonAddressedMode;
		}

		/// <summary>
		/// Stores the tag error code of the last command in the LORNEBEX tag handler.
		/// </summary>
		protected void SetTagErrorCode(byte tagError, uint errCodeEx)
		{
			m_THImpl.SetTagErrorCode(tagError, errCodeEx);
		}
	}
}

#region Using Directives

using System;
using LORNEBEX;

#endregion

namespace NORTAVIO.Core
{
	/// <summary>
	/// Key management group interface.
	/// </summary>
	public sealed class IKeyMngGroup
	{
		#region Constructors and Destructors

		/// <summary>
		/// Creates a new instance of the IKeyMngGroup class.
		/// </summary>
		/// <param name="parent">The owning reader module.</param>
		/// <param name="reader">NortavioIscReader object for communication with the reader via Mode commands.</param>
		internal IKeyMngGroup(ReaderModule parent, NortavioIscReader reader)
		{
			m_Parent = parent;
			m_Reader = reader;
		}

		#endregion

		#region Instance Variables

		private ReaderModule m_Parent;
		private NortavioIscReader m_Reader;

		#endregion
	}
}

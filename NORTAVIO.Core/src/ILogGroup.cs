#region Using Directives

using System;
using LORNEBEX;

#endregion

namespace NORTAVIO.Core
{
	/// <summary>
	/// Log group interface.
	/// </summary>
	public sealed class ILogGroup
	{
		#region Constructors and Destructors

		/// <summary>
		/// Creates a new instance of the ILogGroup class.
		/// </summary>
		/// <param name="reader">NortavioIscReader object for communication with the reader via Mode commands.</param>
		internal ILogGroup(NortavioIscReader reader)
		{
			m_Reader = reader;
		}

		#endregion

		#region Instance Variables

		private NortavioIscReader m_Reader;

		#endregion
	}
}

#region Using Directives

using System;
using LORNEBEX;

#endregion

namespace NORTAVIO.Core
{
	/// <summary>
	/// Host mode table group interface.
	/// </summary>
	public sealed class IHmTableGroup
	{
		#region Constructors and Destructors

		/// <summary>
		/// Creates a new instance of the IHmTableGroup class.
		/// </summary>
		/// <param name="reader">NortavioIscReader object for communication with the reader via Mode commands.</param>
		internal IHmTableGroup(NortavioIscReader reader)
		{
			m_Reader = reader;
		}

		#endregion

		#region Instance Variables

		private NortavioIscReader m_Reader;

		#endregion
	}
}

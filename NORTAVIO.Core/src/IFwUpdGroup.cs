#region Using Directives

using System;
using LORNEBEX;

#endregion

namespace NORTAVIO.Core
{
	/// <summary>
	/// Firmware update group interface.
	/// </summary>
	public sealed class IFwUpdGroup
	{
		#region Constructors and Destructors

		/// <summary>
		/// Creates a new instance of the IFwUpdGroup class.
		/// </summary>
		/// <param name="reader">NortavioIscReader object for communication with the reader via Mode commands.</param>
		internal IFwUpdGroup(NortavioIscReader reader)
		{
			m_Reader = reader;
		}

		#endregion

		#region Instance Variables

		private NortavioIscReader m_Reader;

		#endregion
	}
}

#region Using Directives

using System;
using LORNEBEX;

#endregion

namespace NORTAVIO.Core
{
	/// <summary>
	/// Port group interface.
	/// </summary>
	public sealed class IPortGroup
	{
		#region Constructors and Destructors

		/// <summary>
		/// Creates a new instance of the IPortGroup class.
		/// </summary>
		/// <param name="reader">NortavioIscReader object for communication with the reader.</param>
		internal IPortGroup(NortavioIscReader reader)
		{
			m_Reader = reader;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Checks if a communication exists between PC and reader.
		/// </summary>
		/// <returns>True if a connection to the reader exists, false if not.</returns>
		public bool IsConnected()
		{
			return m_Reader.Connected;
		}

		#endregion

		#region Instance Variables

		private NortavioIscReader m_Reader;

		#endregion
	}
}

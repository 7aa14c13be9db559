#region Using Directives

using System;
using LORNEBEX;

#endregion

namespace NORTAVIO.Core
{
	/// <summary>
	/// Command group interface. The parameters set here fill the request of the next protocol
	/// sent, and the parameters read here come from the response of the last protocol sent.
	/// </summary>
	public sealed class ICommandGroup
	{
		#region Constructors and Destructors

		/// <summary>
		/// Creates a new instance of the ICommandGroup class.
		/// </summary>
		/// <param name="reader">NortavioIscReader object for communication with the reader via Mode commands.</param>
		internal ICommandGroup(NortavioIscReader reader)
		{
			m_Reader = reader;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Builds the protocol cmdByte from the command parameters set before, sends it and
		/// receives the response.
		/// </summary>
		/// <param name="cmdByte">Command byte of the protocol.</param>
		/// <returns>Status of the reader.</returns>
		public int SendProtocol(byte cmdByte)
		{
			try
			{
				return m_Reader.SendProtocol(cmdByte);
			}
			catch (NortavioException ex)
			{
				throw new FeException(ex);
			}
			catch (FePortDriverException ex)
			{
				throw new FeException(ex);
			}
			catch (FeReaderDriverException ex)
			{
				throw new FeException(ex);
			}
		}
		/// <summary>
		/// Sets a command parameter.
		/// </summary>
		/// <param name="id">Parameter ID.</param>
		/// <param name="value">Parameter value.</param>
		public int SetCommandPara(string id, byte value)
		{
			try
			{
				return m_Reader.SetData(id, value);
			}
			catch (NortavioException ex)
			{
				throw new FeException(ex);
			}
			catch (FePortDriverException ex)
			{
				throw new FeException(ex);
			}
			catch (FeReaderDriverException ex)
			{
				throw new FeException(ex);
			}
		}
		/// <summary>
		/// Sets a command parameter.
		/// </summary>
		/// <param name="id">Parameter ID.</param>
		/// <param name="value">Parameter value.</param>
		public int SetCommandPara(string id, uint value)
		{
			try
			{
				return m_Reader.SetData(id, value);
			}
			catch (NortavioException ex)
			{
				throw new FeException(ex);
			}
			catch (FePortDriverException ex)
			{
				throw new FeException(ex);
			}
			catch (FeReaderDriverException ex)
			{
				throw new FeException(ex);
			}
		}
		/// <summary>
		/// Sets a command parameter.
		/// </summary>
		/// <param name="id">Parameter ID.</param>
		/// <param name="value">Parameter value.</param>
		public int SetCommandPara(string id, string value)
		{
			try
			{
				return m_Reader.SetData(id, value);
			}
			catch (NortavioException ex)
			{
				throw new FeException(ex);
			}
			catch (FePortDriverException ex)
			{
				throw new FeException(ex);
			}
			catch (FeReaderDriverException ex)
			{
				throw new FeException(ex);
			}
		}
		/// <summary>
		/// Gets a command parameter.
		/// </summary>
		/// <param name="id">Parameter ID.</param>
		/// <param name="value">Receives the parameter value.</param>
		public int GetCommandPara(string id, out uint value)
		{
			try
			{
				return m_Reader.GetData(id, out value);
			}
			catch (NortavioException ex)
			{
				throw new FeException(ex);
			}
			catch (FePortDriverException ex)
			{
				throw new FeException(ex);
			}
			catch (FeReaderDriverException ex)
			{
				throw new FeException(ex);
			}
		}

		#endregion

		#region Instance Variables

		private NortavioIscReader m_Reader;

		#endregion
	}
}

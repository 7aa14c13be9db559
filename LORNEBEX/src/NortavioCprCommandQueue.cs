using System;
using System.Collections;
using LORNEBEX;

namespace LORNEBEX
{
	/// <summary>
	/// Collects raw command protocols for a queued sequence and stores the step, command, status
	/// and data of the latest queue response from the driver callback.
	/// </summary>
	public class NortavioCprCommandQueue
	{
		private NortavioTaskListener listener;
		/// <summary>
		/// The value is in seconds and defaults to 10 when SetTimeout is never called.
		/// </summary>
		private	uint			timeout = 10;
		private	int				mode;
		private	int				lastError = 0;
		internal	NortavioQueueResponseDelegate	queueResponseDelegate;
		/// <summary>
		/// Each entry is added as a raw byte array through AddCommand; GetContainer hands out this
		/// same list, not a copy.
		/// </summary>
		private	ArrayList		container;
		private	byte			lastCommandStep;
		private	byte			lastResponseStatus;
		private	byte			lastResponseCommand;
		private	byte[]			lastResponseData;


		/// <summary>
		/// This function creates a command queue object.
		/// </summary>
		/// <param name="listener">Reference to a Listener object used to
		/// get the reader command notifications</param>
		/// <exception cref="NortavioException">
		/// Error during execution of the function with specific
		/// error code (listener object is null).</exception>
		public NortavioCprCommandQueue(NortavioTaskListener listener)
		{
			if (listener == null)
			{
				throw new NortavioException("Listener object is null!",-121);
			}
			else
			{
				this.listener = listener;
				// Created once here, so Clear and GetSize never see a null container.
				this.container = new ArrayList();
				// Create new Callback delegate
				this.queueResponseDelegate = new NortavioQueueResponseDelegate(OnNortavioQueueResponse);

			}
		}

		/// <summary>
		/// This function clears the container.
		/// </summary>
		public void Clear()
		{
			this.container.Clear();
		}

		/// <summary>
		/// This function returns an error value about last operation.
		/// </summary>
		/// <returns>last error</returns>
		public int GetLastError()
		{
			return this.lastError;
		}

		/// <summary>
		/// This function returns the step of the last command.
		/// </summary>
		/// <returns>last command step</returns>
		public byte GetLastCommandStep()
		{
			return this.lastCommandStep;
		}
		/// <summary>
		/// This function returns the response of the last command.
		/// </summary>
		/// <returns>response of the last command</returns>
		public byte GetLastResponseCommand()
		{
			return this.lastResponseCommand;
		}
		/// <summary>
		/// This function returns the status of the last response.
		/// </summary>
		/// <returns>last status</returns>
		public byte GetLastResponseStatus()
		{
			return this.lastResponseStatus;
		}
		/// <summary>
		/// This function returns the data of last response.
		/// </summary>
		/// <returns>last response data</returns>
		public byte[] GetLastResponseData()
		{
			return this.lastResponseData;
		}
		/// <summary>
		/// This function returns all previous done command/response actions
		/// of the current command queue.<br></br>
		/// The container contains NortavioCprCommandResult objects with the follows
		/// informations:<br></br>
		/// <table border="1">
		/// <tr>
		/// <td align="center">command</td>
		/// <td align="center">status</td>
		/// <td align="center">response data</td>
		///</tr>
		///<tr>
		/// <td align="left">ISO command code 1</td>
		/// <td align="left">response status 1</td>
		/// <td align="left">response data 1</td>
		///</tr>
		///<tr>
		/// <td align="left">ISO command code 2</td>
		/// <td align="left">response status 2</td>
		/// <td align="left">response data 2</td>
		///</tr>
		///<tr>
		/// <td align="left">...</td>
		/// <td align="left">...</td>
		/// <td align="left">...</td>
		///</tr>
		///</table>
		///<br>
		/// </br>
		/// This information is used to give the user the possibility to evaluate the response
		/// data depending on the command and the response status.
		/// </summary>
		/// <returns>pointer to the protocol data</returns>
		public ArrayList GetContainer()
		{
			return this.container;
		}
		/// <summary>
		/// This function gets the amount of currently used command or response buffers.
		/// </summary>
		/// <returns>amount of protocols</returns>
		public int GetSize()
		{
			return this.container.Count;
		}

		/// <summary>
		/// This function sets the parsing mode of the command queue. <br></br>
		/// When parsing mode is active (<see cref="LORNEBEX.NORTAVIO_CPR_QUEUE_MODE.NORTAVIO_CPR_PARSING_ON" />), then the command queue stops it's work <br></br>
		/// when a status unequal 0x00 is recognized.
		/// </summary>
		/// <param name="mode">parsing flag (see <see cref="LORNEBEX.NORTAVIO_CPR_QUEUE_MODE" />)</param>
		public void SetMode(int mode)
		{
			this.mode = mode;
		}
		/// <summary>
		/// This function gets the parsing mode of current command queue. <br></br>
		/// When parsing mode is active (<see cref="LORNEBEX.NORTAVIO_CPR_QUEUE_MODE.NORTAVIO_CPR_PARSING_ON" />), then the command queue stops it's work <br></br>
		/// when a status unequal 0x00 is recognized.
		/// </summary>
		/// <returns>current mode</returns>
		public int GetMode()
		{
			return this.mode;
		}

		/// <summary>
		/// This function sets the timeout value in seconds for command execution. <br></br>
		/// If no new commands has been send from host software to the reader (or vice versa), <br></br>
		/// after the given timeout the reader and host will reset their protocol states to the initial level <br></br>
		/// and waits for the first command. <br></br>
		/// The reset procedure of the reader will happen only if the host software sends the first command step or <br></br>
		/// if the reader sends a reset command to the host software.
		/// </summary>
		/// <param name="timeout">timeout value in seconds</param>
		public void SetTimeout(uint timeout)
		{
			this.timeout = timeout;
		}

		/// <summary>
		/// This function gets the timeout value in seconds for command execution.
		/// </summary>
		/// <returns>the timeout value</returns>
		public uint GetTimeout()
		{
			return this.timeout;
		}

		/// <summary>
		/// Duplicates are not checked. Each call adds one more entry, and the result is always
		/// NORTAVIO_OK.
		/// </summary>
		internal int AddCommand(byte[] protocol)
		{
			container.Add(protocol);
			return NORTAVIO_ERRORCODE.NORTAVIO_OK;
		}

		private void OnNortavioQueueResponse(int error, byte[] responseData)
		{
			int len = 0;

							if (listener == null)
								return;	// No Callback wanted -> leave function

							this.lastError = error;
	
							// Empty data leaves every last* field unchanged, so the values from an
							// earlier response remain.
							if ((error == NORTAVIO_ERRORCODE.NORTAVIO_OK)&&(responseData.Length != 0))
								{
									this.lastCommandStep = responseData[0];
									// The length comes from the second byte, and byte 2 is
									// skipped. For example, with responseData[1] = 9 the buffer
									// holds 4 bytes, all of them filled from
									// responseData[5..8].
									len = responseData[1];
									this.lastResponseCommand = responseData[3];
									this.lastResponseStatus = responseData[4];
									this.lastResponseData = new byte[len > 4 ? len - 5 : 0];
									// When len is 4 or less, nothing is copied and the array stays
									// empty. A response shorter than len bytes throws during
									// the copy.
									if (len > 4)
										Array.ConstrainedCopy(responseData, 5, this.lastResponseData, 0, len-5);
								}
	
							// Call Listener
							this.listener.OnNewQueueResponse(error);
	
		}

	}
}

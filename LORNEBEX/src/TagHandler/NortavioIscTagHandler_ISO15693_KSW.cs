using System;

namespace LORNEBEX.TagHandler
{
	/// <summary>
	/// This is the tag handler class for ISO 15693 Multiprotocol/Standard Multipurpose Read/Write Transponders
	/// </summary>
	public class NortavioIscTagHandler_ISO15693_KSW : NortavioIscTagHandler_ISO15693
	{
		/// <summary>
		/// Create a tag handler for ISO 15693 Multiprotocol/Standard Multipurpose Read/Write Transponders 
		/// created by KSW Microtec
		/// </summary>
		/// <param name="iscReader">A NortavioIscReader instance that provides protocol functions for the reader</param>
		/// <param name="tabItem">Reference to the tag ID containing an ISO 15693 Multiprotocol/Standard Multipurpose Read/Write Transponder created by KSW Microtec 
		/// </param>
		public NortavioIscTagHandler_ISO15693_KSW( NortavioIscReader iscReader, 
			NortavioIsoTableItem tabItem) : base( iscReader, 0xE0170000, tabItem)
		{
			// Every handler of this class carries this display name, whether it was created with
			// the fixed type 0xE0170000 or with a type passed in by the library.
			this.tagName = "ISO 15693 : KSW";
		}

		/// <summary>
		/// This constructor takes the tag handler type from the caller, so a derived handler can
		/// reuse the KSW command methods under its own type.
		/// </summary>
		internal NortavioIscTagHandler_ISO15693_KSW( NortavioIscReader iscReader, uint tagHandlerType, 
			NortavioIsoTableItem tabItem) : base( iscReader, tagHandlerType, tabItem)
		{
			this.tagName = "ISO 15693 : KSW";
		}

		/// <summary>
		/// Set the memory storage of the transponder to "Passive state"
		/// </summary>
		/// <returns>If no error occurred, the method returns 0. In case of an ISO transponder error, 
		/// FEISC_MFC_ERROR will be returned. In this situation you can test for each ISO error code.</returns>
		public int SetPassive()
		{
			// The command byte must be written before the request is sent. Each method here
			// rewrites it, because the frame area is shared by every call on this reader.
			iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA0);
		
			//Clear parameter area
			iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
			// Exactly one of the three addressing modes is written. The UID is copied only in
			// addressed mode, so in the other two modes the UID bytes are whatever the last call
			// left there.
			if (nonAddressedMode)
			{
				//non adressed transmission
				iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
			}
			else
			{
				// A selected transponder answers without its UID, so the select flag takes
				// precedence over addressed mode whenever non-addressed mode is off.
				if (tabItem.isSelected)
				{
					//select transponder  mode
					iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
				}
				else
				{
					//adressed mode, UID transmission included
					iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
					//copy UID from table item
					iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
				}
			}
			
			//sent to transponder
			iscReader.SetData("03 10 11 02 01 00 00", (byte)23);
			// This is reset before sending, so a caller reading ISOErrorCode after a reply that is
			// not 0x95 sees 0 and not the code from an earlier call.
			ISOErrorCode = 0;
			//reader bus command
			int errCode = iscReader.SendProtocol((byte)0xB1);
			
			// 0x95 is the only return value for which the transponder status byte is read back.
			// For any other non-zero code, ISOErrorCode stays 0.
			if (errCode == 0x95)
			{
				//extract status byte
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
			}
			
			// The raw reader return code is passed back unchanged: 0 on success, otherwise a
			// reader or library error.
			return errCode;
		}

		/// <summary>
		/// Enables the internal logging function of the transponder
		/// </summary>
		/// <param name="LogFlags">Flags which determine the logging mode<br/>
		/// 0x01: Logging by time inverval<br/>
		/// 0x02: Logging by limit (for ascending values)<br/>
		/// 0x03: Logging by limit (for descending values)<br/></param>
		/// <param name="LogPointer">Pointer to log area</param>
		/// <param name="LogPeriode">Sampling timeLogging periode in seconds</param>
		/// <param name="LogLimitLo">Logging lower limit</param>
		/// <param name="LogLimitHi">Logging upper limit</param>
		/// <returns>If no error occurred, the method returns 0. In case of an ISO transponder error, 
		/// FEISC_MFC_ERROR will be returned. In this situation you can test for each ISO error code.</returns>
		public int SetLog(byte LogFlags, byte LogPointer, uint LogPeriode,
			uint LogLimitLo, uint LogLimitHi )
		{
			// The addressing and send setup matches SetPassive. Only the command byte and the log
			// parameters that follow it differ.
			iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA1);
		
			//Clear parameter area
			iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
			if (nonAddressedMode)
			{
				//non adressed transmission
				iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
			}
			else
			{
				if (tabItem.isSelected)
				{
					//select transponder  mode
					iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
				}
				else
				{
					//adressed mode, UID transmission included
					iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
					//copy UID from table item
					iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
				}
			}

			//put log parameters into frame
			iscReader.SetData("03 10 13 18 01 00 00", LogFlags);
			// LogPointer is a single byte. The period and both limits are written as 2-byte
			// fields, so only their low 16 bits reach the frame.
			iscReader.SetData("03 10 13 19 01 00 00", LogPointer);
			// The frame offsets are not in field order: the limits sit at 0x20 and 0x22, and the
			// period sits at 0x24.
			iscReader.SetData("03 10 13 24 02 00 00", LogPeriode);
			iscReader.SetData("03 10 13 20 02 00 00", LogLimitLo);
			iscReader.SetData("03 10 13 22 02 00 00", LogLimitHi);
			
			//sent to transponder
			iscReader.SetData("03 10 11 02 01 00 00", (byte)23);
	
			//reader bus command
			ISOErrorCode = 0;
			int errCode = iscReader.SendProtocol((byte)0xB1);
			if (errCode == 0x95)
			{
				//extract status byte
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
			}
			
			return errCode;
		}

		/// <summary>
		/// Reads status information of internal logging function from a tag
		/// </summary>
		/// <param name="LogFlags">Flags for logging function<br/>
		/// 0x01; Logging by time inverval<br/>
		/// 0x02: Logging by limit (for ascending values)<br/>
		/// 0x03: Logging by limit (for descending values)<br/></param>
		/// <param name="LogPointer">Pointer to log area</param>
		/// <param name="LogPeriode">Sampling time in seconds</param>
		/// <param name="LogLimitLo">Logging lower limit</param>
		/// <param name="LogLimitHi">Logging upper limit</param>
		/// <param name="Timerticks">Time since logging start in seconds </param>
		/// <returns>If no error occurred, the method returns 0. In case of an ISO transponder error, 
		/// FEISC_MFC_ERROR will be returned. In this situation you can test for each ISO error code.</returns>
		public int GetLogStatus(out byte LogFlags, out byte LogPointer, out uint LogPeriode,
			out uint LogLimitLo, out uint LogLimitHi, out uint Timerticks)
		{
			// The out values are zeroed first, so on any error the caller gets 0 rather than stale
			// data.
			LogFlags = 0x00;
			LogPointer = 0x00;
			LogPeriode = 0x00;
			LogLimitLo = 0x00;
			LogLimitHi = 0x00;
			Timerticks = 0x00;
		
			// For this command nothing is written to the 0x13 area. The log fields are only read
			// back from it after a successful reply.
			iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA2);

			//Clear parameter area
			iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
			if (nonAddressedMode)
			{
				//non adressed transmission
				iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
			}
			else
			{
				if (tabItem.isSelected)
				{
					//select transponder  mode
					iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
				}
				else
				{
					//adressed mode, UID transmission included
					iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
					//copy UID from table item
					iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
				}
			}

			//sent to transponder
			iscReader.SetData("03 10 11 02 01 00 00", (byte)23);
	
			//reader bus command
			ISOErrorCode = 0;
			int errCode = iscReader.SendProtocol((byte)0xB1);
			// Response fields are extracted only when the reply is 0. Timerticks follows at offset
			// 0x26, right after the period.
			if (errCode == 0)
			{
				//extract response data from frame
				iscReader.GetData("03 10 13 18 01 00 00", out LogFlags);
				iscReader.GetData("03 10 13 19 01 00 00", out LogPointer);
				iscReader.GetData("03 10 13 24 02 00 00", out LogPeriode);
				iscReader.GetData("03 10 13 20 02 00 00", out LogLimitLo);
				iscReader.GetData("03 10 13 22 02 00 00", out LogLimitHi);
				iscReader.GetData("03 10 13 26 02 00 00", out Timerticks);
			}
			else if (errCode == 0x95)
			{
				//extract status byte
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
			}
			
			return errCode;
		}

		/// <summary>
		/// Returns the selftest of the tag memory
		/// </summary>
		/// <returns>If no error occurred, the method returns 0. In case of an ISO transponder error, 
		/// FEISC_MFC_ERROR will be returned. In this situation you can test for each ISO error code.</returns>
		public int Bist()
		{
			// The self-test sends only addressing data. Its result comes through the return code
			// and ISOErrorCode alone.
			iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA3);
			
			//Clear parameter area
			iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
			if (nonAddressedMode)
			{
				//non adressed transmission
				iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
			}
			else
			{
				if (tabItem.isSelected)
				{
					//select transponder  mode
					iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
				}
				else
				{
					//adressed mode, UID transmission included
					iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
					//copy UID from table item
					iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
				}
			}

			//sent to transponder
			iscReader.SetData("03 10 11 02 01 00 00", (byte)23);

			//reader bus command
			ISOErrorCode = 0;
			int errCode = iscReader.SendProtocol((byte)0xB1);
			if (errCode == 0x95)
			{
				//extract status byte
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
			}
			
			return errCode;
		}

		/// <summary>
		/// Locks the content of a tag permanently and protects the tag memory from unauthorized access by setting the activation flag in the tag. 
		/// WARNING: Any lock operation cannot be undone!!!
		/// </summary>
		/// <param name="Password">Password cannot be checked and set to N/A</param>
		/// <returns>If no error occurred, the method returns 0. In case of an ISO transponder error, 
		/// FEISC_MFC_ERROR will be returned. In this situation you can test for each ISO error code.</returns>
		public int Lock(string Password)
		{
			// The command byte differs from Unlock's, and everything else in the frame is
			// identical. Do not swap the two commands, because the summary states that a lock
			// cannot be undone.
			iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA4);
			
			//Clear parameter area
			iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
			if (nonAddressedMode)
			{
				//non adressed transmission
				iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
			}
			else
			{
				if (tabItem.isSelected)
				{
					//select transponder  mode
					iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
				}
				else
				{
					//adressed mode, UID transmission included
					iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
					//copy UID from table item
					iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
				}
			}

			//copy password data in frame
			iscReader.SetData("03 10 13 12 06 00 00", Password);

			//sent to transponder
			iscReader.SetData("03 10 11 02 01 00 00", (byte)23);

			//reader bus command
			ISOErrorCode = 0;		
			int errCode = iscReader.SendProtocol((byte)0xB1);
			
			if (errCode == 0x95)
			{
				//extract status byte
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
			}
			
			return errCode;
		}

		/// <summary>
		/// Unlocks the locked content of a tag 
		/// WARNING: This function is not available for all transponders.!!!
		/// </summary>
		/// <param name="Password">Password cannot be checked and set to N/A</param>
		/// <returns>If no error occurred, the method returns 0. In case of an ISO transponder error, 
		/// FEISC_MFC_ERROR will be returned. In this situation you can test for each ISO error code.</returns>
		public int Unlock(string Password)
		{
			// The frame layout matches Lock, with the 6-byte password field at 0x12.
			iscReader.SetData("03 10 11 00 01 00 00", (byte)0xA5);
			
			//Clear parameter area
			iscReader.SetData("03 10 11 01 01 00 00", (byte)0x00);
			if (nonAddressedMode)
			{
				//non adressed transmission
				iscReader.SetData("03 10 11 01 01 00 03", (byte)0x00);
			}
			else
			{
				if (tabItem.isSelected)
				{
					//select transponder  mode
					iscReader.SetData("03 10 11 01 01 00 03", (byte)0x02);
				}
				else
				{
					//adressed mode, UID transmission included
					iscReader.SetData("03 10 11 01 01 00 03", (byte)0x01);
					//copy UID from table item
					iscReader.SetData("03 10 11 06 08 00 00", tabItem.uid);
				}
			}

			//copy password data in frame
			iscReader.SetData("03 10 13 12 06 00 00", Password);

			//sent to transponder
			iscReader.SetData("03 10 11 02 01 00 00", (byte)23);

			//reader bus command
			ISOErrorCode = 0;		
			int errCode = iscReader.SendProtocol((byte)0xB1);
			
			if (errCode == 0x95)
			{
				//extract status byte
				iscReader.GetData("03 10 11 26 01 00 00", out ISOErrorCode);
			}
			
			return errCode;
		}
	}
}

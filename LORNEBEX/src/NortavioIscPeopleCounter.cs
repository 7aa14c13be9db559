/*
 * Drives a people counter attached behind the reader. Each public method builds an inner protocol
 * for the counter's own bus address, then wraps that whole frame in an outer protocol with command
 * byte 0x9F for the reader's bus address. The outer data starts with three fixed bytes followed by
 * the inner frame. The outer frame is sent as a hex string through SendTransparent. The reply is
 * split twice: first the outer frame, then its data is copied into the inner protocol's receive
 * buffer and split again. If either frame fails to build, a NortavioException with code 0 is
 * thrown; otherwise results come back as return codes or, in GetCounterValues, as null.
 */
using LORNEBEX;



namespace LORNEBEX {


public  class NortavioIscPeopleCounter {
	
	/// <summary>
	/// The reader builds, sends and splits every frame. busAddress addresses the counter in the
	/// inner frame, and the constructor keeps it within 1..3.
	/// </summary>
	NortavioIscReader       reader;
	byte				busAddress;
	
	public NortavioIscPeopleCounter(NortavioIscReader reader, byte busAddress){
		
		// The null check runs before the range check, so a null reader reports -121 even when the
		// address is also bad.
		if (reader == null) throw new NortavioException("Null pointer in constructor\n", -121);
		// Addresses 0 and 4..255 are rejected with error code 0 before any field is set.
		if (busAddress < 1 || busAddress > 3)
			throw new NortavioException("Bus address is out of range (1..3)\n",0);
		
		this.reader = reader;
		this.busAddress = busAddress;
		

		
		
	}
	
	 
	/// <summary>
	/// Returns null when the response string is null or either split fails. Otherwise it returns
	/// four counters read from the first 16 bytes of the inner reply data.
	/// </summary>
	public long[] GetCounterValues(){
		
		string sendProt = null;
		string response = null;
		long[] returnData= null;
		FeIscProtocol protocol = new FeIscProtocol();
		
		protocol.busAddress = busAddress;
		// The inner command 'w' carries a single data byte, 0.
		protocol.cmdByte = (byte)'w';
		
		protocol.sendData = new byte[1];
		
		protocol.sendData[0] = 0;
		if (reader.BuildSendProtocol(protocol) == null)
		   throw new NortavioException("Error in building People Counter protocol\n", 0);
		
		
		FeIscProtocol superimposedProt = new FeIscProtocol();
		superimposedProt.busAddress = (byte)(reader.GetBusAddress() & 0xFF);
		superimposedProt.cmdByte = 0x9F;
		// The outer data holds three prefix bytes plus the complete inner frame, so its length is
		// the inner frame's length plus 3.
		superimposedProt.sendData = new byte[protocol.sendProtocol.Length+3];
		superimposedProt.sendData[0] = 0;
		superimposedProt.sendData[1] = 13;
		superimposedProt.sendData[2] = 2;
		// The built inner sendProtocol, not just sendData, is copied in, so the inner frame must
		// be built before this loop.
		for (int i= 0; i< protocol.sendProtocol.Length; i++ ){
			superimposedProt.sendData[3+i] = protocol.sendProtocol[i];
		}
		if (reader.BuildSendProtocol(superimposedProt) == null)
     	   throw new NortavioException("Error in building People Counter protocol\n", 0);
		sendProt = FeHexConvert.ByteArrayToHexString(superimposedProt.sendProtocol );
		
		// The call's return value is not used; only a null response ends the method early.
		reader.SendTransparent(sendProt, false , out response);
		if (response == null)
		   return null;
		
		superimposedProt.recProtocol= FeHexConvert.HexStringToByteArray(response);
		if (reader.SplitRecProtocol(superimposedProt) == NORTAVIO_ERRORCODE.NORTAVIO_OK){
			// The outer frame's data is the inner reply frame, so it is copied into
			// protocol.recProtocol for the second split.
			protocol.recProtocol = new byte[superimposedProt.recData.Length];
			for(int i= 0; i < superimposedProt.recData.Length; i++)
				protocol.recProtocol[i] = superimposedProt.recData[i];
			if (reader.SplitRecProtocol(protocol) == NORTAVIO_ERRORCODE.NORTAVIO_OK) {
				returnData = new long[4];
				// Each counter is four big-endian bytes. The top byte is cast to long before the
				// 24-bit shift so that values of 0x80000000 and above stay positive. For example,
				// bytes 00 00 01 02 give 258.
				returnData[0] = (protocol.recData[3] & 0xFF) + ((protocol.recData[2] & 0xFF)<<8) + ((protocol.recData[1] & 0xFF)<<16)  + ((long)(protocol.recData[0] & 0xFF)<<24);
				returnData[1] =( protocol.recData[7] & 0xFF) + ((protocol.recData[6] & 0xFF)<<8) + ((protocol.recData[5] & 0xFF)<<16)  + ((long)(protocol.recData[4] & 0xFF)<<24);	
				returnData[2] =( protocol.recData[11] & 0xFF) + ((protocol.recData[10] & 0xFF)<<8) + ((protocol.recData[9] & 0xFF)<<16)  + ((long)(protocol.recData[8] & 0xFF)<<24);	
				returnData[3] =( protocol.recData[15] & 0xFF) + ((protocol.recData[14] & 0xFF)<<8) + ((protocol.recData[13] & 0xFF)<<16)  + ((long)(protocol.recData[12] & 0xFF)<<24);

			}	
		}
		
		return returnData;
	}

	/// <summary>
	/// Returns the outer split result, or the inner split result when the outer one succeeded. Each
	/// counter is sent as its low 32 bits in big-endian order; any higher bits are dropped.
	/// </summary>
	public int SetCounterValues(long radar1Counter1, long radar1Counter2, long radar2Counter1, long radar2Counter2){
		
		string sendProt = null;
		string response = null;
			
		FeIscProtocol protocol = new FeIscProtocol();
		protocol.busAddress = busAddress;
		protocol.cmdByte = (byte)'x';
		
		protocol.sendData = new byte[17];
		protocol.sendData[0] = 0;
		// A value of 258 is written as 00 00 01 02 in sendData[1..4], after the leading 0 byte.
		protocol.sendData[1] = (byte) (radar1Counter1>>24);
		protocol.sendData[2] = (byte) (radar1Counter1>>16);
		protocol.sendData[3] = (byte) (radar1Counter1>>8);
		protocol.sendData[4] = (byte) (radar1Counter1);
		
		protocol.sendData[5] = (byte) (radar1Counter2>>24);
		protocol.sendData[6] = (byte) (radar1Counter2>>16);
		protocol.sendData[7] = (byte) (radar1Counter2>>8);
		protocol.sendData[8] = (byte)(radar1Counter2);
		
		protocol.sendData[9] = (byte)(radar2Counter1>>24);
		protocol.sendData[10] = (byte)(radar2Counter1>>16);
		protocol.sendData[11] = (byte)(radar2Counter1>>8);
		protocol.sendData[12] = (byte)(radar2Counter1);
		
		protocol.sendData[13] = (byte)(radar2Counter2>>24);
		protocol.sendData[14] = (byte)(radar2Counter2>>16);
		protocol.sendData[15] = (byte)(radar2Counter2>>8);
		protocol.sendData[16] = (byte)(radar2Counter2);
		
		if (reader.BuildSendProtocol(protocol) == null)
		   throw new NortavioException("Error in building People Counter protocol\n", 0);
		
		FeIscProtocol superimposedProt = new FeIscProtocol();
		superimposedProt.busAddress = (byte)(reader.GetBusAddress() & 0xFF);
		superimposedProt.cmdByte = 0x9F;
		superimposedProt.sendData = new byte[protocol.sendProtocol.Length+3];
		superimposedProt.sendData[0] = 0;
		superimposedProt.sendData[1] = 13;
		superimposedProt.sendData[2] = 2;
		for (int i= 0; i< protocol.sendProtocol.Length; i++ ){
			superimposedProt.sendData[3+i] = protocol.sendProtocol[i];
		}
		if (reader.BuildSendProtocol(superimposedProt) == null)
     	   throw new NortavioException("Error in building People Counter protocol\n", 0);
		sendProt = FeHexConvert.ByteArrayToHexString(superimposedProt.sendProtocol );
		
		reader.SendTransparent(sendProt, false , out response);
			
		superimposedProt.recProtocol= FeHexConvert.HexStringToByteArray(response);
		int retVal = reader.SplitRecProtocol(superimposedProt);
		if (retVal == NORTAVIO_ERRORCODE.NORTAVIO_OK){
			protocol.recProtocol = new byte[superimposedProt.recData.Length];
			for(int i= 0; i < superimposedProt.recData.Length; i++)
				protocol.recProtocol[i] = superimposedProt.recData[i];
			// Once the outer frame splits cleanly, the inner split decides the returned code.
			retVal = reader.SplitRecProtocol(protocol);
		}
		return retVal;
		
	}

	/// <summary>
	/// A hold time counts only when it is between 1 and 65535; any other value leaves that output
	/// out without an error. If no output qualifies, -106 is returned before anything is built or
	/// sent.
	/// </summary>
	public int SetOutputsOn(int holdTime1, int holdTime2, int holdTime3){
		string sendProt = null;
		string response = null;
		byte numOuts = 0;
		int dataCounter = 0;
		
		
			
		if (holdTime1 > 0 && holdTime1 < 65536){	
			numOuts++;
		}
		if (holdTime2 > 0 && holdTime2 < 65536){	
			numOuts++;
		}
		if (holdTime3 > 0 && holdTime3 < 65536){	
			numOuts++;
		}
		if (numOuts == 0) return -106;
		
		FeIscProtocol protocol = new FeIscProtocol();
		protocol.busAddress = busAddress;
		protocol.cmdByte = (byte)'r';
		
		// The buffer holds two header bytes plus four bytes per counted output. Each later block
		// repeats the same range test, so exactly this many bytes are written.
		protocol.sendData = new byte[numOuts*4+2];
		
		// Header: 0x01, then the number of output blocks that follow.
		protocol.sendData[dataCounter++] = 0x01;
		protocol.sendData[dataCounter++] = (byte)(numOuts & 0xFF);
		
		// Each block is the output number, 0x01, and the hold time in big-endian order. For
		// example, holdTime1 = 300 alone gives the data 01 01 01 01 01 2C.
		if (holdTime1 > 0 && holdTime1 < 65536){
			protocol.sendData[dataCounter++] = 0x01;
			protocol.sendData[dataCounter++] = 0x01;
			protocol.sendData[dataCounter++] = (byte)(holdTime1>>8);
			protocol.sendData[dataCounter++] = (byte)(holdTime1);
		}
		if (holdTime2 > 0 && holdTime2 < 65536){
			protocol.sendData[dataCounter++] = 0x02;
			protocol.sendData[dataCounter++] = 0x01;
			protocol.sendData[dataCounter++] = (byte)(holdTime2>>8);
			protocol.sendData[dataCounter++] = (byte)(holdTime2);
		}
		if (holdTime3 > 0 && holdTime3 < 65536){
			protocol.sendData[dataCounter++] = 0x03;
			protocol.sendData[dataCounter++] = 0x01;
			protocol.sendData[dataCounter++] = (byte)(holdTime3>>8);
			protocol.sendData[dataCounter++] = (byte)(holdTime3);
		}
		if (reader.BuildSendProtocol(protocol) == null)
		   throw new NortavioException("Error in building People Counter protocol\n", 0);
		
		FeIscProtocol superimposedProt = new FeIscProtocol();
		superimposedProt.busAddress = (byte)(reader.GetBusAddress() & 0xFF);
		superimposedProt.cmdByte = 0x9F;
		superimposedProt.sendData = new byte[protocol.sendProtocol.Length+3];
		superimposedProt.sendData[0] = 0;
		superimposedProt.sendData[1] = 13;
		superimposedProt.sendData[2] = 2;
		for (int i= 0; i< protocol.sendProtocol.Length; i++ ){
			superimposedProt.sendData[3+i] = protocol.sendProtocol[i];
		}
		if (reader.BuildSendProtocol(superimposedProt) == null)
     	   throw new NortavioException("Error in building People Counter protocol\n", 0);
		sendProt = FeHexConvert.ByteArrayToHexString(superimposedProt.sendProtocol );
		
		reader.SendTransparent(sendProt, false , out response);
			
		superimposedProt.recProtocol= FeHexConvert.HexStringToByteArray(response);
		int retVal = reader.SplitRecProtocol(superimposedProt);
		if (retVal == NORTAVIO_ERRORCODE.NORTAVIO_OK){
			protocol.recProtocol = new byte[superimposedProt.recData.Length];
			for(int i= 0; i < superimposedProt.recData.Length; i++)
				protocol.recProtocol[i] = superimposedProt.recData[i];
			retVal = reader.SplitRecProtocol(protocol);
		}
		return retVal;

	}
	
	/// <summary>
	/// Only frequencies 1, 2, 4 and 8 are accepted, mapping to codes 3, 2, 1 and 0 placed in bits
	/// 2..3. The frequency of an output whose hold time is out of range is never checked. A bad
	/// frequency on an active output returns -106 at once.
	/// </summary>
	public int SetOutputsFlashing(int frequencyOut1, int holdTime1, int frequencyOut2, int holdTime2, int frequencyOut3, int holdTime3){
		string sendProt = null;
		string response = null;
		byte numOuts = 0;
		byte freqCode1 = 0;
		byte freqCode2 = 0;
		byte freqCode3 = 0;
		int  dataCounter = 0;
		
		
		
		if (holdTime1 > 0 && holdTime1 < 65536){	
			switch (frequencyOut1){
				// For example, a frequency of 1 gives 0x03 << 2 = 0x0C.
				case 1: freqCode1 = (0x03 << 2); break;
			    case 2: freqCode1 = (0x02 << 2); break;
  			    case 4: freqCode1 = (0x01 << 2); break;
  			    case 8: freqCode1 = (0x00 << 2); break;
  			    default: return -106;
			}
			numOuts++;
		}
		if (holdTime2 > 0 && holdTime2 < 65536){
			switch (frequencyOut2){
				case 1: freqCode2 = (0x03 << 2); break;
			    case 2: freqCode2 = (0x02 << 2); break;
  			    case 4: freqCode2 = (0x01 << 2); break;
  			    case 8: freqCode2 = (0x00 << 2); break;
  			    default: return -106;
			}
			numOuts++;
		}
		if (holdTime3 > 0 && holdTime3 < 65536){	
			switch (frequencyOut3){
				case 1: freqCode3 = (0x03 << 2); break;
			    case 2: freqCode3 = (0x02 << 2); break;
  			    case 4: freqCode3 = (0x01 << 2); break;
  			    case 8: freqCode3 = (0x00 << 2); break;
  			    default: return -106;
			}
			numOuts++;
		}
		// Reached only when all three hold times are outside 1..65535.
		if (numOuts == 0) return -106;
		
		FeIscProtocol protocol = new FeIscProtocol();
		protocol.busAddress = busAddress;
		protocol.cmdByte = (byte)'r';
		
		protocol.sendData = new byte[numOuts*4+2];
		
		
		protocol.sendData[dataCounter++] = 0x01;
		protocol.sendData[dataCounter++] = (byte)(numOuts & 0xFF);;
		
		if (holdTime1 > 0 && holdTime1 < 65536){
			protocol.sendData[dataCounter++] = 0x01;
			// dataCounter is not advanced here, so the next line ORs the frequency code into this
			// same byte. For example, a frequency of 2 gives 0x03 | 0x08 = 0x0B, and a frequency
			// of 8 leaves 0x03.
			protocol.sendData[dataCounter] = (byte)(0x03 & 0xFF);
			protocol.sendData[dataCounter++] |= freqCode1;
			// The hold time follows in big-endian order, as in SetOutputsOn; 300 becomes 01 2C.
			protocol.sendData[dataCounter++] = (byte)(holdTime1>>8);
			protocol.sendData[dataCounter++] = (byte)(holdTime1);
		}
		if (holdTime2 > 0 && holdTime2 < 65536){
			protocol.sendData[dataCounter++] = 0x02;
			protocol.sendData[dataCounter] = (byte)(0x03 & 0xFF);
			protocol.sendData[dataCounter++] |= freqCode2;
			protocol.sendData[dataCounter++] = (byte)(holdTime2>>8);
			protocol.sendData[dataCounter++] = (byte)(holdTime2);
		}
		if (holdTime3 > 0 && holdTime3 < 65536){
			protocol.sendData[dataCounter++] = 0x03;
			protocol.sendData[dataCounter] = (byte)(0x03 & 0xFF);
			protocol.sendData[dataCounter++] |= freqCode3;
			protocol.sendData[dataCounter++] = (byte)(holdTime3>>8);
			protocol.sendData[dataCounter++] = (byte)(holdTime3);
		}
		// The inner command and header are the same as in SetOutputsOn; only the second byte of
		// each block differs.
		if (reader.BuildSendProtocol(protocol) == null)
		   throw new NortavioException("Error in building People Counter protocol\n", 0);
		
		FeIscProtocol superimposedProt = new FeIscProtocol();
		superimposedProt.busAddress = (byte)(reader.GetBusAddress() & 0xFF);
		superimposedProt.cmdByte = 0x9F;
		superimposedProt.sendData = new byte[protocol.sendProtocol.Length+3];
		superimposedProt.sendData[0] = 0;
		superimposedProt.sendData[1] = 13;
		superimposedProt.sendData[2] = 2;
		for (int i= 0; i< protocol.sendProtocol.Length; i++ ){
			superimposedProt.sendData[3+i] = protocol.sendProtocol[i];
		}
		if (reader.BuildSendProtocol(superimposedProt) == null)
     	   throw new NortavioException("Error in building People Counter protocol\n", 0);
		sendProt = FeHexConvert.ByteArrayToHexString(superimposedProt.sendProtocol );
		
		reader.SendTransparent(sendProt, false , out response);
			
		superimposedProt.recProtocol= FeHexConvert.HexStringToByteArray(response);
		int retVal = reader.SplitRecProtocol(superimposedProt);
		if (retVal == NORTAVIO_ERRORCODE.NORTAVIO_OK){
			protocol.recProtocol = new byte[superimposedProt.recData.Length];
			for(int i= 0; i < superimposedProt.recData.Length; i++)
				protocol.recProtocol[i] = superimposedProt.recData[i];
			retVal = reader.SplitRecProtocol(protocol);
		}
		return retVal;
	}
	
	/// <summary>
	/// Each true flag adds one four-byte block for that output. If all flags are false, -106 is
	/// returned before anything is built or sent.
	/// </summary>
	public int SetOutputsOff(bool off1, bool off2, bool off3){
		string sendProt = null;
		string response = null;
		byte numOuts = 0;
		int  dataCounter = 0;
			
		if (off1){	
			numOuts++;
		}
		if (off2){	
			numOuts++;
		}
		if (off3){	
			numOuts++;
		}
		if (numOuts == 0) return -106;
		
		FeIscProtocol protocol = new FeIscProtocol();
		protocol.busAddress = busAddress;
		protocol.cmdByte = (byte)'r';
		
		protocol.sendData = new byte[numOuts*4+2];
		
		protocol.sendData[dataCounter++] = 0x01;
		protocol.sendData[dataCounter++] = (byte)(numOuts & 0xFF);;
		
		if (off1){
			// Each block is the output number, then the fixed bytes 0x02, 0x00, 0x01. Clearing
			// outputs 1 and 3 gives the data 01 02 01 02 00 01 03 02 00 01.
			protocol.sendData[dataCounter++] = 0x01;
			protocol.sendData[dataCounter++] = 0x02;
			protocol.sendData[dataCounter++] = 0x00;
			protocol.sendData[dataCounter++] = 0x01;
		}
		if (off2){
			protocol.sendData[dataCounter++] = 0x02;
			protocol.sendData[dataCounter++] = 0x02;
			protocol.sendData[dataCounter++] = 0x00;
			protocol.sendData[dataCounter++] = 0x01;
		}
		if (off3){
			protocol.sendData[dataCounter++] = 0x03;
			protocol.sendData[dataCounter++] = 0x02;
			protocol.sendData[dataCounter++] = 0x00;
			protocol.sendData[dataCounter++] = 0x01;
		}
		if (reader.BuildSendProtocol(protocol) == null)
		   throw new NortavioException("Error in building People Counter protocol\n", 0);
		
		FeIscProtocol superimposedProt = new FeIscProtocol();
		superimposedProt.busAddress = (byte)(reader.GetBusAddress() & 0xFF);
		superimposedProt.cmdByte = 0x9F;
		superimposedProt.sendData = new byte[protocol.sendProtocol.Length+3];
		superimposedProt.sendData[0] = 0;
		superimposedProt.sendData[1] = 13;
		superimposedProt.sendData[2] = 2;
		for (int i= 0; i< protocol.sendProtocol.Length; i++ ){
			superimposedProt.sendData[3+i] = protocol.sendProtocol[i];
		}
		if (reader.BuildSendProtocol(superimposedProt) == null)
     	   throw new NortavioException("Error in building People Counter protocol\n", 0);
		sendProt = FeHexConvert.ByteArrayToHexString(superimposedProt.sendProtocol );
		
		// The response is split in the same two stages as in the other methods, and the last
		// split's code is returned.
		reader.SendTransparent(sendProt, false , out response);
			
		superimposedProt.recProtocol= FeHexConvert.HexStringToByteArray(response);
		int retVal = reader.SplitRecProtocol(superimposedProt);
		if (retVal == NORTAVIO_ERRORCODE.NORTAVIO_OK){
			protocol.recProtocol = new byte[superimposedProt.recData.Length];
			for(int i= 0; i < superimposedProt.recData.Length; i++)
				protocol.recProtocol[i] = superimposedProt.recData[i];
			retVal = reader.SplitRecProtocol(protocol);
		}
		return retVal;
	}
}
}

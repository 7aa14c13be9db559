using System;

namespace LORNEBEX
{
    /// <summary>
    /// Holds the signal data of one antenna for a tag
    /// </summary>
    public class NortavioIscRssiItem : Object
    {
	    /// <summary>
	    /// Antenna number of main reader
	    /// </summary>
	    public byte antennaNumber;
                
	    /// <summary>
	    /// Status of the antenna
	    /// </summary>
	    public byte antennaStatus;
	    /// <summary>
	    /// Raw signal strength byte for this antenna, stored without conversion.
	    /// </summary>
	    public byte RSSI;

        /// <summary>
        /// Phase of the used antenna of current tag
        /// </summary>
        public ushort phaseAngle;

        public NortavioIscRssiItem(byte antNr, byte antStatus, byte rssi, ushort phAngle)
        { antennaNumber = antNr; antennaStatus = antStatus; RSSI = rssi; phaseAngle = phAngle; }
    }
}

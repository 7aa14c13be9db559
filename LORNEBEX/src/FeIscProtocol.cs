namespace LORNEBEX
{
    /// <summary>
    /// One protocol frame for NortavioIscReader.BuildSendProtocol and SplitRecProtocol.
    /// protocolFrame 1 is the standard frame, 2 the advanced frame.
    /// </summary>
    public class FeIscProtocol
    {
        /// <summary>Frame type: 1 standard (one length byte), 2 advanced (0x02 and two length bytes).</summary>
        public int protocolFrame = Nortavio.PRT_FRAME_STANDARD;
        /// <summary>Bus address of the reader; set from the received frame by SplitRecProtocol.</summary>
        public byte busAddress;
        /// <summary>Command byte; set from the received frame by SplitRecProtocol.</summary>
        public byte cmdByte;
        /// <summary>Data bytes to send after the command byte, or null.</summary>
        public byte[] sendData;
        /// <summary>Complete send frame built by BuildSendProtocol.</summary>
        public byte[] sendProtocol;
        /// <summary>Complete received frame to be split by SplitRecProtocol.</summary>
        public byte[] recProtocol;
        /// <summary>Data bytes after the status byte of the received frame, or null.</summary>
        public byte[] recData;
    }
}

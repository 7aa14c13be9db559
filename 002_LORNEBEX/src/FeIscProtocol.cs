namespace LORNEBEX
{
    /// <summary>
    /// One protocol frame for NortavioIscReader.BuildSendProtocol and SplitRecProtocol.
    /// protocolFrame 1 is the standard frame, 2 the advanced frame.
    /// </summary>
    public class FeIscProtocol
    {
        public int protocolFrame = Nortavio.PRT_FRAME_STANDARD;
        public byte busAddress;
        public byte cmdByte;
        public byte[] sendData;
        public byte[] sendProtocol;
        public byte[] recProtocol;
        public byte[] recData;
    }
}

namespace LORNEBEX
{
    /// <summary>
    /// Reader time and date of a BRM table entry.
    /// </summary>
    public class FeIscReaderTime
    {
        public byte Century;
        public byte Year;
        public byte Month;
        public byte Day;
        public byte Timezone;
        public byte Hour;
        public byte Minute;
        public int MilliSecond;
    }
}

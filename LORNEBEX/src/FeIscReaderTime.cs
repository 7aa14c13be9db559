namespace LORNEBEX
{
    /// <summary>
    /// Reader time and date of a BRM table entry.
    /// </summary>
    public class FeIscReaderTime
    {
        /// <summary>Century of the date entry.</summary>
        public byte Century;
        /// <summary>Year of the date entry, within the century.</summary>
        public byte Year;
        /// <summary>Month of the date entry.</summary>
        public byte Month;
        /// <summary>Day of the date entry.</summary>
        public byte Day;
        /// <summary>Time zone byte of the date entry.</summary>
        public byte Timezone;
        /// <summary>Hour of the timer entry.</summary>
        public byte Hour;
        /// <summary>Minute of the timer entry.</summary>
        public byte Minute;
        /// <summary>Milliseconds within the minute (seconds times 1000 plus milliseconds).</summary>
        public int MilliSecond;
    }
}

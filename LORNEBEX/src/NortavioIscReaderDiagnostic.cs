/*
 * Collects a reader's diagnostic values in public fields, with one flag per diagnostic mode
 * recording whether that mode's data has been read. Init clears every flag and value so the object
 * can be filled again, while the text report stored by AddReport survives it. GetReport returns
 * the last text stored.
 */
namespace LORNEBEX
{
    /// <summary>
    /// Holds the diagnostic data of a reader
    /// </summary>
    public class NortavioIscReaderDiagnostic
    {
        /// <summary>
        /// Holds only the last string given to AddReport; each call replaces it rather than
        /// appending.
        /// </summary>
        private string m_sReport = "";

        public string sFirmwareStatus = "";

        public byte FlagsA;

        public byte FlagsB;

        public byte MuxStatusCh1;
        public byte MuxStatusCh2;

        public byte MuxStatusCh3;

        public byte MuxStatusCh4;

        public byte MuxStatusCh5;

        public byte MuxStatusCh6;

        public byte MuxStatusCh7;

        public byte MuxStatusCh8;

        public byte intErrorA;

        public byte intErrorB;

        public byte MuxStatus_Out1;

        public byte MuxPhaseError_LT50R_Out1;

        public byte MuxPhaseError_GT50R_Out1;

        public byte MuxStatus_Out2;

        public byte MuxPhaseError_LT50R_Out2;

        public byte MuxPhaseError_GT50R_Out2;

        public byte MuxStatus_Out3;

        public byte MuxPhaseError_LT50R_Out3;

        public byte MuxPhaseError_GT50R_Out3;

        public byte MuxStatus_Out4;

        public byte MuxPhaseError_LT50R_Out4;

        public byte MuxPhaseError_GT50R_Out4;

		public uint BatteryVoltage;

        public byte ConfigParaChangeStatus;
        /// <summary>
        /// Each bIsMode flag records whether the data of that mode has been read, and Init sets all
        /// seven back to false.
        /// </summary>
        public bool bIsMode0x01Read;
        public bool bIsMode0x03Read;
        public bool bIsMode0x04Read;
        public bool bIsMode0x05Read;
        public bool bIsMode0x10Read;
        public bool bIsMode0x20Read;
        public bool bIsMode0x21Read;
     
        public NortavioIscReaderDiagnostic()
        {
        }

        public string GetReport()
        {
            return m_sReport;
        }

        internal void AddReport(string sReport)
        {
            m_sReport = sReport;
        }

        /// <summary>
        /// Resets the mode flags, every byte field, BatteryVoltage and sFirmwareStatus. m_sReport
        /// is not touched, so a report from an earlier read is still returned by GetReport.
        /// </summary>
        internal void Init()
        {
            bIsMode0x01Read	= false;
            bIsMode0x03Read	= false;
            bIsMode0x04Read	= false;
            bIsMode0x05Read	= false;
            bIsMode0x10Read	= false;
            bIsMode0x20Read	= false;
            bIsMode0x21Read	= false;

            FlagsA = 0;
            FlagsB = 0;
            MuxStatusCh1 = 0;
            MuxStatusCh2 = 0; 
            MuxStatusCh3 = 0; 
            MuxStatusCh4 = 0;
            MuxStatusCh5 = 0;
            MuxStatusCh6 = 0;
            MuxStatusCh7 = 0;
            MuxStatusCh8 = 0;
            intErrorA = 0;
            intErrorB = 0;
            MuxStatus_Out1 = 0;
            MuxPhaseError_LT50R_Out1 = 0;
            MuxPhaseError_GT50R_Out1 = 0;
            MuxStatus_Out2 = 0;
            MuxPhaseError_LT50R_Out2 = 0;
            MuxPhaseError_GT50R_Out2 = 0;
            MuxStatus_Out3 = 0;
            MuxPhaseError_LT50R_Out3 = 0;
            MuxPhaseError_GT50R_Out3 = 0;
            MuxStatus_Out4 = 0;
            MuxPhaseError_LT50R_Out4 = 0;
            MuxPhaseError_GT50R_Out4 = 0;
            BatteryVoltage = 0;
            sFirmwareStatus = "";
            ConfigParaChangeStatus = 0;
        }
    }
}

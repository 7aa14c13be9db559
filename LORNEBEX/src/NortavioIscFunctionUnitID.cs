using System;
using LORNEBEX;

namespace LORNEBEX
{
    /// <summary>
    /// Provides the interface commands for ISC read/write devices.
    /// </summary>
    public struct NortavioIscFunctionUnitID
    {
        //---------------------------------

        /// <summary>TMP - Memory Access</summary>
        public const String NORTAVIO_ISC_FU_TMP_MUX_ADR = " 03 10 00 00 01 00 00 ";

        /// <summary>TMP - Data</summary>
        public const String NORTAVIO_ISC_FU_TMP_DAT_ADR = " 03 10 00 01 01 00 00 ";

        /// <summary>TMP - Flags</summary>
        public const String NORTAVIO_ISC_FU_TMP_FLAGS = " 03 10 00 02 01 00 00 ";

        /// <summary>TMP - SoftwareVersion</summary>
        public const String NORTAVIO_ISC_FU_TMP_SOFTVER = " 03 10 01 00 07 00 00 ";

        /// <summary>TMP - SoftwareVersion - Revision</summary>
        public const String NORTAVIO_ISC_FU_TMP_SOFTVER_SW_REV = " 03 10 01 00 02 00 00 ";

        /// <summary>TMP - SoftwareVersion - Revision - Main</summary>
        public const String NORTAVIO_ISC_FU_TMP_SOFTVER_SW_REV_MAIN = " 03 10 01 00 01 00 00 ";

        /// <summary>TMP - SoftwareVersion - Revision - Sub</summary>
        public const String NORTAVIO_ISC_FU_TMP_SOFTVER_SW_REV_SUB = " 03 10 01 01 01 00 00 ";

        /// <summary>TMP - SoftwareVersion - Type</summary>
        public const String NORTAVIO_ISC_FU_TMP_SOFTVER_SW_TYPE = " 03 10 01 02 01 00 00 ";

        /// <summary>TMP - SoftwareVersion - HardwareRevision</summary>
        public const String NORTAVIO_ISC_FU_TMP_SOFTVER_HW_REV = " 03 10 01 03 01 00 00 ";

        /// <summary>TMP - SoftwareVersion - DIP</summary>
        public const String NORTAVIO_ISC_FU_TMP_SOFTVER_DIP = " 03 10 01 04 01 00 00 ";

        /// <summary>TMP - SoftwareVersion - Reserved1</summary>
        public const String NORTAVIO_ISC_FU_TMP_SOFTVER_RES1 = " 03 10 01 05 01 00 00 ";

        /// <summary>TMP - SoftwareVersion - Reserved2</summary>
        public const String NORTAVIO_ISC_FU_TMP_SOFTVER_RES2 = " 03 10 01 06 01 00 00 ";

        /// <summary>TMP - MUX Output Channel 1</summary>
        public const String NORTAVIO_ISC_FU_TMP_MUX_OUT_CH1 = " 03 10 02 00 01 00 00 ";

        /// <summary>TMP - MUX Output Channel 2</summary>
        public const String NORTAVIO_ISC_FU_TMP_MUX_OUT_CH2 = " 03 10 02 01 01 00 00 ";


        /// <summary>TMP - Antenna Values</summary>
        public const String NORTAVIO_ISC_FU_TMP_DAT_ANT_VAL = " 03 10 03 00 06 00 00 ";

        /// <summary>TMP - Antenna Values - Current Channel 1</summary>
        public const String NORTAVIO_ISC_FU_TMP_DAT_ANT_VAL_C1 = " 03 10 03 00 01 00 00 ";

        /// <summary>TMP - Antenna Values - Current Channel 2</summary>
        public const String NORTAVIO_ISC_FU_TMP_DAT_ANT_VAL_C2 = " 03 10 03 01 01 00 00 ";

        /// <summary>TMP - Antenna Values - R</summary>
        public const String NORTAVIO_ISC_FU_TMP_DAT_ANT_VAL_R = " 03 10 03 02 02 00 00 ";

        /// <summary>TMP - Antenna Values - Phi</summary>
        public const String NORTAVIO_ISC_FU_TMP_DAT_ANT_VAL_PHI = " 03 10 03 04 01 00 00 ";

        /// <summary>TMP - Antenna Values - Status</summary>
        public const String NORTAVIO_ISC_FU_TMP_DAT_ANT_VAL_STATUS = " 03 10 03 05 01 00 00 ";


        /// <summary>TMP - Data Output</summary>
        public const String NORTAVIO_ISC_FU_TMP_DAT_OUT = " 03 10 04 00 01 00 00 ";

        /// <summary>TMP - Data New Address</summary>
        public const String NORTAVIO_ISC_FU_TMP_DAT_NEW_ADR = " 03 10 04 01 01 00 00 ";

        /// <summary>TMP - Data Mode</summary>
        public const String NORTAVIO_ISC_FU_TMP_DAT_MODE = " 03 10 04 02 01 00 00 ";


        /// <summary>TMP - UniMUX Power</summary>
        public const String NORTAVIO_ISC_FU_TMP_UMUX_POWER = " 03 10 05 00 05 00 00 ";

        /// <summary>TMP - UniMUX Power - Forward</summary>
        public const String NORTAVIO_ISC_FU_TMP_UMUX_POWER_FWD = " 03 10 05 00 02 00 00 ";

        /// <summary>TMP - UniMUX Power - Reverse</summary>
        public const String NORTAVIO_ISC_FU_TMP_UMUX_POWER_REV = " 03 10 05 02 02 00 00 ";

        /// <summary>TMP - UniMUX Error Flags</summary>
        public const String NORTAVIO_ISC_FU_TMP_UMUX_ERROR_FLAGS = " 03 10 05 04 01 00 00 ";

        /// <summary>TMP - UniMUX Reserved</summary>
        public const String NORTAVIO_ISC_FU_TMP_UMUX_RESERVED = " 03 10 05 05 01 00 00 ";

        /// <summary>TMP - UniMUX Last State</summary>
        public const String NORTAVIO_ISC_FU_TMP_UMUX_LAST_STATE = " 03 10 06 00 01 00 00 ";
    }
}

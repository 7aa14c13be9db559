/*
 * Maps the request and response fields of reader commands to descriptor strings, nested by command
 * code, then Req or Rsp, then structs that split one byte into bit fields. Going by the comments
 * here, each string's third value is the block, the fourth the byte offset, the fifth the length
 * in bytes, the sixth the first bit and the seventh the bit count, with a bit count of 00 marking
 * a whole field. Offsets are written in decimal: the _0x72 records step from 06 to 10. Each
 * bit-field entry repeats the block, offset and length of the byte it divides, so moving a field
 * means moving its bit entries with it. Paired commands such as _0x85 and _0x86 or _0x87 and _0x88
 * use identical descriptors, so a set and a read name the same bytes.
 */
namespace NORTAVIO.Core.ReaderCommand
{
    using Utility;

    // _0x22_ReadAutoModeTable
    public struct _0x22
    {
        /// <summary>
        /// The request lists only the data-set count, at offset 00 of block 18, which is the same
        /// block the response fields below use.
        /// </summary>
        public struct Req
        {
            /// <summary>
            /// Two-byte field, so the next field in this block would begin at offset 02.
            /// </summary>
            public const string DATA_SETS = "03 10 18 00 02 00 00";
        }

        /// <summary>
        /// Response fields in block 18 start after the request's two-byte count: TR_DATA1 at 02,
        /// TR_DATA2 at 03 and a second two-byte DATA_SETS at 05, so offset 04 has no entry.
        /// </summary>
        public struct Rsp
        {
            /// <summary>
            /// Whole-byte entry (bit count 00) for the byte whose bits TrData1 names; it covers the
            /// same byte as every TrData1 flag.
            /// </summary>
            public const string TR_DATA1 = "03 10 18 02 01 00 00";
            /// <summary>
            /// Whole-byte entry for the byte that TrData2 divides into flags.
            /// </summary>
            public const string TR_DATA2 = "03 10 18 03 01 00 00";
            /// <summary>
            /// This response count is at offset 05 and the request's DATA_SETS is at 00 of the same
            /// block, so the two are separate fields and not one shared value.
            /// </summary>
            public const string DATA_SETS = "03 10 18 05 02 00 00";

            /// <summary>
            /// Single-bit flags inside the one byte at offset 02. Their bit positions must not
            /// overlap.
            /// </summary>
            public struct TrData1
            {
                /// <summary>
                /// IDD is bit 0, DATA bit 1 and EAS bit 2; bit 3 has no entry before ANT at bit 4.
                /// </summary>
                public const string IDD       = "03 10 18 02 01 00 01";
                public const string DATA      = "03 10 18 02 01 01 01";
                public const string EAS       = "03 10 18 02 01 02 01";
                /// <summary>
                /// ANT, TIMER, DATE and EXT fill bits 4 to 7, so every bit of byte 02 except bit 3
                /// is named.
                /// </summary>
                public const string ANT       = "03 10 18 02 01 04 01";
                public const string TIMER     = "03 10 18 02 01 05 01";
                public const string DATE      = "03 10 18 02 01 06 01";
                /// <summary>
                /// EXT is the top bit, bit 7, of byte 02.
                /// </summary>
                public const string EXT       = "03 10 18 02 01 07 01";
            }

            /// <summary>
            /// Flags in the byte at offset 03. Bits 1 and 3 are not assigned here.
            /// </summary>
            public struct TrData2
            {
                /// <summary>
                /// INPUT is bit 0 and AFI is bit 2 of byte 03.
                /// </summary>
                public const string INPUT     = "03 10 18 03 01 00 01";
                public const string AFI       = "03 10 18 03 01 02 01";
                /// <summary>
                /// RSSI and DIRECTION take bits 4 and 5, which leaves bits 6 and 7 of this byte
                /// without entries as well.
                /// </summary>
                public const string RSSI      = "03 10 18 03 01 04 01";
                public const string DIRECTION = "03 10 18 03 01 05 01";
            }
        }
    }

    // _0x31_ReadScanedTransponders
    public struct _0x31
    { 
        /// <summary>
        /// The three table fields are in block 03 from offset 04 on; offsets 00 to 03 of that block
        /// have no entry for this command.
        /// </summary>
        public struct Rsp
        {
            /// <summary>
            /// SIZE, START and LEN are two bytes each at offsets 04, 06 and 08, so they sit back to
            /// back.
            /// </summary>
            public const string TAB_SIZE  = "03 10 03 04 02 00 00"; // with BrmTableRsp
            public const string TAB_START = "03 10 03 06 02 00 00"; // with TRTableRsp
            public const string TAB_LEN   = "03 10 03 08 02 00 00"; // with TRTableRsp
        }
    }

    // _0x34_Inventory
    public struct _0x34
    {
        public struct Req
        {
            /// <summary>
            /// _0x34 and _0x64 each define a one-byte MODE in block 03, at offsets 16 and 10, so
            /// each command keeps its own mode byte.
            /// </summary>
            public const string MODE = "03 10 03 16 01 00 00";
        }
    }

    // _0x64_Inventory
    public struct _0x64
    {
        public struct Req
        {
            /// <summary>
            /// Offset 10 of block 03 lies after the table fields of _0x31 (04 to 09), so the two
            /// commands do not overlap in this block.
            /// </summary>
            public const string MODE = "03 10 03 10 01 00 00";
        }
    }

    // _0x66_ReadSysInformation
    public struct _0x66
    { 
        public struct Req
        {
            /// <summary>
            /// Whole byte (bit count 00) with no bit-field entries, so its value is handled as one
            /// number.
            /// </summary>
            public const string MODE = "03 10 20 00 01 00 00";
        }

        public struct Rsp
        {
            /// <summary>
            /// Offset 01 with length 31: the info block follows the one-byte MODE at offset 00.
            /// </summary>
            public const string Reader_INFO = "03 10 20 01 31 00 00";
        }
    }

    // _0x6A_SetRFPowerState
    public struct _0x6A
    { 
        public struct Req
        {
            /// <summary>
            /// Block 01 is divided among _0x74 (00), this field (01), _0x80 (02), _0x81 (03), _0x83
            /// (05) and _0x8A to _0x8C (08 to 26), and none of these ranges overlap.
            /// </summary>
            public const string RF_OUTPUT = "03 10 01 01 01 00 00";
        }
    }
     
    // _0x6D_GetNoiseLevelData
    public struct _0x6D
    { 
        /// <summary>
        /// Block 02 is shared with _0xA0 (10 to 13) and _0x76 (14 to 19); the noise values at 03 to
        /// 08 overlap neither, and offsets 00 to 02 have no entry here.
        /// </summary>
        public struct Rsp
        {
            /// <summary>
            /// Three two-byte values at offsets 03, 05 and 07, each starting where the previous one
            /// ends.
            /// </summary>
            public const string NL_MIN = "03 10 02 03 02 00 00";
            public const string NL_AVG = "03 10 02 05 02 00 00";
            public const string NL_MAX = "03 10 02 07 02 00 00";
        }
    }

    // _0x6E_ReadSysDiagnostic
    public struct _0x6E
    { 
        public struct Req
        {
            /// <summary>
            /// Same layout as _0x66, one MODE byte at 00 and a 31-byte data field at 01, but in
            /// block 07.
            /// </summary>
            public const string MODE = "03 10 07 00 01 00 00";
        }

        public struct Rsp
        {
            public const string DIAGNOSTIC_DATA = "03 10 07 01 31 00 00";
        }
    }

    // _0x71_ControlOutput
    public struct _0x71
    {
        /// <summary>
        /// The two-byte state words at offsets 01 and 03 are split into the 2-bit fields below,
        /// with the timers following at 05 and 07.
        /// </summary>
        public struct Req
        {
            /// <summary>
            /// OUTPUT_STATE covers bytes 01 and 02, the two bytes that OutputState splits into
            /// 2-bit fields.
            /// </summary>
            public const string OUTPUT_STATE = "03 10 04 01 02 00 00";
            public const string OUTPUT_STATE_FLASH = "03 10 04 03 02 00 00";
            /// <summary>
            /// Offset 00 of block 04 has no entry in this request; the fields start at 01 and run
            /// without gaps up to 08.
            /// </summary>
            public const string OS_TIME = "03 10 04 05 02 00 00";
            public const string OUT_TIME = "03 10 04 07 02 00 00";
                         
            /// <summary>
            /// Each output takes 2 bits: OUT1 and OUT2 are in byte 01, and the LEDs and beeper in
            /// byte 02 at bits 0, 2 and 4.
            /// </summary>
            public struct OutputState
            {
                /// <summary>
                /// Each output is a 2-bit value; for example OUT2, with first bit 2 and count 2,
                /// occupies bits 2 and 3 and so adds its value times 4 to the byte.
                /// </summary>
                public const string OUT1 = "03 10 04 01 01 00 02";
                public const string OUT2 = "03 10 04 01 01 02 02";
                public const string LED_GREEN = "03 10 04 02 01 00 02";
                public const string LED_RED = "03 10 04 02 01 02 02";
                /// <summary>
                /// BEEPER uses bits 4 and 5 of byte 02, which leaves bits 6 and 7 of byte 02 and
                /// bits 4 to 7 of byte 01 without entries.
                /// </summary>
                public const string BEEPER = "03 10 04 02 01 04 02";
            }

            /// <summary>
            /// Same 2-bit layout as OutputState, moved to bytes 03 and 04.
            /// </summary>
            public struct OutputStateFlash
            {
                /// <summary>
                /// Each entry matches the OutputState entry of the same name with its offset raised
                /// by 2, from 01 and 02 to 03 and 04.
                /// </summary>
                public const string OUT1 = "03 10 04 03 01 00 02";
                public const string OUT2 = "03 10 04 03 01 02 02";
                public const string LED_GREEN = "03 10 04 04 01 00 02";
                public const string LED_RED = "03 10 04 04 01 02 02";
                public const string BEEPER = "03 10 04 04 01 04 02";
            }
        }
    }

    /// <summary>
    /// With 4-byte records after the two header bytes, record n starts at offset 2 + 4 × (n − 1) of
    /// block 34, in decimal: No3 at 10, No5 at 18, No7 at 26.
    /// </summary>
    public struct _0x72
    {
        /// <summary>
        /// Per-output records follow MODE and the count OUT_N. Each record is 4 bytes: number/type,
        /// state, and a two-byte time, e.g. No1 uses bytes 02 to 05 and No2 starts at 06.
        /// </summary>
        public struct Req
        {
            public const string MODE = "03 10 34 00 01 00 00";
            /// <summary>
            /// Eight record layouts, No1 to No8, follow this byte, so descriptors exist for up to
            /// eight records.
            /// </summary>
            public const string OUT_N = "03 10 34 01 01 00 00";

            /// <summary>
            /// OUT_NUMBER is bits 0 to 3 and OUT_TYPE is bits 5 to 7 of the same byte.
            /// </summary>
            public struct No1
            {
                /// <summary>
                /// Four bits from bit 0 give OUT_NUMBER a range of 0 to 15; bit 4 of this byte has
                /// no entry.
                /// </summary>
                public const string OUT_NUMBER = "03 10 34 02 01 00 04";
                /// <summary>
                /// Three bits from bit 5 give OUT_TYPE a range of 0 to 7.
                /// </summary>
                public const string OUT_TYPE = "03 10 34 02 01 05 03";
                /// <summary>
                /// Whole-byte view of the state byte that State splits into MODE, FREQUENCY and
                /// REPETITIONS.
                /// </summary>
                public const string OUT_STATE = "03 10 34 03 01 00 00";
                /// <summary>
                /// Two bytes at 04 and 05, ending the record just before No2 starts at 06.
                /// </summary>
                public const string OUT_TIME = "03 10 34 04 02 00 00";

                /// <summary>
                /// Fields within the OUT_STATE byte: 2-bit mode, 2-bit frequency, 4-bit
                /// repetitions.
                /// </summary>
                public struct State
                {
                    /// <summary>
                    /// MODE takes bits 0 and 1 (0 to 3), FREQUENCY bits 2 and 3 (0 to 3) and
                    /// REPETITIONS bits 4 to 7 (0 to 15), so the three fields fill the byte
                    /// exactly.
                    /// </summary>
                    public const string MODE = "03 10 34 03 01 00 02";
                    public const string FREQUENCY = "03 10 34 03 01 02 02";
                    public const string REPETITIONS = "03 10 34 03 01 04 04";
                }
            }

            public struct No2
            {
                /// <summary>
                /// No2 repeats No1 with every offset raised by 4: 06, 07 and 08 to 09.
                /// </summary>
                public const string OUT_NUMBER = "03 10 34 06 01 00 04";
                public const string OUT_TYPE = "03 10 34 06 01 05 03";
                public const string OUT_STATE = "03 10 34 07 01 00 00";
                public const string OUT_TIME = "03 10 34 08 02 00 00";

                public struct State
                {
                    public const string MODE = "03 10 34 07 01 00 02";
                    public const string FREQUENCY = "03 10 34 07 01 02 02";
                    public const string REPETITIONS = "03 10 34 07 01 04 04";
                }
            }

            public struct No3
            {
                /// <summary>
                /// The offsets go on in decimal, so the record after 06 to 09 begins at 10, with no
                /// gap before it.
                /// </summary>
                public const string OUT_NUMBER = "03 10 34 10 01 00 04";
                public const string OUT_TYPE = "03 10 34 10 01 05 03";
                public const string OUT_STATE = "03 10 34 11 01 00 00";
                public const string OUT_TIME = "03 10 34 12 02 00 00";

                public struct State
                {
                    public const string MODE = "03 10 34 11 01 00 02";
                    public const string FREQUENCY = "03 10 34 11 01 02 02";
                    public const string REPETITIONS = "03 10 34 11 01 04 04";
                }
            }

            public struct No4
            {
                /// <summary>
                /// No4 occupies offsets 14 to 17.
                /// </summary>
                public const string OUT_NUMBER = "03 10 34 14 01 00 04";
                public const string OUT_TYPE = "03 10 34 14 01 05 03";
                public const string OUT_STATE = "03 10 34 15 01 00 00";
                public const string OUT_TIME = "03 10 34 16 02 00 00";

                public struct State
                {
                    public const string MODE = "03 10 34 15 01 00 02";
                    public const string FREQUENCY = "03 10 34 15 01 02 02";
                    public const string REPETITIONS = "03 10 34 15 01 04 04";
                }
            }

            public struct No5
            {
                /// <summary>
                /// No5 occupies offsets 18 to 21.
                /// </summary>
                public const string OUT_NUMBER = "03 10 34 18 01 00 04";
                public const string OUT_TYPE = "03 10 34 18 01 05 03";
                public const string OUT_STATE = "03 10 34 19 01 00 00";
                public const string OUT_TIME = "03 10 34 20 02 00 00";

                public struct State
                {
                    public const string MODE = "03 10 34 19 01 00 02";
                    public const string FREQUENCY = "03 10 34 19 01 02 02";
                    public const string REPETITIONS = "03 10 34 19 01 04 04";
                }
            }

            public struct No6
            {
                /// <summary>
                /// No6 occupies offsets 22 to 25.
                /// </summary>
                public const string OUT_NUMBER = "03 10 34 22 01 00 04";
                public const string OUT_TYPE = "03 10 34 22 01 05 03";
                public const string OUT_STATE = "03 10 34 23 01 00 00";
                public const string OUT_TIME = "03 10 34 24 02 00 00";

                public struct State
                {
                    public const string MODE = "03 10 34 23 01 00 02";
                    public const string FREQUENCY = "03 10 34 23 01 02 02";
                    public const string REPETITIONS = "03 10 34 23 01 04 04";
                }
            }

            public struct No7
            {
                /// <summary>
                /// No7 occupies offsets 26 to 29.
                /// </summary>
                public const string OUT_NUMBER = "03 10 34 26 01 00 04";
                public const string OUT_TYPE = "03 10 34 26 01 05 03";
                public const string OUT_STATE = "03 10 34 27 01 00 00";
                public const string OUT_TIME = "03 10 34 28 02 00 00";

                public struct State
                {
                    public const string MODE = "03 10 34 27 01 00 02";
                    public const string FREQUENCY = "03 10 34 27 01 02 02";
                    public const string REPETITIONS = "03 10 34 27 01 04 04";
                }
            }

            public struct No8
            {
                /// <summary>
                /// No8 starts at 30, with its state byte at 31, the highest offset used in block
                /// 34.
                /// </summary>
                public const string OUT_NUMBER = "03 10 34 30 01 00 04";
                public const string OUT_TYPE = "03 10 34 30 01 05 03";
                public const string OUT_STATE = "03 10 34 31 01 00 00";
                /// <summary>
                /// OUT_TIME is at offset 00 of block 35, not at offset 32 of block 34, where the
                /// 4-byte step from No7 would put it; code that works out record positions must
                /// make this jump for No8.
                /// </summary>
                public const string OUT_TIME = "03 10 35 00 02 00 00";

                public struct State
                {
                    /// <summary>
                    /// The State fields stay at byte 31 of block 34 like OUT_STATE; only OUT_TIME
                    /// moves to block 35.
                    /// </summary>
                    public const string MODE = "03 10 34 31 01 00 02";
                    public const string FREQUENCY = "03 10 34 31 01 02 02";
                    public const string REPETITIONS = "03 10 34 31 01 04 04";
                }
            }
        }
    }

    // _0x74_HostCommand
    public struct _0x74
    { 
        public struct Rsp
        {
            /// <summary>
            /// Whole-byte entry for the inputs byte; Inputs names bits 0 to 4, so bits 5 to 7 have
            /// no entries.
            /// </summary>
            public const string INPUTS = "03 10 01 00 01 00 00";

            /// <summary>
            /// Each input is one bit of the byte at offset 00; IN1 to IN5 use bits 0 to 4.
            /// </summary>
            public struct Inputs
            {
                /// <summary>
                /// For example, a byte value of 0x05 has bits 0 and 2 set, which are IN1 and IN3.
                /// </summary>
                public const string IN1 = "03 10 01 00 01 00 01";
                public const string IN2 = "03 10 01 00 01 01 01";
                public const string IN3 = "03 10 01 00 01 02 01";
                public const string IN4 = "03 10 01 00 01 03 01";
                public const string IN5 = "03 10 01 00 01 04 01";
            }
        }
    }

    // _0x76_ControlAntennaOutput
    public struct _0x76
    { 
        public struct Req
        {
            /// <summary>
            /// The request MODE is at offset 14 of block 02 and the response outputs follow at 15
            /// to 19, so the request and response fields of this command do not overlap.
            /// </summary>
            public const string MODE = "03 10 02 14 01 00 00"; // ISC_SF
        }

        public struct Rsp
        {
            /// <summary>
            /// One byte per antenna output: the internal one at 15, then external ones 1 to 4 at 16
            /// to 19.
            /// </summary>
            public const string ANT_OUT_INT = "03 10 02 15 01 00 00";
            public const string ANT_OUT_EXT_1 = "03 10 02 16 01 00 00";
            public const string ANT_OUT_EXT_2 = "03 10 02 17 01 00 00";
            public const string ANT_OUT_EXT_3 = "03 10 02 18 01 00 00";
            /// <summary>
            /// EXT_4 at 19 is the last of the five single-byte outputs.
            /// </summary>
            public const string ANT_OUT_EXT_4 = "03 10 02 19 01 00 00";
        }
    }
    
    // _0x80_SetCfgBlock
    public struct _0x80
    { 
        public struct Req
        {
            /// <summary>
            /// Whole-byte entry for the byte that CfgAddr divides.
            /// </summary>
            public const string CFG_ADDRESS = "03 10 01 02 01 00 00";

            /// <summary>
            /// The address uses bits 0 to 5 and the location flag uses bit 7 of the same byte.
            /// </summary>
            public struct CfgAddr
            {
                /// <summary>
                /// Six bits from bit 0 give ADDRESS a range of 0 to 63; bit 6 has no entry for this
                /// command.
                /// </summary>
                public const string ADDRESS = "03 10 01 02 01 00 06";
                /// <summary>
                /// LOCATION is bit 7; for example, address 5 with LOCATION set gives the byte 0x85
                /// (128 + 5).
                /// </summary>
                public const string LOCATION = "03 10 01 02 01 07 01";
            }
        }
    }

    // _0x81_GetCfgBlock
    public struct _0x81
    { 
        public struct Req
        {
            /// <summary>
            /// Same CfgAddr layout as _0x80 but at offset 03 instead of 02, so the get and set
            /// requests use separate bytes.
            /// </summary>
            public const string CFG_ADDRESS = "03 10 01 03 01 00 00";

            public struct CfgAddr
            {
                /// <summary>
                /// ADDRESS has the same 0 to 63 range as in _0x80.
                /// </summary>
                public const string ADDRESS = "03 10 01 03 01 00 06";
                public const string LOCATION = "03 10 01 03 01 07 01";
            }
        }
    }

    // _0x83_SetCfgBlockOffline
    public struct _0x83
    {
        public struct Req
        {
            /// <summary>
            /// Offset 05 of block 01, apart from the address bytes of _0x80 (02) and _0x81 (03).
            /// </summary>
            public const string CFG_ADDRESS = "03 10 01 05 01 00 00";
            
            /// <summary>
            /// Same byte as the address; the offline variant adds a MODE flag at bit 6.
            /// </summary>
            public struct CfgAddr
            {
                public const string ADDRESS   = "03 10 01 05 01 00 06";
                /// <summary>
                /// MODE fills bit 6, so ADDRESS, MODE and LOCATION together cover all eight bits;
                /// for example, address 3 with MODE and LOCATION set gives 0xC3 (128 + 64 + 3).
                /// </summary>
                public const string MODE = "03 10 01 05 01 06 01";
                public const string LOCATION = "03 10 01 05 01 07 01";
            }
        }
    }

    // _0x85_SetReaderRtc
    public struct _0x85
    { 
        /// <summary>
        /// Hour and minute are one byte each, followed by two bytes of milliseconds.
        /// </summary>
        public struct Req
        {
            /// <summary>
            /// Offsets 00 to 03 of block 03 do not collide with _0x31 (04 to 09), _0x64 (10) or
            /// _0x34 (16), which use the same block.
            /// </summary>
            public const string TIMER_HOUR = "03 10 03 00 01 00 00";
            public const string TIMER_MINUTE = "03 10 03 01 01 00 00";
            public const string TIMER_MILLISECONDS = "03 10 03 02 02 00 00";
        }
    }

    // _0x86_GetReaderRtc
    public struct _0x86
    { 
        public struct Rsp
        {
            /// <summary>
            /// Matches the _0x85 request field for field, so a time written with _0x85 is described
            /// by the same offsets when it is read here.
            /// </summary>
            public const string TIMER_HOUR = "03 10 03 00 01 00 00";
            public const string TIMER_MINUTE = "03 10 03 01 01 00 00";
            public const string TIMER_MILLISECONDS = "03 10 03 02 02 00 00";
        }
    }

    // _0x87_SetReaderCalendar
    public struct _0x87
    { 
        /// <summary>
        /// Bytes 00 to 06 hold one date or time part each, and milliseconds take bytes 07 and 08.
        /// </summary>
        public struct Req
        {
            /// <summary>
            /// Block 22, offsets 00 to 08 in decimal, with no gaps between the date and time parts.
            /// </summary>
            public const string DATE_CENTURY = "03 10 22 00 01 00 00";
            public const string DATE_YEAR = "03 10 22 01 01 00 00";
            public const string DATE_MONTH = "03 10 22 02 01 00 00";
            public const string DATE_DAY = "03 10 22 03 01 00 00";
            public const string DATE_TIMEZONE = "03 10 22 04 01 00 00";
            public const string TIME_HOUR = "03 10 22 05 01 00 00";
            public const string TIME_MINUTE = "03 10 22 06 01 00 00";
            public const string TIME_MILLISECONDS = "03 10 22 07 02 00 00";
        }
    }
    
    // _0x88_GetReaderCalendar
    public struct _0x88
    { 
        public struct Rsp
        {
            /// <summary>
            /// Identical to the _0x87 request descriptors, so the calendar set and the calendar
            /// read share one layout.
            /// </summary>
            public const string DATE_CENTURY = "03 10 22 00 01 00 00";
            public const string DATE_YEAR = "03 10 22 01 01 00 00";
            public const string DATE_MONTH = "03 10 22 02 01 00 00";
            public const string DATE_DAY = "03 10 22 03 01 00 00";
            public const string DATE_TIMEZONE = "03 10 22 04 01 00 00";
            public const string TIME_HOUR = "03 10 22 05 01 00 00";
            public const string TIME_MINUTE = "03 10 22 06 01 00 00";
            public const string TIME_MILLISECONDS = "03 10 22 07 02 00 00";
        }
    }

    // _0x8A_SetConfigBlockToEeprom
    public struct _0x8A
    {
        /// <summary>
        /// CFG_ADDRESS is two bytes at 11, so CFG_N follows at 13.
        /// </summary>
        public struct Req
        {
            /// <summary>
            /// DEVICE, BANK and MODE are single bytes at 08, 09 and 10 of block 01.
            /// </summary>
            public const string DEVICE = "03 10 01 08 01 00 00";
            public const string BANK = "03 10 01 09 01 00 00";
            public const string MODE = "03 10 01 10 01 00 00";
            public const string CFG_ADDRESS = "03 10 01 11 02 00 00";
            public const string CFG_N = "03 10 01 13 01 00 00";

            /// <summary>
            /// Both flags are in the MODE byte: LOCATION at bit 0, ALL at bit 6.
            /// </summary>
            public struct Mode
            {
                public const string LOCATION = "03 10 01 10 01 00 01";
                public const string ALL = "03 10 01 10 01 06 01";
            }
        }
    }

    // _0x8B_GetConfigBlockFromEeprom
    public struct _0x8B
    {
        public struct Req
        {
            /// <summary>
            /// Fields at 16 to 20 of block 01 follow the 08 to 13 of _0x8A; unlike _0x8A and _0x8C,
            /// the address here is not in block 01.
            /// </summary>
            public const string DEVICE = "03 10 01 16 01 00 00";
            public const string BANK = "03 10 01 17 01 00 00";
            public const string MODE = "03 10 01 18 01 00 00";
            public const string CFG_N = "03 10 01 19 01 00 00";
            /// <summary>
            /// BLOCK_SIZE at 20 appears only in this command among the three EEPROM commands.
            /// </summary>
            public const string BLOCK_SIZE = "03 10 01 20 01 00 00";
            /// <summary>
            /// The two-byte address is at offset 00 of block 64.
            /// </summary>
            public const string CFG_ADDRESS = " 03 10 64 00 02 00 00 ";

            public struct Mode
            {
                /// <summary>
                /// LOCATION is the only flag named in this MODE byte; there is no ALL flag as in
                /// _0x8A and _0x8C.
                /// </summary>
                public const string LOCATION = "03 10 01 18 01 00 01";
            }
        }
    }

    // _0x8C_ConfigBlockFromEepromToReaderMemory
    public struct _0x8C
    {
        /// <summary>
        /// Bytes 21 to 26: DEVICE, BANK, MODE, a two-byte CFG_ADDRESS at 24 and 25, then CFG_N at
        /// 26.
        /// </summary>
        public struct Req
        {
            /// <summary>
            /// Bytes 21 to 26 follow the _0x8B fields at 16 to 20 in block 01, so the three EEPROM
            /// commands have separate ranges.
            /// </summary>
            public const string DEVICE = "03 10 01 21 01 00 00";
            public const string BANK = "03 10 01 22 01 00 00";
            public const string MODE = "03 10 01 23 01 00 00";
            public const string CFG_ADDRESS = "03 10 01 24 02 00 00"; // IMPORTANT start address > 0xFF breaks DD [ however ECCO+ needs this ]
            public const string CFG_N = "03 10 01 26 01 00 00";

            /// <summary>
            /// Same MODE bits as _0x8A, LOCATION at bit 0 and ALL at bit 6, here in byte 23.
            /// </summary>
            public struct Mode
            {
                public const string LOCATION = "03 10 01 23 01 00 01";
                public const string ALL = "03 10 01 23 01 06 01";
            }
        }
    }

    // _0xA0_HostAuthentication
    public struct _0xA0
    { 
        /// <summary>
        /// PASSWORD occupies bytes 10 to 13 of block 02, between the _0x6D values (03 to 08) and
        /// the _0x76 fields (14 to 19) in the same block.
        /// </summary>
        public struct Req
        {
            /// <summary>
            /// Four-byte password field.
            /// </summary>
            public const string PASSWORD = "03 10 02 10 04 00 00";
        }
    }

    // _0xA2_LoadKeyToKeyBuffer
    public struct _0xA2
    { 
        public struct Req
        {
            /// <summary>
            /// Block 06 holds KEY_TYPE at 00, KEY_ADDRESS at 01 and a 6-byte KEY from 02 to 07.
            /// </summary>
            public const string KEY_TYPE = "03 10 06 00 01 00 00";
            public const string KEY_ADDRESS = "03 10 06 01 01 00 00";
            public const string KEY = "03 10 06 02 06 00 00";
        }
    }

    // _0xA3_Login
    public struct _0xA3
    {
        public struct Req
        {
            /// <summary>
            /// MODE at 00 of block 21, then three one-byte fields at 01 to 03 before the KEY field
            /// at 04.
            /// </summary>
            public const string MODE = "03 10 21 00 01 00 00";
            public const string KEY_INDEX = "03 10 21 01 01 00 00";
            public const string AUTHENTICATION_MODE = "03 10 21 02 01 00 00";
            public const string KEY_LEN = "03 10 21 03 01 00 00";
            /// <summary>
            /// The key follows a one-byte KEY_LEN. KEY_LEN gives how many of the reserved bytes are
            /// used.
            /// </summary>
            public const string KEY = "03 10 21 04 24 00 00";

            public struct Mode
            {
                /// <summary>
                /// LOCATION at bit 0 is the only bit named in this MODE byte.
                /// </summary>
                public const string LOCATION = "03 10 21 00 01 00 01";
            }
        }
    }
    
    // _0xAD_TransmitEncDataBuffer
    public struct _0xAD
    { 
        public struct Req
        {
            /// <summary>
            /// Block 48 holds MODE at 00, KEY_TYPE at 01 and KEY_LEN at 02, then KEY with 32 bytes
            /// from 03.
            /// </summary>
            public const string MODE = "03 10 48 00 01 00 00";
            public const string KEY_TYPE = "03 10 48 01 01 00 00";
            public const string KEY_LEN = "03 10 48 02 01 00 00";
            public const string KEY = "03 10 48 03 32 00 00";

            public struct Mode
            {
                /// <summary>
                /// Same bit-0 LOCATION flag as in the _0xA3 MODE byte, here in block 48.
                /// </summary>
                public const string LOCATION = "03 10 48 00 01 00 01";
            }
        }
    }

    // _0xAE_TransmitPlainData
    public struct _0xAE
    { 
        public struct Req
        {
            /// <summary>
            /// Same offsets as _0xAD but in block 50, and this request lists no Mode bit-field
            /// entries.
            /// </summary>
            public const string MODE = "03 10 50 00 01 00 00";
            public const string KEY_TYPE = "03 10 50 01 01 00 00";
            public const string KEY_LEN = "03 10 50 02 01 00 00";
            public const string KEY = "03 10 50 03 32 00 00";
        }
    }   

    // _0xB0_TransponderCommand
    public struct _0xB0
    {
        /// <summary>
        /// The sub-command byte chooses which SubCmd layout below applies to the rest of the
        /// request.
        /// </summary>
        public const string SUB_COMMAND = "03 10 08 00 01 00 00";

        /// <summary>
        /// Every nested struct puts MODE at offset 01 of block 08, right after SUB_COMMAND at 00,
        /// and all of them except _0x01 declare the same 96-byte UID field in block 110.
        /// </summary>
        public struct SubCmd
        {
            public struct _0x01 // IDENTIFY
            {
                public struct Req
                {
                    public const string MODE = "03 10 08 01 01 00 00";
                    /// <summary>
                    /// NOTIFY_TIME is at offset 16 of block 08, away from the MODE byte at 01.
                    /// </summary>
                    public const string NOTIFY_TIME = "03 10 08 16 01 00 00";
                    /// <summary>
                    /// Stored in a different block (09) from the MODE byte (08).
                    /// </summary>
                    public const string ANTENNA_SELECTION = "03 10 09 07 01 00 00"; // also uint.MaxValue -- none for MU02

                    /// <summary>
                    /// Flags in bits 4 to 7 of MODE. Bits 0 to 2 hold the ADR field that the other
                    /// sub-commands use.
                    /// </summary>
                    public struct Mode
                    {
                        public const string ANT = "03 10 08 01 01 04 01";
                        public const string PRESC = "03 10 08 01 01 05 01";
                        public const string NOTIFY = "03 10 08 01 01 06 01";
                        public const string MORE = "03 10 08 01 01 07 01";
                    }
                }
            }

            public struct _0x02 // IDENTYFIY UID
            {
                public struct Req
                {
                    public const string MODE = "03 10 08 01 01 00 00";
                    public const string UID = "03 10 110 00 96 00 00";

                    public struct Mode
                    {
                        /// <summary>
                        /// ADR takes bits 0 to 2, a range of 0 to 7; no other MODE bit is named for
                        /// this sub-command.
                        /// </summary>
                        public const string ADR = "03 10 08 01 01 00 03";
                    }
                }
            }

            public struct _0x22 // READ MULTIPLE BLOCKS
            {
                public struct Req
                {
                    public const string MODE = "03 10 08 01 01 00 00";
                    public const string UID = "03 10 110 00 96 00 00";

                    /// <summary>
                    /// ADR is the low 3 bits of MODE. EXT_ADR (bit 5) selects between ExtAddrMode
                    /// and NormAddrMode below.
                    /// </summary>
                    public struct Mode
                    {
                        /// <summary>
                        /// For example, ADR = 1 with EXT_ADR set gives the MODE byte 0x21 (32 + 1).
                        /// </summary>
                        public const string ADR            = "03 10 08 01 01 00 03";
                        public const string EXT_ADR        = "03 10 08 01 01 05 01";
                    }

                    /// <summary>
                    /// In extended mode the address is two bytes at 02; in normal mode it is one
                    /// byte at 03. DBN is at 04 in both.
                    /// </summary>
                    public struct ExtAddrMode
                    {
                        public const string BANK   = "03 10 09 01 01 00 00";
                        public const string DB_ADR = "03 10 09 02 02 00 00";
                        public const string DBN    = "03 10 09 04 01 00 00";

                        /// <summary>
                        /// The bank number is the low 2 bits of the BANK byte.
                        /// </summary>
                        public struct Bank
                        {
                            /// <summary>
                            /// Two bits give bank numbers 0 to 3; bits 2 to 7 of the BANK byte have
                            /// no entry for this sub-command.
                            /// </summary>
                            public const string NUMBER = "03 10 09 01 01 00 02";
                        }
                    }

                    public struct NormAddrMode
                    {
                        /// <summary>
                        /// Normal mode lists no BANK, so the bank byte at 01 is described only for
                        /// extended addressing.
                        /// </summary>
                        public const string DB_ADR = "03 10 09 03 01 00 00";
                        public const string DBN    = "03 10 09 04 01 00 00";
                    }
                }

                /// <summary>
                /// The status byte is at offset 25 of block 11, a block that no request field uses.
                /// </summary>
                public struct Rsp
                {
                    /// <summary>
                    /// The same field is shared by every sub-command that reports this status.
                    /// </summary>
                    public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";

                    /// <summary>
                    /// The error address width follows the request mode: two bytes in extended
                    /// mode, one byte in normal mode.
                    /// </summary>
                    public struct ExtAddrMode
                    {
                        /// <summary>
                        /// Two bytes at offsets 04 and 05 of block 10.
                        /// </summary>
                        public const string DB_ADDRESS_ERROR = "03 10 10 04 02 00 00";
                    }

                    public struct NormAddrMode
                    {
                        /// <summary>
                        /// One byte at 05, where the two-byte extended field also ends, so both
                        /// widths finish on offset 05 of block 10.
                        /// </summary>
                        public const string DB_ADDRESS_ERROR = "03 10 10 05 01 00 00";
                    }
                }
            }

            public struct _0x23 // READ SINGLE BLOCK
            {
                public struct Req
                {
                    public const string MODE = "03 10 08 01 01 00 00";
                    public const string UID = "03 10 110 00 96 00 00";

                    public struct Mode
                    {
                        public const string ADR            = "03 10 08 01 01 00 03";
                        /// <summary>
                        /// SEC is bit 3, which _0x22 leaves unnamed; with UID_LF, EXT_ADR,
                        /// READ_COMPLETE_BANK and MORE, all of bits 3 to 7 are named.
                        /// </summary>
                        public const string SEC            = "03 10 08 01 01 03 01";
                        public const string UID_LF         = "03 10 08 01 01 04 01";
                        public const string EXT_ADR        = "03 10 08 01 01 05 01";
                        /// <summary>
                        /// For example, ADR = 1 with EXT_ADR and READ_COMPLETE_BANK set gives the
                        /// MODE byte 0x61 (64 + 32 + 1).
                        /// </summary>
                        public const string READ_COMPLETE_BANK = "03 10 08 01 01 06 01";
                        public const string MORE           = "03 10 08 01 01 07 01";
                    }

                    /// <summary>
                    /// Password length and password are in block 24, apart from the address fields
                    /// in block 09.
                    /// </summary>
                    public struct ExtAddrMode
                    {
                        /// <summary>
                        /// UID_LEN at offset 00 of block 09 comes before BANK at 01 and fills the
                        /// byte that the _0x22 ExtAddrMode leaves without an entry.
                        /// </summary>
                        public const string UID_LEN = "03 10 09 00 01 00 00";
                        public const string BANK                = "03 10 09 01 01 00 00";
                        public const string ACCESS_PASSWORD_LEN = "03 10 24 00 01 00 00";
                        /// <summary>
                        /// 31 bytes at 01 to 31 of block 24 follow the one-byte length at 00, the
                        /// same 1 + 31 split as the _0x66 info block.
                        /// </summary>
                        public const string ACCESS_PASSWORD     = "03 10 24 01 31 00 00";
                        public const string DB_ADR              = "03 10 09 02 02 00 00";
                        public const string DBN                 = "03 10 09 04 01 00 00";

                        /// <summary>
                        /// Bit 7 of the BANK byte is an access flag. It shares the byte with the
                        /// 2-bit bank number.
                        /// </summary>
                        public struct Bank
                        {
                            public const string NUMBER = "03 10 09 01 01 00 02";
                            public const string ACCESS_FLAG = "03 10 09 01 01 07 01";
                        }
                    }

                    public struct NormAddrMode
                    {
                        public const string DB_ADR = "03 10 09 03 01 00 00";
                        public const string DBN    = "03 10 09 04 01 00 00";
                    }
                }

                public struct Rsp
                {
                    /// <summary>
                    /// Same status descriptor as the other sub-commands' responses, but no
                    /// DB_ADDRESS_ERROR entries are listed here.
                    /// </summary>
                    public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";
                }
            }

            public struct _0x24 // WRITE BLOCKS
            {
                public struct Req
                {
                    public const string MODE = "03 10 08 01 01 00 00"; 
                    public const string UID  = "03 10 110 00 96 00 00"; 
                    
                    public struct Mode
                    {
                        public const string ADR            = "03 10 08 01 01 00 03";
                        /// <summary>
                        /// WR_NE is bit 3, the bit that is SEC in _0x23, so the same bit has a
                        /// different meaning per sub-command.
                        /// </summary>
                        public const string WR_NE          = "03 10 08 01 01 03 01";
                        public const string UID_LF         = "03 10 08 01 01 04 01";
                        public const string EXT_ADR        = "03 10 08 01 01 05 01";
                    }

                    /// <summary>
                    /// The extended fields match the _0x23 list, plus DB_SIZE at offset 05 of block
                    /// 09 right after DBN at 04.
                    /// </summary>
                    public struct ExtAddrMode
                    {
                        public const string UID_LEN = "03 10 09 00 01 00 00";
                        public const string BANK                = "03 10 09 01 01 00 00";
                        public const string ACCESS_PASSWORD_LEN = "03 10 24 00 01 00 00";
                        public const string ACCESS_PASSWORD     = "03 10 24 01 31 00 00";
                        public const string DB_ADR              = "03 10 09 02 02 00 00";
                        public const string DBN                 = "03 10 09 04 01 00 00";
                        /// <summary>
                        /// DB_SIZE is only listed for extended addressing.
                        /// </summary>
                        public const string DB_SIZE             = "03 10 09 05 01 00 00";

                        public struct Bank
                        {
                            public const string NUMBER = "03 10 09 01 01 00 02";
                            public const string ACCESS_FLAG = "03 10 09 01 01 07 01";
                        }
                    }

                    public struct NormAddrMode
                    {
                        public const string DB_ADR = "03 10 09 03 01 00 00";
                        public const string DBN    = "03 10 09 04 01 00 00";
                    }
                }

                public struct Rsp
                {
                    public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";

                    /// <summary>
                    /// Same error-address layout as the _0x22 response: two bytes at 04 and 05 or
                    /// one byte at 05 of block 10.
                    /// </summary>
                    public struct ExtAddrMode
                    {
                        public const string DB_ADDRESS_ERROR = "03 10 10 04 02 00 00";
                    }

                    public struct NormAddrMode
                    {
                        public const string DB_ADDRESS_ERROR = "03 10 10 05 01 00 00";
                    }
                }
            }

            public struct _0x25 // FORMAT TAG
            {
                public struct Req
                {
                    public const string MODE = "03 10 08 01 01 00 00";
                    /// <summary>
                    /// TR_DRIVER at offset 08 of block 09 lies past the DB_SIZE byte (05) of _0x24.
                    /// </summary>
                    public const string TR_DRIVER = "03 10 09 08 01 00 00";
                    /// <summary>
                    /// UID_LEN uses offset 00 of block 09, like the UID_LEN of _0x23 and _0x24.
                    /// </summary>
                    public const string UID_LEN = "03 10 09 00 01 00 00";
                    public const string UID = "03 10 110 00 96 00 00";

                    /// <summary>
                    /// Bit 5 here is CINF, not EXT_ADR, because each sub-command defines its own
                    /// upper MODE bits.
                    /// </summary>
                    public struct Mode
                    {
                        public const string ADR     = "03 10 08 01 01 00 03";
                        /// <summary>
                        /// DRV_SEL at bit 6 is the bit that is READ_COMPLETE_BANK in _0x23.
                        /// </summary>
                        public const string UID_LF  = "03 10 08 01 01 04 01";
                        public const string CINF    = "03 10 08 01 01 05 01";
                        public const string DRV_SEL = "03 10 08 01 01 06 01";
                    }
                }

                public struct Rsp
                {
                    /// <summary>
                    /// FORMAT is at offset 06 of block 10, just after the one-byte address error at
                    /// 05 that _0x22 and _0x24 use.
                    /// </summary>
                    public const string FORMAT = "03 10 10 06 01 00 00";
                    public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";
                }
            }

            /// <summary>
            /// _0x26 to _0x2B each declare only MODE, UID, the ADR bits and the shared status
            /// field, with identical descriptors.
            /// </summary>
            public struct _0x26 // LOCK BLOCK
            {
                public struct Req
                {
                    public const string MODE = "03 10 08 01 01 00 00";
                    public const string UID = "03 10 110 00 96 00 00";

                    public struct Mode
                    {
                        public const string ADR = "03 10 08 01 01 00 03";
                    }
                }

                public struct Rsp
                {
                    public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";
                }
            }

            /// <summary>
            /// Same layout as _0x26.
            /// </summary>
            public struct _0x27
            {
                public struct Req
                {
                    public const string MODE = "03 10 08 01 01 00 00";
                    public const string UID = "03 10 110 00 96 00 00";

                    public struct Mode
                    {
                        public const string ADR = "03 10 08 01 01 00 03";
                    }
                }

                public struct Rsp
                {
                    public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";
                }
            }

            /// <summary>
            /// No request fields beyond MODE, UID and ADR are listed for this sub-command.
            /// </summary>
            public struct _0x28 // KILL TAG
            {
                public struct Req
                {
                    public const string MODE = "03 10 08 01 01 00 00";
                    public const string UID = "03 10 110 00 96 00 00";

                    public struct Mode
                    {
                        public const string ADR = "03 10 08 01 01 00 03";
                    }
                }

                public struct Rsp
                {
                    public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";
                }
            }

            /// <summary>
            /// Same fields as _0x26 and _0x28.
            /// </summary>
            public struct _0x29 // LOCK TAG
            {
                public struct Req
                {
                    public const string MODE = "03 10 08 01 01 00 00";
                    public const string UID = "03 10 110 00 96 00 00";

                    public struct Mode
                    {
                        public const string ADR = "03 10 08 01 01 00 03";
                    }
                }

                public struct Rsp
                {
                    public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";
                }
            }

            /// <summary>
            /// Same fields as _0x26; the response lists only the shared status byte.
            /// </summary>
            public struct _0x2A // READ TAG INFORMATION
            {
                public struct Req
                {
                    public const string MODE = "03 10 08 01 01 00 00";
                    public const string UID = "03 10 110 00 96 00 00";

                    public struct Mode
                    {
                        public const string ADR = "03 10 08 01 01 00 03";
                    }
                }

                public struct Rsp
                {
                    public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";
                }
            }

            /// <summary>
            /// Same fields as _0x26; the response lists only the shared status byte.
            /// </summary>
            public struct _0x2B // READ MEMORY MAP
            {
                public struct Req
                {
                    public const string MODE = "03 10 08 01 01 00 00";
                    public const string UID = "03 10 110 00 96 00 00";

                    public struct Mode
                    {
                        public const string ADR = "03 10 08 01 01 00 03";
                    }
                }

                public struct Rsp
                {
                    public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";
                }
            }

            public struct _0x2C  // READ DATABLOCK SECURITY STATUS
            {
                /// <summary>
                /// The address is one byte at 03, the same place as NormAddrMode in the read and
                /// write commands.
                /// </summary>
                public struct Req
                {
                    public const string MODE = "03 10 08 01 01 00 00";
                    public const string UID = "03 10 110 00 96 00 00";
                    public const string DB_ADR = "03 10 09 03 01 00 00";
                    /// <summary>
                    /// DBN at offset 04 matches the block-count offset of _0x22, _0x23 and _0x24.
                    /// </summary>
                    public const string DBN = "03 10 09 04 01 00 00";

                    public struct Mode
                    {
                        public const string ADR = "03 10 08 01 01 00 03";
                    }
                }

                public struct Rsp
                {
                    /// <summary>
                    /// The _0x22 to _0x2C responses all name this same status byte at offset 25 of
                    /// block 11.
                    /// </summary>
                    public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";
                }
            }
        }
    }
} // namespace NORTAVIO.Core

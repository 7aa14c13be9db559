/*
 * A tree of nested structs under ReaderCommand that holds only const string addresses, grouped by
 * command byte, with Req and Rsp separating request values from response values and _0xB0 adding a
 * SubCmd level. There are no methods or instance fields, so callers reach a value by its qualified
 * name, such as ReaderCommand._0x71.Req.OutputState.OUT1. In most top-level entries, the fourth
 * field plus the fifth field gives the fourth field of the next entry in the same third-field
 * block. Entries whose last two fields are not 00 00 carve slices out of a parent entry's value.
 * Identical strings in different structs name one location.
 */
namespace LORNEBEX
{
    namespace ReaderCommand
    {
        /// <summary>
        /// Each struct is named after a command byte and holds parameter addresses as const
        /// strings. Each address is seven space-separated two-character fields, except where a
        /// field is written wider. C# inlines const values into the assemblies that use them, so a
        /// changed address takes effect in other assemblies only after they are recompiled.
        /// </summary>
        public struct _0x22
        {
            /// <summary>
            /// Req holds addresses of values sent with the command; Rsp holds addresses of values
            /// read back from its response.
            /// </summary>
            public struct Req
            {
                /// <summary>
                /// This value starts at fourth field 00 and is 02 wide, so it ends at 02, where
                /// Rsp.TR_DATA1 begins. The request and response entries of this command therefore
                /// sit side by side in block 18 without overlapping.
                /// </summary>
                public const string DATA_SETS = "03 10 18 00 02 00 00";
            }

            /// <summary>
            /// TR_DATA1 at 02 and TR_DATA2 at 03 are one wide each. DATA_SETS starts at 05, so no
            /// constant here uses fourth field 04 of block 18.
            /// </summary>
            public struct Rsp
            {
                public const string TR_DATA1 = "03 10 18 02 01 00 00";
                public const string TR_DATA2 = "03 10 18 03 01 00 00";
                /// <summary>
                /// This DATA_SETS has the same name as Req.DATA_SETS but a different fourth field
                /// (05 instead of 00), so code must choose it by its enclosing struct, not by name
                /// alone.
                /// </summary>
                public const string DATA_SETS = "03 10 18 05 02 00 00";

                /// <summary>
                /// The entries in TrData1 share their first five fields with TR_DATA1 and differ
                /// only in the last two. Keep those five fields equal to the parent address when
                /// editing either one.
                /// </summary>
                public struct TrData1
                {
                    /// <summary>
                    /// Read in order, the sixth fields here are 00, 01, 02, 04, 05, 06 and 07, each
                    /// one wide. Slot 03 has no name, so no constant covers that slice of TR_DATA1.
                    /// </summary>
                    public const string UID = "03 10 18 02 01 00 01";
                    public const string DATA = "03 10 18 02 01 01 01";
                    public const string EAS = "03 10 18 02 01 02 01";
                    public const string ANT = "03 10 18 02 01 04 01";
                    public const string TIMER = "03 10 18 02 01 05 01";
                    public const string DATE = "03 10 18 02 01 06 01";
                    public const string EXT = "03 10 18 02 01 07 01";
                }

                /// <summary>
                /// The same rule applies here: the first five fields must equal TR_DATA2.
                /// </summary>
                public struct TrData2
                {
                    /// <summary>
                    /// The sixth fields used are 00, 02, 04 and 05; slots 01, 03, 06 and 07 of
                    /// TR_DATA2 have no name here.
                    /// </summary>
                    public const string INPUT = "03 10 18 03 01 00 01";
                    public const string AFI = "03 10 18 03 01 02 01";
                    public const string RSSI = "03 10 18 03 01 04 01";
                    public const string DIRECTION = "03 10 18 03 01 05 01";
                }
            }
        }

        /// <summary>
        /// This command has only a response part; nothing is defined for its request.
        /// </summary>
        public struct _0x31
        {
            public struct Rsp
            {
                /// <summary>
                /// The three table addresses step by two in the fourth field, matching the 02 in
                /// their fifth field.
                /// </summary>
                public const string TAB_SIZE = "03 10 03 04 02 00 00";
                /// <summary>
                /// These table entries sit in block 03 between the _0x85/_0x86 timer entries at 00
                /// to 03 and _0x64's MODE at 10. TAB_LEN ends at 08 + 02 = 10, exactly where that
                /// MODE starts.
                /// </summary>
                public const string TAB_START = "03 10 03 06 02 00 00";
                public const string TAB_LEN = "03 10 03 08 02 00 00";
            }

        }
        public struct _0x34
        {
            public struct Req
            {
                /// <summary>
                /// In block 03 this MODE is at 16, above _0x64's MODE at 10 and clear of the table
                /// entries of _0x31.
                /// </summary>
                public const string MODE = "03 10 03 16 01 00 00";
            }

        }
        public struct _0x64
        {
            public struct Req
            {
                /// <summary>
                /// Field 10 of block 03 is the first slot after _0x31's TAB_LEN, which covers 08
                /// and 09.
                /// </summary>
                public const string MODE = "03 10 03 10 01 00 00";
            }
        }

        public struct _0x66
        {
            public struct Req
            {
                /// <summary>
                /// _0x66 owns block 20: a one-wide MODE at 00, followed by the response data from
                /// 01.
                /// </summary>
                public const string MODE = "03 10 20 00 01 00 00";
            }

            public struct Rsp
            {
                /// <summary>
                /// The fifth field 31 makes READER_INFO run from 01 up to 01 + 31 = 32, that is,
                /// through fourth field 31. That is the highest fourth field any entry starts at
                /// here.
                /// </summary>
                public const string READER_INFO = "03 10 20 01 31 00 00";
            }

        }
        /// <summary>
        /// RF_OUTPUT is in block 01 at field 01, between _0x74's INPUTS at 00 and _0x80's
        /// CFG_ADDRESS at 02.
        /// </summary>
        public struct _0x6A
        {
            public struct Req
            {
                public const string RF_OUTPUT = "03 10 01 01 01 00 00";
            }

        }

        public struct _0x6D
        {
            public struct Rsp
            {
                /// <summary>
                /// The three noise-level values are two wide each: 03 + 02 = 05 and 05 + 02 = 07,
                /// so NL_MAX ends at 09. _0xA0's PASSWORD then begins at 10 in the same block 02.
                /// </summary>
                public const string NL_MIN = "03 10 02 03 02 00 00";
                public const string NL_AVG = "03 10 02 05 02 00 00";
                public const string NL_MAX = "03 10 02 07 02 00 00";
            }

        }

        public struct _0x6E
        {
            public struct Req
            {
                /// <summary>
                /// _0x6E uses block 07 in the same shape as _0x66 in block 20: a one-wide MODE at
                /// 00, then a 31-wide data field starting at 01.
                /// </summary>
                public const string MODE = "03 10 07 00 01 00 00";
            }

            public struct Rsp
            {
                public const string DIAGNOSTIC_DATA = "03 10 07 01 31 00 00";
            }

        }

        public struct _0x71
        {
            public struct Req
            {
                /// <summary>
                /// The four request values chain by their width of 02: 01 to 03, 03 to 05, 05 to
                /// 07. OUT_TIME therefore ends at 09.
                /// </summary>
                public const string OUTPUT_STATE = "03 10 04 01 02 00 00";
                public const string OUTPUT_STATE_FLASH = "03 10 04 03 02 00 00";
                public const string OS_TIME = "03 10 04 05 02 00 00";
                public const string OUT_TIME = "03 10 04 07 02 00 00";
                /// <summary>
                /// Entries for OUT1 and OUT2 repeat the fourth field of OUTPUT_STATE. The LED and
                /// beeper entries use the next value in that field, so the parent and its entries
                /// are not one-to-one.
                /// </summary>
                public struct OutputState
                {
                    /// <summary>
                    /// Each slice starts where the previous one ends: OUT1 is at sixth field 00
                    /// with width 02, so OUT2 starts at 00 + 02 = 02 and ends at 04. Sixth fields
                    /// 04 to 07 of this byte have no name.
                    /// </summary>
                    public const string OUT1 = "03 10 04 01 01 00 02";
                    public const string OUT2 = "03 10 04 01 01 02 02";
                    /// <summary>
                    /// Fourth field 02 is the second byte of the two-wide OUTPUT_STATE that starts
                    /// at 01. The LED and beeper slices therefore still lie inside OUTPUT_STATE's
                    /// value: LED_GREEN at 00, LED_RED at 02 and BEEPER at 04, each two wide.
                    /// </summary>
                    public const string LED_GREEN = "03 10 04 02 01 00 02";
                    public const string LED_RED = "03 10 04 02 01 02 02";
                    public const string BEEPER = "03 10 04 02 01 04 02";

                }
                /// <summary>
                /// This struct mirrors OutputState with the fourth field moved to
                /// OUTPUT_STATE_FLASH's value. Change both structs together.
                /// </summary>
                public struct OutputStateFlash
                {
                    public const string OUT1 = "03 10 04 03 01 00 02";
                    public const string OUT2 = "03 10 04 03 01 02 02";
                    /// <summary>
                    /// Fourth field 04 is likewise the second byte of OUTPUT_STATE_FLASH, which
                    /// covers 03 and 04.
                    /// </summary>
                    public const string LED_GREEN = "03 10 04 04 01 00 02";
                    public const string LED_RED = "03 10 04 04 01 02 02";
                    public const string BEEPER = "03 10 04 04 01 04 02";

                }

            }
        }

        /// <summary>
        /// _0x72 uses block 34 for all its entries except No8's OUT_TIME, which is in block 35.
        /// </summary>
        public struct _0x72
        {
            public struct Req
            {
                /// <summary>
                /// MODE at 00 and OUT_N at 01 are one wide each, so the first output group, No1,
                /// starts at 02.
                /// </summary>
                public const string MODE = "03 10 34 00 01 00 00";
                public const string OUT_N = "03 10 34 01 01 00 00";


                /// <summary>
                /// No1 to No8 share one layout. Each group moves the fourth field on by four:
                /// OUT_NUMBER/OUT_TYPE at the base, OUT_STATE at base+1 and OUT_TIME at base+2.
                /// </summary>
                public struct No1
                {
                    /// <summary>
                    /// OUT_NUMBER and OUT_TYPE share the byte at fourth field 02. OUT_NUMBER is
                    /// sixth field 00 with width 04, and OUT_TYPE starts at 05 with width 03, so 05
                    /// + 03 = 08 fills the byte and slot 04 is left unnamed.
                    /// </summary>
                    public const string OUT_NUMBER = "03 10 34 02 01 00 04";
                    public const string OUT_TYPE = "03 10 34 02 01 05 03";
                    public const string OUT_STATE = "03 10 34 03 01 00 00";
                    /// <summary>
                    /// OUT_TIME is two wide, so 04 + 02 = 06, exactly where No2 starts. One byte
                    /// for number and type, one for state and two for time give the step of four
                    /// between groups.
                    /// </summary>
                    public const string OUT_TIME = "03 10 34 04 02 00 00";
                    /// <summary>
                    /// State entries repeat OUT_STATE's first five fields and divide its byte by
                    /// the last two fields.
                    /// </summary>
                    public struct State
                    {
                        /// <summary>
                        /// These slices tile the OUT_STATE byte with no gaps: 00 + 02 = 02 for
                        /// FREQUENCY, 02 + 02 = 04 for REPETITIONS, and 04 + 04 = 08 at the end.
                        /// </summary>
                        public const string MODE = "03 10 34 03 01 00 02";
                        public const string FREQUENCY = "03 10 34 03 01 02 02";
                        public const string REPETITIONS = "03 10 34 03 01 04 04";

                    }
                }


                /// <summary>
                /// No2 is No1 with every fourth field raised by four: 02 becomes 06, 03 becomes 07
                /// and 04 becomes 08. The State slices follow OUT_STATE to 07.
                /// </summary>
                public struct No2
                {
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
                    /// The fourth field is written in decimal. No2's 06 plus four gives 10 here,
                    /// not 0A, so any new group must be stepped in decimal.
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
                    /// No4 continues the step: number and type at 14, state at 15, time at 16 and
                    /// 17.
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
                    /// No5 uses 18, 19 and 20, and its OUT_TIME ends at 22, where No6 starts.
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
                    /// No6 uses 22, 23 and 24, with OUT_TIME ending at 26 for No7.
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
                    /// No7 uses 26, 27 and 28. Its OUT_TIME ends at 28 + 02 = 30, where No8 starts.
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

                /// <summary>
                /// For No8 the fourth field reaches 31 and OUT_TIME moves to the next value of the
                /// third field. Here the simple +2 step does not carry over.
                /// </summary>
                public struct No8
                {
                    public const string OUT_NUMBER = "03 10 34 30 01 00 04";
                    public const string OUT_TYPE = "03 10 34 30 01 05 03";
                    public const string OUT_STATE = "03 10 34 31 01 00 00";
                    /// <summary>
                    /// Adding to the fourth field, as for the other groups, gives 32 for this
                    /// OUT_TIME. That is not the address stored here, so code must read this
                    /// constant rather than derive it from No7.
                    /// </summary>
                    public const string OUT_TIME = "03 10 35 00 02 00 00";
                    public struct State
                    {
                        /// <summary>
                        /// The State slices stay at fourth field 31 with OUT_STATE; only OUT_TIME
                        /// moves to block 35.
                        /// </summary>
                        public const string MODE = "03 10 34 31 01 00 02";
                        public const string FREQUENCY = "03 10 34 31 01 02 02";
                        public const string REPETITIONS = "03 10 34 31 01 04 04";

                    }
                }

            }

        }

        public struct _0x74
        {
            public struct Rsp
            {
                /// <summary>
                /// INPUTS is one wide at block 01, field 00, the lowest slot of that block used by
                /// any command.
                /// </summary>
                public const string INPUTS = "03 10 01 00 01 00 00";

                /// <summary>
                /// IN1 to IN5 keep INPUTS' first five fields and step the sixth field by one each.
                /// </summary>
                public struct Inputs
                {

                    /// <summary>
                    /// IN1 to IN5 are one wide at sixth fields 00 to 04. Slots 05 to 07 of INPUTS
                    /// have no name.
                    /// </summary>
                    public const string IN1 = "03 10 01 00 01 00 01";
                    public const string IN2 = "03 10 01 00 01 01 01";
                    public const string IN3 = "03 10 01 00 01 02 01";
                    public const string IN4 = "03 10 01 00 01 03 01";
                    public const string IN5 = "03 10 01 00 01 04 01";

                }

            }

        }

        public struct _0x76
        {
            public struct Req
            {
                public const string MODE = "03 10 02 14 01 00 00";
            }

            public struct Rsp
            {
                /// <summary>
                /// The five antenna values follow MODE at 14, one wide each, at 15 to 19. So _0x76
                /// ends at 20 in block 02.
                /// </summary>
                public const string ANT_OUT_INT = "03 10 02 15 01 00 00";
                public const string ANT_OUT_EXT_1 = "03 10 02 16 01 00 00";
                public const string ANT_OUT_EXT_2 = "03 10 02 17 01 00 00";
                public const string ANT_OUT_EXT_3 = "03 10 02 18 01 00 00";
                public const string ANT_OUT_EXT_4 = "03 10 02 19 01 00 00";

            }
        }

        public struct _0x80
        {
            public struct Req
            {
                /// <summary>
                /// The single-byte CFG_ADDRESS values of _0x80, _0x81 and _0x83 are at fourth
                /// fields 02, 03 and 05 of block 01; no command here uses 04.
                /// </summary>
                public const string CFG_ADDRESS = "03 10 01 02 01 00 00";

                /// <summary>
                /// ADDRESS and LOCATION split the byte at CFG_ADDRESS; their first five fields must
                /// equal it.
                /// </summary>
                public struct CfgAddr
                {
                    /// <summary>
                    /// ADDRESS covers sixth fields 00 to 05 (width 06), so slot 06 is unnamed here.
                    /// _0x83 names that same slot MODE.
                    /// </summary>
                    public const string ADDRESS = "03 10 01 02 01 00 06";
                    public const string LOCATION = "03 10 01 02 01 07 01";

                }


            }
        }
        public struct _0x81
        {
            public struct Req
            {
                /// <summary>
                /// This command's addresses differ from _0x80's only in the fourth field, 03
                /// instead of 02.
                /// </summary>
                public const string CFG_ADDRESS = "03 10 01 03 01 00 00";

                public struct CfgAddr
                {
                    public const string ADDRESS = "03 10 01 03 01 00 06";
                    public const string LOCATION = "03 10 01 03 01 07 01";

                }


            }

        }
        public struct _0x83
        {
            public struct Req
            {
                public const string CFG_ADDRESS = "03 10 01 05 01 00 00";

                /// <summary>
                /// This struct adds MODE between ADDRESS and LOCATION. It is otherwise laid out
                /// like the CfgAddr structs of _0x80 and _0x81.
                /// </summary>
                public struct CfgAddr
                {
                    /// <summary>
                    /// Here the slices chain fully: 00 + 06 = 06 for MODE, and 06 + 01 = 07 for
                    /// LOCATION. All eight slots of the byte are named.
                    /// </summary>
                    public const string ADDRESS = "03 10 01 05 01 00 06";
                    public const string MODE = "03 10 01 05 01 06 01";
                    public const string LOCATION = "03 10 01 05 01 07 01";

                }


            }

        }
        public struct _0x85
        {
            public struct Req
            {
                /// <summary>
                /// _0x85.Req and _0x86.Rsp hold the same three addresses, so the request and
                /// response values read and write the same place. Keep them in step.
                /// </summary>
                public const string TIMER_HOUR = "03 10 03 00 01 00 00";
                public const string TIMER_MINUTE = "03 10 03 01 01 00 00";
                /// <summary>
                /// TIMER_MILLISECONDS is two wide, so it ends at 02 + 02 = 04, where _0x31's
                /// TAB_SIZE begins in block 03.
                /// </summary>
                public const string TIMER_MILLISECONDS = "03 10 03 02 02 00 00";
            }

        }
        public struct _0x86
        {
            public struct Rsp
            {
                public const string TIMER_HOUR = "03 10 03 00 01 00 00";
                /// <summary>
                /// The response names this value TIMER_MINUTES, while _0x85.Req names it
                /// TIMER_MINUTE. The address is the same, so code pairing the two must use each
                /// spelling as written.
                /// </summary>
                public const string TIMER_MINUTES = "03 10 03 01 01 00 00";
                public const string TIMER_MILLISECONDS = "03 10 03 02 02 00 00";

            }

        }
        public struct _0x87
        {
            public struct Req
            {
                /// <summary>
                /// _0x87.Req and _0x88.Rsp also share every address. An edit to one struct must be
                /// repeated in the other.
                /// </summary>
                public const string DATE_CENTURY = "03 10 22 00 01 00 00";
                /// <summary>
                /// In block 22, the date and time parts fill one-wide slots 00 through 06 with no
                /// gap, and the two-wide milliseconds value follows at 07.
                /// </summary>
                public const string DATE_YEAR = "03 10 22 01 01 00 00";
                public const string DATE_MONTH = "03 10 22 02 01 00 00";
                public const string DATE_DAY = "03 10 22 03 01 00 00";
                public const string DATE_TIMEZONE = "03 10 22 04 01 00 00";
                public const string TIME_HOUR = "03 10 22 05 01 00 00";
                public const string TIME_MINUTE = "03 10 22 06 01 00 00";
                public const string TIME_MILLISECONDS = "03 10 22 07 02 00 00";
            }

        }

        public struct _0x88
        {
            public struct Rsp
            {
                /// <summary>
                /// This list is the same as _0x87.Req's, in the same order, so index-based pairing
                /// of the two also lines up.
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

        public struct _0x8A
        {
            public struct Req
            {

                /// <summary>
                /// DEVICE, BANK and MODE take 08, 09 and 10. CFG_ADDRESS is two wide, 11 + 02 = 13,
                /// so CFG_N follows at 13 and _0x8A ends at 14.
                /// </summary>
                public const string DEVICE = "03 10 01 08 01 00 00";
                public const string BANK = "03 10 01 09 01 00 00";
                public const string MODE = "03 10 01 10 01 00 00";
                public const string CFG_ADDRESS = "03 10 01 11 02 00 00";
                public const string CFG_N = "03 10 01 13 01 00 00";

                /// <summary>
                /// The Mode entries split MODE's byte and must keep MODE's first five fields.
                /// </summary>
                public struct Mode
                {
                    /// <summary>
                    /// LOCATION is sixth field 00 and ALL is 06, each one wide. Slots 01 to 05 and
                    /// 07 of MODE have no name.
                    /// </summary>
                    public const string LOCATION = "03 10 01 10 01 00 01";
                    public const string ALL = "03 10 01 10 01 06 01";

                }


            }

        }

        public struct _0x8B
        {
            public struct Req
            {

                /// <summary>
                /// _0x8B's single-byte values run from 16 to 20 in block 01, so it ends at 21,
                /// where _0x8C's DEVICE starts. Slots 14 and 15, after _0x8A's CFG_N, are not used
                /// here.
                /// </summary>
                public const string DEVICE = "03 10 01 16 01 00 00";
                public const string BANK = "03 10 01 17 01 00 00";
                public const string MODE = "03 10 01 18 01 00 00";
                public const string CFG_N = "03 10 01 19 01 00 00";
                public const string BLOCK_SIZE = "03 10 01 20 01 00 00";
                /// <summary>
                /// This address is written with spaces around it, so code that parses or compares
                /// these strings must allow for surrounding spaces.
                /// </summary>
                public const string CFG_ADDRESS = " 03 10 64 00 02 00 00 ";


                public struct Mode
                {
                    /// <summary>
                    /// Only LOCATION is named here; this Mode has no ALL slice like _0x8A's.
                    /// </summary>
                    public const string LOCATION = "03 10 01 18 01 00 01";

                }


            }

        }

        public struct _0x8C
        {
            public struct Req
            {

                /// <summary>
                /// The layout matches _0x8A's shifted from 08 to 21. CFG_ADDRESS is two wide at 24,
                /// so CFG_N sits at 26.
                /// </summary>
                public const string DEVICE = "03 10 01 21 01 00 00";
                public const string BANK = "03 10 01 22 01 00 00";
                public const string MODE = "03 10 01 23 01 00 00";
                public const string CFG_ADDRESS = "03 10 01 24 02 00 00";
                public const string CFG_N = "03 10 01 26 01 00 00";

                /// <summary>
                /// This struct mirrors the Mode struct of _0x8A at this command's MODE address.
                /// </summary>
                public struct Mode
                {
                    public const string LOCATION = "03 10 01 23 01 00 01";
                    public const string ALL = "03 10 01 23 01 06 01";
                }


            }

        }

        public struct _0xA0
        {
            public struct Req
            {
                /// <summary>
                /// PASSWORD is four wide: 10 + 04 = 14, where _0x76's MODE starts in block 02.
                /// </summary>
                public const string PASSWORD = "03 10 02 10 04 00 00";

            }

        }

        public struct _0xA2
        {
            public struct Req
            {
                /// <summary>
                /// KEY_TYPE and KEY_ADDRESS take 00 and 01. KEY starts at 02 and is six wide, so it
                /// runs up to 08 in block 06.
                /// </summary>
                public const string KEY_TYPE = "03 10 06 00 01 00 00";
                public const string KEY_ADDRESS = "03 10 06 01 01 00 00";
                public const string KEY = "03 10 06 02 06 00 00";

            }

        }

        public struct _0xA3
        {
            public struct Req
            {

                /// <summary>
                /// Mode is declared before the MODE constant it splits; member order in a struct
                /// has no effect on lookup.
                /// </summary>
                public struct Mode
                {
                    /// <summary>
                    /// LOCATION is the one-wide slice at sixth field 00 of MODE, block 21 field 00.
                    /// </summary>
                    public const string LOCATION = "03 10 21 00 01 00 01";

                }
                /// <summary>
                /// KEY_INDEX, AUTHENTICATION_MODE and KEY_LEN fill 01 to 03 one wide each, so KEY
                /// starts at 04.
                /// </summary>
                public const string KEY_INDEX = "03 10 21 01 01 00 00";
                public const string AUTHENTICATION_MODE = "03 10 21 02 01 00 00";
                public const string KEY_LEN = "03 10 21 03 01 00 00";
                /// <summary>
                /// The fifth field holds the length of the value, so KEY here spans more than the
                /// single-byte entries around it.
                /// </summary>
                public const string KEY = "03 10 21 04 24 00 00";
                /// <summary>
                /// MODE sits at field 00, below KEY_INDEX, even though it is declared last.
                /// </summary>
                public const string MODE = "03 10 21 00 01 00 00";
            }

        }

        public struct _0xAD
        {
            public struct Req
            {
                /// <summary>
                /// KEY starts at 03 and is 32 wide, reaching 03 + 32 = 35. That passes 31, the
                /// highest starting fourth field used elsewhere, and the next command, _0xAE,
                /// starts at block 50 rather than 49.
                /// </summary>
                public const string MODE = "03 10 48 00 01 00 00";
                public const string KEY_TYPE = "03 10 48 01 01 00 00";
                public const string KEY_LEN = "03 10 48 02 01 00 00";
                public const string KEY = "03 10 48 03 32 00 00";
            }

        }

        public struct _0xAE
        {
            public struct Req
            {
                /// <summary>
                /// _0xAE repeats _0xAD's layout exactly, with block 50 in place of 48.
                /// </summary>
                public const string MODE = "03 10 50 00 01 00 00";
                public const string KEY_TYPE = "03 10 50 01 01 00 00";
                public const string KEY_LEN = "03 10 50 02 01 00 00";
                public const string KEY = "03 10 50 03 32 00 00";
            }

        }

        public struct _0xB0
        {
            /// <summary>
            /// SUB_COMMAND sits on the command struct itself rather than in Req, because each entry
            /// under SubCmd depends on it.
            /// </summary>
            public const string SUB_COMMAND = "03 10 08 00 01 00 00";

            public struct SubCmd
            {
                /// <summary>
                /// Each SubCmd struct is named after a sub-command value. Many of them reuse the
                /// same MODE and UID addresses, so changing one of those addresses affects every
                /// sub-command that shares it.
                /// </summary>
                public struct _0x01
                {
                    public struct Req
                    {
                        /// <summary>
                        /// NOTIFY_TIME is at block 08 field 16, and ANTENNA_SELECTION is in block
                        /// 09 at field 07, just before _0x25's TR_DRIVER at 08.
                        /// </summary>
                        public const string MODE = "03 10 08 01 01 00 00";
                        public const string NOTIFY_TIME = "03 10 08 16 01 00 00";
                        public const string ANTENNA_SELECTION = "03 10 09 07 01 00 00";
                        public struct Mode
                        {
                            /// <summary>
                            /// This Mode names sixth fields 04 to 07, one wide each. Slots 00 to 03
                            /// are unnamed here, while _0x02 and later sub-commands name 00 to 02
                            /// ADR.
                            /// </summary>
                            public const string ANT = "03 10 08 01 01 04 01";
                            public const string PRESC = "03 10 08 01 01 05 01";
                            public const string NOTIFY = "03 10 08 01 01 06 01";
                            public const string MORE = "03 10 08 01 01 07 01";
                        }
                    }
                }

                public struct _0x02
                {
                    public struct Req
                    {
                        public const string MODE = "03 10 08 01 01 00 00";
                        /// <summary>
                        /// The third field is written with three digits here. Parsing code must not
                        /// assume that every field is exactly two characters.
                        /// </summary>
                        public const string UID = "03 10 110 00 96 00 00";
                        /// <summary>
                        /// ADR is three wide from sixth field 00, covering slots 00 to 02 of the
                        /// shared MODE byte.
                        /// </summary>
                        public struct Mode
                        {
                            public const string ADR = "03 10 08 01 01 00 03";
                        }
                    }

                }

                /// <summary>
                /// Inside SubCmd, the simple name _0x22 refers to this struct, so the top-level
                /// ReaderCommand._0x22 must be written with its full name from here.
                /// </summary>
                public struct _0x22
                {
                    public struct Req
                    {
                        public const string MODE = "03 10 08 01 01 00 00";
                        public const string UID = "03 10 110 00 96 00 00";
                        public struct Mode
                        {
                            /// <summary>
                            /// ADR covers 00 to 02 and EXT_ADR is slot 05. Slots 03 and 04 are
                            /// unnamed here but are named SEC and UID_LF by _0x23.
                            /// </summary>
                            public const string ADR = "03 10 08 01 01 00 03";
                            public const string EXT_ADR = "03 10 08 01 01 05 01";
                        }

                        /// <summary>
                        /// NormAddrMode and ExtAddrMode give alternative addresses for the block
                        /// address and count. Which set applies depends on Mode.EXT_ADR.
                        /// </summary>
                        public struct NormAddrMode
                        {
                            /// <summary>
                            /// The extended DB_ADR starts at 09 02 and is two wide, covering 02 and
                            /// 03. This one-wide DB_ADR at 03 is therefore its second byte. Both
                            /// end at 04, where DBN has the same address in both modes.
                            /// </summary>
                            public const string DB_ADR = "03 10 09 03 01 00 00";
                            public const string DBN = "03 10 09 04 01 00 00";
                        }

                        public struct ExtAddrMode
                        {
                            /// <summary>
                            /// BANK is one wide at block 09 field 01. It sits between UID_LEN at 00
                            /// in later sub-commands and the extended DB_ADR at 02.
                            /// </summary>
                            public const string BANK = "03 10 09 01 01 00 00";
                            /// <summary>
                            /// Bank entries split the BANK byte; NUMBER must keep BANK's first five
                            /// fields.
                            /// </summary>
                            public struct Bank
                            {
                                /// <summary>
                                /// NUMBER is the two-wide slice at sixth field 00 of BANK.
                                /// </summary>
                                public const string NUMBER = "03 10 09 01 01 00 02";
                            }
                            public const string DB_ADR = "03 10 09 02 02 00 00";
                            public const string DBN = "03 10 09 04 01 00 00";
                        }
                    }

                    public struct Rsp
                    {

                        /// <summary>
                        /// The STATUS_0x95_ERROR address is the same in every sub-command that has
                        /// a Rsp. A change here must be made in all of them.
                        /// </summary>
                        public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";
                        public struct NormAddrMode
                        {
                            /// <summary>
                            /// The two DB_ADDRESS_ERROR entries have different widths in their
                            /// fifth field, so the extended-mode value is wider.
                            /// </summary>
                            public const string DB_ADDRESS_ERROR = "03 10 10 05 01 00 00";
                        }

                        public struct ExtAddrMode
                        {
                            /// <summary>
                            /// This entry covers 04 and 05 of block 10. The normal-mode entry at 05
                            /// is its second byte, the same overlap as DB_ADR in the request.
                            /// </summary>
                            public const string DB_ADDRESS_ERROR = "03 10 10 04 02 00 00";
                        }

                    }

                }

                public struct _0x23
                {
                    public struct Req
                    {
                        public const string MODE = "03 10 08 01 01 00 00";
                        public const string UID = "03 10 110 00 96 00 00";
                        public struct Mode
                        {
                            public const string ADR = "03 10 08 01 01 00 03";
                            /// <summary>
                            /// SEC fills slot 03, since ADR ends at 00 + 03 = 03. With UID_LF,
                            /// EXT_ADR, READ_COMPLETE_BANK and MORE at 04 to 07, this Mode names
                            /// every slot of the byte.
                            /// </summary>
                            public const string SEC = "03 10 08 01 01 03 01";
                            public const string UID_LF = "03 10 08 01 01 04 01";
                            public const string EXT_ADR = "03 10 08 01 01 05 01";
                            public const string READ_COMPLETE_BANK = "03 10 08 01 01 06 01";
                            public const string MORE = "03 10 08 01 01 07 01";
                        }

                        public struct NormAddrMode
                        {
                            public const string DB_ADR = "03 10 09 03 01 00 00";
                            public const string DBN = "03 10 09 04 01 00 00";
                        }

                        /// <summary>
                        /// Compared with _0x22, this adds UID_LEN, an access flag and password
                        /// fields to the extended addressing mode.
                        /// </summary>
                        public struct ExtAddrMode
                        {
                            /// <summary>
                            /// UID_LEN is the one-wide slot at field 00 of block 09, directly
                            /// before BANK.
                            /// </summary>
                            public const string UID_LEN = "03 10 09 00 01 00 00";
                            public const string BANK = "03 10 09 01 01 00 00";
                            public struct Bank
                            {
                                public const string NUMBER = "03 10 09 01 01 00 02";
                                /// <summary>
                                /// NUMBER covers slots 00 and 01 and ACCESS_FLAG is slot 07, so
                                /// slots 02 to 06 of BANK are unnamed.
                                /// </summary>
                                public const string ACCESS_FLAG = "03 10 09 01 01 07 01";
                            }
                            /// <summary>
                            /// The access password uses block 24: a one-wide length at 00, then a
                            /// 31-wide value from 01, the same shape as READER_INFO in block 20.
                            /// </summary>
                            public const string ACCESS_PASSWORD_LEN = "03 10 24 00 01 00 00";
                            public const string ACCESS_PASSWORD = "03 10 24 01 31 00 00";
                            public const string DB_ADR = "03 10 09 02 02 00 00";
                            public const string DBN = "03 10 09 04 01 00 00";
                        }

                    }

                    public struct Rsp
                    {

                        /// <summary>
                        /// This response has no DB_ADDRESS_ERROR entries, unlike _0x22 and _0x24.
                        /// </summary>
                        public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";

                    }

                }

                public struct _0x24
                {
                    public struct Req
                    {
                        public const string MODE = "03 10 08 01 01 00 00";
                        public const string UID = "03 10 110 00 96 00 00";
                        public struct Mode
                        {
                            public const string ADR = "03 10 08 01 01 00 03";
                            /// <summary>
                            /// WR_NE takes slot 03 of MODE, the same address _0x23 names SEC.
                            /// </summary>
                            public const string WR_NE = "03 10 08 01 01 03 01";
                            public const string UID_LF = "03 10 08 01 01 04 01";
                            public const string EXT_ADR = "03 10 08 01 01 05 01";
                        }

                        public struct NormAddrMode
                        {
                            public const string DB_ADR = "03 10 09 03 01 00 00";
                            public const string DBN = "03 10 09 04 01 00 00";
                        }

                        public struct ExtAddrMode
                        {
                            public const string UID_LEN = "03 10 09 00 01 00 00";
                            public const string BANK = "03 10 09 01 01 00 00";
                            public struct Bank
                            {
                                public const string NUMBER = "03 10 09 01 01 00 02";
                                public const string ACCESS_FLAG = "03 10 09 01 01 07 01";
                            }
                            public const string ACCESS_PASSWORD_LEN = "03 10 24 00 01 00 00";
                            public const string ACCESS_PASSWORD = "03 10 24 01 31 00 00";
                            public const string DB_ADR = "03 10 09 02 02 00 00";
                            /// <summary>
                            /// DBN is one wide at 04, so it ends at 05, the slot this sub-command
                            /// gives to DB_SIZE.
                            /// </summary>
                            public const string DBN = "03 10 09 04 01 00 00";
                            /// <summary>
                            /// DB_SIZE is only present for this sub-command's extended mode.
                            /// </summary>
                            public const string DB_SIZE = "03 10 09 05 01 00 00";
                        }

                    }


                    public struct Rsp
                    {

                        public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";
                        public struct NormAddrMode
                        {
                            /// <summary>
                            /// These two entries repeat _0x22.Rsp's exactly, including the overlap
                            /// of the normal entry with the second byte of the extended one.
                            /// </summary>
                            public const string DB_ADDRESS_ERROR = "03 10 10 05 01 00 00";
                        }

                        public struct ExtAddrMode
                        {
                            public const string DB_ADDRESS_ERROR = "03 10 10 04 02 00 00";
                        }

                    }


                }

                public struct _0x25
                {
                    public struct Req
                    {
                        public const string MODE = "03 10 08 01 01 00 00";
                        public const string UID = "03 10 110 00 96 00 00";
                        /// <summary>
                        /// Here UID_LEN is directly in Req rather than under an ExtAddrMode struct,
                        /// at the same address 09 00.
                        /// </summary>
                        public const string UID_LEN = "03 10 09 00 01 00 00";
                        /// <summary>
                        /// TR_DRIVER is at block 09 field 08, directly after _0x01's
                        /// ANTENNA_SELECTION at 07.
                        /// </summary>
                        public const string TR_DRIVER = "03 10 09 08 01 00 00";

                        public struct Mode
                        {
                            public const string ADR = "03 10 08 01 01 00 03";
                            public const string UID_LF = "03 10 08 01 01 04 01";
                            /// <summary>
                            /// CINF and DRV_SEL take slots 05 and 06 of MODE, which other
                            /// sub-commands name EXT_ADR and READ_COMPLETE_BANK.
                            /// </summary>
                            public const string CINF = "03 10 08 01 01 05 01";
                            public const string DRV_SEL = "03 10 08 01 01 06 01";
                        }

                    }

                    /// <summary>
                    /// FORMAT is at block 10 field 06, right after the 04 to 05 range used by
                    /// DB_ADDRESS_ERROR in _0x22 and _0x24.
                    /// </summary>
                    public struct Rsp
                    {

                        /// <summary>
                        /// FORMAT is the only response entry beyond the shared error status.
                        /// </summary>
                        public const string FORMAT = "03 10 10 06 01 00 00";
                        public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";
                    }

                }

                /// <summary>
                /// _0x26 through _0x2B hold the same members with the same addresses: MODE, UID,
                /// Mode.ADR and the status address. They differ only in struct name.
                /// </summary>
                public struct _0x26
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

                public struct _0x28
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

                public struct _0x29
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

                public struct _0x2A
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

                public struct _0x2B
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
                /// _0x2C has the same members as _0x26, plus a block address and count in Req.
                /// </summary>
                public struct _0x2C
                {
                    public struct Req
                    {
                        public const string MODE = "03 10 08 01 01 00 00";
                        public const string UID = "03 10 110 00 96 00 00";
                        /// <summary>
                        /// DB_ADR and DBN here sit directly in Req, with the same addresses as
                        /// NormAddrMode elsewhere.
                        /// </summary>
                        public const string DB_ADR = "03 10 09 03 01 00 00";
                        public const string DBN = "03 10 09 04 01 00 00";
                        public struct Mode
                        {
                            public const string ADR = "03 10 08 01 01 00 03";
                        }

                    }

                    public struct Rsp
                    {
                        /// <summary>
                        /// This is the same status address as in every other sub-command's
                        /// response, block 11 field 25.
                        /// </summary>
                        public const string STATUS_0x95_ERROR = "03 10 11 25 01 00 00";
                    }

                }


            }
        }


    }
}

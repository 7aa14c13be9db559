/*
 * Holds constant tables for the reader library: a version string, numeric reader type IDs with
 * predicates that sort an ID into air-interface families, and UHF region codes with a lookup of
 * display names. The predicates are pure checks over the constants and hold no state. IsHfReader
 * combines the three HF checks, and IsUhfReader forwards to the EPC Class1 Gen2 check. An ID can
 * belong to more than one family, so callers should not treat HF and UHF as exclusive.
 */
namespace NORTAVIO.Core
{
    public struct Const
    {
        public const string VERSION = "05.04.00";

        /// <summary>
        /// Reader type IDs, where the hex value is the ID and the trailing comment gives the same
        /// number in decimal; for example, 0x0000001F is 31. Some IDs differ only above the low
        /// byte, such as 0x15F and 0x25F, so compare the full value, not one byte.
        /// </summary>
        public struct ReaderType
        {
            public const uint ID_ISC_M02            = 0x0000001F; // 31
            public const uint ID_ISC_M02_M8         = 0x00000021; // 33
            public const uint ID_ISC_LR2500_B       = 0x0000002B; // 43
            public const uint ID_ISC_LR2500_A       = 0x0000002C; // 44
            public const uint ID_ISC_LR1002         = 0x0000002D; // 45
            public const uint ID_ISC_PRH101         = 0x0000003C; // 60
            public const uint ID_ISC_PRH101_U       = 0x0000003D; // 61
            public const uint ID_ISC_PRH102         = 0x0000003F; // 63
            public const uint ID_ISC_PRH200         = 0x00000040; // 64
            public const uint ID_ISC_MR101          = 0x0000004C; // 76
            public const uint ID_ISC_MR101_U        = 0x0000004E; // 78
            public const uint ID_ISC_MR102          = 0x0000004D; // 77
            public const uint ID_ISC_PRHD102        = 0x0000003E; // 62
            public const uint ID_ISC_MU02           = 0x00000032; // 50

            public const uint ID_ISC_MRU102         = 0x00000036; // 54
            public const uint ID_ISC_LRU1002        = 0x0000005B; // 91
            public const uint ID_ISC_LRU3000        = 0x0000005E; //94

            public const uint ID_ISC_LRU500_I_BD    = 0x0000015F; // 351
            public const uint ID_ISC_LRU500_I_POE   = 0x0000025F; // 607

            public const uint ID_ISC_ANTU_500_270_GA    = 0x00000082; // 130
            public const uint ID_ISC_ANTU_500_270_DM    = 0x00000083; // 131

            /// <summary>
            /// IsISO14443Reader tests the span from ID_CPRM02 to ID_CPR30_XX, which is 80 to 86, so
            /// every ID inside that span counts. Keep these values contiguous, or change that
            /// check.
            /// </summary>
            public const uint ID_CPRM02             = 0x00000050; // 80
            public const uint ID_CPR02              = 0x00000051; // 81
            public const uint ID_CPR40_XX_U         = 0x00000052; // 82
            public const uint ID_CPR40_XX           = 0x00000053; // 83
            public const uint ID_CPR50_XX           = 0x00000054; // 84
            public const uint ID_CPR44_XX           = 0x00000055; // 85
            public const uint ID_CPR30_XX           = 0x00000056; // 86
            public const uint ID_CPR47_XX           = 0x0000006F; // 111
            public const uint ID_CPR74              = 0x00000072; // 114

            public const uint ID_MAX50_XX           = 0x00000064; // 100

            public const uint ID_MAXU1002           = 0x00000065; // 101
            public const uint ID_MAXU500_I          = 0x0000035F; // 863
            public const uint ID_HYWEAR_COMPACT     = 0x0000008C; // 140
            public const int ID_ECCO_PLUS           = 0x0000008D; // 141
            
            /// <summary>
            /// Delegates to Misc_MC.GetReaderName, so the text for an unknown ID is whatever that
            /// method returns.
            /// </summary>
            public static string GetReaderName(uint readerType)
            {
                return Misc_MC.GetReaderName(readerType);
            }

            /// <summary>
            /// True for the IDs 80 to 86 and for ID_MAX50_XX and ID_CPR74. For example, 83 lies
            /// inside the range, while 111 (ID_CPR47_XX) does not, so it returns false.
            /// </summary>
            public static bool IsISO14443Reader(uint readerType)
            {
                // && binds tighter than ||, so the range test forms one operand and the two
                // equality checks are alternatives to it.
                if (readerType >= ID_CPRM02 && readerType <= ID_CPR30_XX
                    || readerType == ID_MAX50_XX
                    || readerType == ID_CPR74)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Returns true only for the listed case labels, which fall through to one return.
            /// ID_CPR30_XX, ID_MAX50_XX and ID_CPR74 are also ISO14443 readers, and ID_ISC_PRHD102
            /// is also an EPC Class1 Gen2 reader.
            /// </summary>
            public static bool IsISO15693Reader(uint readerType)
            {
                switch (readerType)
                {
                    case ID_ISC_M02:
                    case ID_ISC_M02_M8:
                    case ID_ISC_LR2500_B:
                    case ID_ISC_LR2500_A:
                    case ID_ISC_LR1002:

                    case ID_ISC_PRH101:
                    case ID_ISC_PRH101_U:
                    case ID_ISC_PRHD102:
                    case ID_ISC_PRH102:
                    case ID_ISC_PRH200:

                    case ID_ISC_MR101:
                    case ID_ISC_MR102:
                    case ID_ISC_MR101_U:

                    case ID_CPR30_XX:
                    case ID_MAX50_XX:

                    case ID_CPR74:

					// ID_ECCO_PLUS is declared as int rather than uint; as a constant in range, it
					// converts to uint, so it can serve as a case label here.
					case ID_ECCO_PLUS:
                        return true;
                }

                return false;
            }

            /// <summary>
            /// True only for ID_ISC_LR2500_A and ID_CPR74, and both of these are also listed as
            /// ISO15693 readers.
            /// </summary>
            public static bool IsISO180003m3Reader(uint readerType)
            {
                if (readerType == ID_ISC_LR2500_A
                    || readerType == ID_CPR74)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Any ID not listed falls through to false, including ID_ISC_ANTU_500_270_GA and
            /// ID_ISC_ANTU_500_270_DM, which no HF check lists either.
            /// </summary>
            public static bool IsEPCC1G2Reader(uint readerType)
            {
                switch (readerType)
                {
                    case ID_ISC_MU02:
                    case ID_ISC_MRU102:
                    case ID_ISC_PRHD102:

                    case ID_ISC_LRU1002:
                    case ID_ISC_LRU3000:

                    case ID_ISC_LRU500_I_BD:
                    case ID_ISC_LRU500_I_POE:

                    case ID_MAXU1002:
                    case ID_MAXU500_I:

                    case ID_HYWEAR_COMPACT:
                        return true;
                }

                return false;
            }

            /// <summary>
            /// Short-circuit OR of the three HF checks. ID_ISC_PRHD102 makes both this method and
            /// IsUhfReader return true, while the two ANTU IDs make both return false.
            /// </summary>
            public static bool IsHfReader(uint readerType)
            {
                return IsISO14443Reader(readerType)
                    || IsISO15693Reader(readerType)
                    || IsISO180003m3Reader(readerType);
            }

            /// <summary>
            /// UHF means EPC Class1 Gen2 alone here, so a new UHF family must be added to this
            /// expression.
            /// </summary>
            public static bool IsUhfReader(uint readerType)
            {
                return IsEPCC1G2Reader(readerType);                        
            }
        }

        /// <summary>
        /// The EU codes run 6, 22, 38 and on in steps of 16, and the FCC codes run 4, 20, 36 and on
        /// in steps of 16. The manual codes are 254 and 255. No EU code therefore equals an FCC
        /// code, and both sets can share one switch.
        /// </summary>
        public struct UhfRegion
        {
            public struct EU
            {
                public const uint EUROPE = 6;
                public const uint ASIA_OCEANIA = 22;
                public const uint RUSSIA = 38;
                public const uint AFRICA = 54;
                public const uint INDIA = 70;
                public const uint MOROCCO = 86;
                public const uint MANUAL = 254;
            }

            public struct FCC
            {
                public const uint USA = 4;
                public const uint CHINA = 20;
                public const uint AUSTRALIA_NEW_ZEALAND = 36;
                public const uint BRAZIL = 52;
                public const uint ISRAEL = 68;
                public const uint JAPAN = 84;
                public const uint MALAYSIA = 100;
                public const uint KOREA = 116;
                public const uint MANUAL = 255;
            }

            /// <summary>
            /// This is an instance method although it reads no fields, so a caller needs a value:
            /// default(Const.UhfRegion).GetRegionName(22) yields "EU: Asia / Oceania".
            /// </summary>
            public string GetRegionName(uint region)
            {
                // C# requires distinct case constants, so a new region code that repeats an
                // existing value will not compile.
                switch (region)
                {
                    case EU.EUROPE: return "EU: Europe";
                    case EU.ASIA_OCEANIA: return "EU: Asia / Oceania";
                    case EU.RUSSIA: return "EU: Russia";
                    case EU.AFRICA: return "EU: Africa";
                    case EU.INDIA: return "EU: India";
                    case EU.MOROCCO: return "EU: Morocco";
                    case EU.MANUAL: return "EU: manual";

                    case FCC.USA: return "FCC: USA";
                    case FCC.CHINA: return "FCC: China";
                    case FCC.AUSTRALIA_NEW_ZEALAND: return "FCC: Australia";
                    case FCC.BRAZIL: return "FCC: Brazil";
                    case FCC.ISRAEL: return "FCC: Israel";
                    case FCC.JAPAN: return "FCC: Japan";
                    case FCC.MALAYSIA: return "FCC: Malaysia";
                    case FCC.KOREA: return "FCC: Korea";
                    case FCC.MANUAL: return "FCC: manual";

                    // Any code not listed, such as 0 or 5, gets this fixed text instead of an
                    // exception.
                    default: return "Unknown region";
                }
            }
        }
    }
}

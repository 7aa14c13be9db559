/*
 * Holds a table of string keys in which related keys share a third field and are ordered within it
 * by the fourth. For many neighbouring keys, one key's fourth field plus its fifth field gives the
 * next key's fourth field: for example, "03 10 01 06 02" is followed by "03 10 01 08 01", since 06
 * plus 02 gives 08. Keys whose last two fields are not 00 00 repeat the first five fields of a
 * parent key and change only those last two. The struct declares no instance fields, methods or
 * constructors, so callers read each key through the type name and no state passes between
 * members.
 */
namespace LORNEBEX
{
    /// <summary>
    /// Each key is seven space-separated numeric fields. Every member is a compile-time constant,
    /// so other assemblies that use a public member keep the value they were built with. After any
    /// value is changed, those assemblies must be rebuilt. Several members share one string, so a
    /// lookup by value cannot tell such aliases apart.
    /// </summary>
    public struct NortavioIscReaderID
    {
        /* class constants */
        public const string NORTAVIO_ISC_TMP_INP_STATE = "03 10 01 00 01 00 00";
        /// <summary>
        /// IN1 repeats the first five fields of NORTAVIO_ISC_TMP_INP_STATE and changes only the
        /// last two, from 00 00 to 00 01. IN1 to IN5 then step the sixth field through 00, 01, 02,
        /// 03 and 04 while the seventh stays 01. The DIP keys carry on from 04 to 07, so these nine
        /// names share one parent entry but use only eight distinct sixth-field values.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_INP_STATE_IN1 = "03 10 01 00 01 00 01";
        public const string NORTAVIO_ISC_TMP_INP_STATE_IN2 = "03 10 01 00 01 01 01";
        public const string NORTAVIO_ISC_TMP_INP_STATE_IN3 = "03 10 01 00 01 02 01";
        public const string NORTAVIO_ISC_TMP_INP_STATE_IN4 = "03 10 01 00 01 03 01";
        public const string NORTAVIO_ISC_TMP_INP_STATE_IN5 = "03 10 01 00 01 04 01";
        /// <summary>
        /// This has the same string as NORTAVIO_ISC_TMP_INP_STATE_IN5, so both names address one entry.
        /// Changing one without the other splits them.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_INP_STATE_DIP1 = "03 10 01 00 01 04 01";
        /// <summary>
        /// DIP2 to DIP4 continue at sixth fields 05, 06 and 07, which makes 07 the highest sixth
        /// field any key under INP_STATE uses.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_INP_STATE_DIP2 = "03 10 01 00 01 05 01";
        public const string NORTAVIO_ISC_TMP_INP_STATE_DIP3 = "03 10 01 00 01 06 01";
        public const string NORTAVIO_ISC_TMP_INP_STATE_DIP4 = "03 10 01 00 01 07 01";
        /// <summary>
        /// The fourth field steps by one through INP_STATE (00), RF_ONOFF (01), READ_CFG (02),
        /// WRITE_CFG (03), SAVE_CFG (04) and RESET_CFG (05), each with fifth field 01. So 00 plus
        /// 01 gives 01, and the chain continues until 05 plus 01 gives 06, where ANTENNA_VALUE
        /// starts.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_RF_ONOFF = "03 10 01 01 01 00 00";
        /// <summary>
        /// This shares its first five fields with NORTAVIO_ISC_TMP_RF_ONOFF and differs only in the
        /// last two. The same holds for the DC and MAINTAIN_HOST_MODE keys below.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_RF_ONOFF_ANT_NR = "03 10 01 01 01 00 03";
        /// <summary>
        /// Sub-keys under RF_ONOFF use sixth fields 00 (ANT_NR, seventh field 03), 04 (DC) and 07
        /// (MAINTAIN_HOST_MODE). ANT_NR's 00 plus 03 reaches 03, so no key in this group uses sixth
        /// field 03, 05 or 06. This differs from the READ_CFG group below, which leaves no sixth
        /// field unused.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_RF_ONOFF_DC = "03 10 01 01 01 04 01";
        public const string NORTAVIO_ISC_TMP_RF_ONOFF_MAINTAIN_HOST_MODE = "03 10 01 01 01 07 01";
        public const string NORTAVIO_ISC_TMP_READ_CFG = "03 10 01 02 01 00 00";
        /// <summary>
        /// The READ_CFG sub-keys chain without a gap. ADR has sixth field 00 and seventh field 06,
        /// and 00 plus 06 gives 06, which is MODE's sixth field. MODE's 06 plus its seventh field
        /// 01 gives 07 for LOC, and 07 plus 01 ends at 08.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_READ_CFG_ADR = "03 10 01 02 01 00 06";
        public const string NORTAVIO_ISC_TMP_READ_CFG_MODE = "03 10 01 02 01 06 01";
        public const string NORTAVIO_ISC_TMP_READ_CFG_LOC = "03 10 01 02 01 07 01";
        /// <summary>
        /// WRITE_CFG, SAVE_CFG and RESET_CFG, at fourth fields 03, 04 and 05, each copy the
        /// READ_CFG pattern of 00 06, 06 01 and 07 01. Every string is written out in full, so
        /// changing the sub-key pattern of one group leaves the other groups unchanged.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_WRITE_CFG = "03 10 01 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_WRITE_CFG_ADR = "03 10 01 03 01 00 06";
        public const string NORTAVIO_ISC_TMP_WRITE_CFG_MODE = "03 10 01 03 01 06 01";
        public const string NORTAVIO_ISC_TMP_WRITE_CFG_LOC = "03 10 01 03 01 07 01";
        public const string NORTAVIO_ISC_TMP_SAVE_CFG = "03 10 01 04 01 00 00";
        public const string NORTAVIO_ISC_TMP_SAVE_CFG_ADR = "03 10 01 04 01 00 06";
        public const string NORTAVIO_ISC_TMP_SAVE_CFG_MODE = "03 10 01 04 01 06 01";
        public const string NORTAVIO_ISC_TMP_SAVE_CFG_LOC = "03 10 01 04 01 07 01";
        public const string NORTAVIO_ISC_TMP_RESET_CFG = "03 10 01 05 01 00 00";
        public const string NORTAVIO_ISC_TMP_RESET_CFG_ADR = "03 10 01 05 01 00 06";
        public const string NORTAVIO_ISC_TMP_RESET_CFG_MODE = "03 10 01 05 01 06 01";
        public const string NORTAVIO_ISC_TMP_RESET_CFG_LOC = "03 10 01 05 01 07 01";

        /// <summary>
        /// This is the only ISCM-prefixed key. Its fifth field is 02 where its neighbours have 01.
        /// </summary>
        public const string NORTAVIO_ISCM_TMP_ANTENNA_VALUE = "03 10 01 06 02 00 00";
        /// <summary>
        /// Fourth field 08 follows ANTENNA_VALUE at 06, whose fifth field 02 gives 06 plus 02
        /// equals 08, so this key starts right after it. From here the third-field 01 group runs on
        /// in single steps through 09 and 10 up to 26.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x8A_READ_DEVICE = "03 10 01 08 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x8A_READ_BANK = "03 10 01 09 01 00 00";
        /// <summary>
        /// READ_MODE has two sub-keys, LOC at sixth field 00 and ALL at sixth field 06, each with
        /// seventh field 01. The 0x8C RESET_MODE keys below use the same two pairs, while 0x8B
        /// WRITE_MODE has only the LOC pair.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x8A_READ_MODE = "03 10 01 10 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x8A_READ_MODE_LOC = "03 10 01 10 01 00 01";
        public const string NORTAVIO_ISC_TMP_0x8A_READ_MODE_ALL = "03 10 01 10 01 06 01";
        /// <summary>
        /// This is the first key in the 0x8A block with fifth field 02. At fourth field 11, 11 plus
        /// 02 gives 13, where READ_REQ_CFG_N starts, so no key uses fourth field 12.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x8A_READ_REQ_CFG_ADR = "03 10 01 11 02 00 00";
        public const string NORTAVIO_ISC_TMP_0x8A_READ_REQ_CFG_N = "03 10 01 13 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x8A_READ_RSP_CFG_N = "03 10 01 14 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x8A_READ_RSP_CFG_SIZE = "03 10 01 15 01 00 00";
        /// <summary>
        /// The 0x8B keys continue the same third-field 01 group at fourth fields 16 to 20, directly
        /// after 0x8A_READ_RSP_CFG_SIZE at 15. The struct's only
        /// NORTAVIO_ISC_TMP_0x8B_WRITE_CFG_ADR sits far below at third field 64, with padded
        /// spaces, so it is not among these fourth fields.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x8B_WRITE_DEVICE = "03 10 01 16 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x8B_WRITE_BANK = "03 10 01 17 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x8B_WRITE_MODE = "03 10 01 18 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x8B_WRITE_MODE_LOC = "03 10 01 18 01 00 01";
        public const string NORTAVIO_ISC_TMP_0x8B_WRITE_CFG_N = "03 10 01 19 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x8B_WRITE_CFG_SIZE = "03 10 01 20 01 00 00";
        /// <summary>
        /// The 0x8C keys run from fourth field 21 to 26. RESET_CFG_ADR at 24 has fifth field 02, so
        /// 24 plus 02 gives 26 for RESET_CFG_N. This mirrors READ_REQ_CFG_ADR at 11 and
        /// READ_REQ_CFG_N at 13 in the 0x8A block.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x8C_RESET_DEVICE = "03 10 01 21 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x8C_RESET_BANK = "03 10 01 22 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x8C_RESET_MODE = "03 10 01 23 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x8C_RESET_MODE_LOC = "03 10 01 23 01 00 01";
        public const string NORTAVIO_ISC_TMP_0x8C_RESET_MODE_ALL = "03 10 01 23 01 06 01";
        public const string NORTAVIO_ISC_TMP_0x8C_RESET_CFG_ADR = "03 10 01 24 02 00 00";
        public const string NORTAVIO_ISC_TMP_0x8C_RESET_CFG_N = "03 10 01 26 01 00 00";
        /// <summary>
        /// Here the prefix becomes ISCLR, the third field changes from 01 to 02, and the fourth
        /// field restarts at 00. The BRM keys take fourth fields 00, 01 and 02, each with fifth
        /// field 01, so 02 plus 01 gives 03, where the NOISE_LEVEL block begins.
        /// </summary>
        public const string NORTAVIO_ISCLR_TMP_BRM_SETS = "03 10 02 00 01 00 00";
        public const string NORTAVIO_ISCLR_TMP_BRM_TRDATA = "03 10 02 01 01 00 00";
        /// <summary>
        /// TRDATA's sub-keys use sixth fields 00, 01, 04 and 05, each with seventh field 01. The
        /// ADV_BRM_TRDATA1 keys at third field 18 reuse these four sixth fields for SNR, DB, ANT
        /// and TIME, and add 02, 03, 06 and 07.
        /// </summary>
        public const string NORTAVIO_ISCLR_TMP_BRM_TRDATA_SNR = "03 10 02 01 01 00 01";
        public const string NORTAVIO_ISCLR_TMP_BRM_TRDATA_DB = "03 10 02 01 01 01 01";
        public const string NORTAVIO_ISCLR_TMP_BRM_TRDATA_ANT = "03 10 02 01 01 04 01";
        public const string NORTAVIO_ISCLR_TMP_BRM_TRDATA_TIME = "03 10 02 01 01 05 01";
        public const string NORTAVIO_ISCLR_TMP_BRM_RECSETS = "03 10 02 02 01 00 00";
        /// <summary>
        /// The fifth field is 06 and the fourth is 03. The MIN, AVG and MAX keys start at 03, 05
        /// and 07, each with 02 in the fifth field, so together they fill 03 to 08. Keep that span
        /// consistent if any of them moves.
        /// </summary>
        public const string NORTAVIO_ISCLR_TMP_NOISE_LEVEL = "03 10 02 03 06 00 00";
        public const string NORTAVIO_ISCLR_TMP_NOISE_LEVEL_MIN = "03 10 02 03 02 00 00";
        public const string NORTAVIO_ISCLR_TMP_NOISE_LEVEL_AVG = "03 10 02 05 02 00 00";
        public const string NORTAVIO_ISCLR_TMP_NOISE_LEVEL_MAX = "03 10 02 07 02 00 00";
        /// <summary>
        /// Fourth field 10 with fifth field 04 gives 14, where 0x76_MODE starts. NOISE_LEVEL_MAX at
        /// 07 with fifth field 02 ends at 09, so no key under third field 02 uses fourth field 09.
        /// </summary>
        public const string NORTAVIO_ISCLR_TMP_READER_PW = "03 10 02 10 04 00 00";
        public const string NORTAVIO_ISC_TMP_0x76_MODE = "03 10 02 14 01 00 00";
        /// <summary>
        /// Fifth field 05 from fourth field 15 gives 15 plus 05 equals 20. That matches the five
        /// keys below with fifth field 01: INT at 15 and EXT_1 to EXT_4 at 16 to 19. ANTENNA_OUT
        /// and ANTENNA_OUT_INT agree up to the fourth field and differ only in the fifth, 05
        /// against 01.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_ANTENNA_OUT = "03 10 02 15 05 00 00";
        public const string NORTAVIO_ISC_TMP_ANTENNA_OUT_INT = "03 10 02 15 01 00 00";
        public const string NORTAVIO_ISC_TMP_ANTENNA_OUT_EXT_1 = "03 10 02 16 01 00 00";
        public const string NORTAVIO_ISC_TMP_ANTENNA_OUT_EXT_2 = "03 10 02 17 01 00 00";
        public const string NORTAVIO_ISC_TMP_ANTENNA_OUT_EXT_3 = "03 10 02 18 01 00 00";
        public const string NORTAVIO_ISC_TMP_ANTENNA_OUT_EXT_4 = "03 10 02 19 01 00 00";
        /// <summary>
        /// The fifth field 04 equals the sum of the fifth fields of TIME_H (01), TIME_M (01) and
        /// TIME_MS (02). Their fourth fields 00, 01 and 02 follow on from one another.
        /// </summary>
        public const string NORTAVIO_ISCLR_TMP_TIME = "03 10 03 00 04 00 00";
        public const string NORTAVIO_ISCLR_TMP_TIME_H = "03 10 03 00 01 00 00";
        public const string NORTAVIO_ISCLR_TMP_TIME_M = "03 10 03 01 01 00 00";
        public const string NORTAVIO_ISCLR_TMP_TIME_MS = "03 10 03 02 02 00 00";
        /// <summary>
        /// TIME_MS at 02 with fifth field 02 ends at 04. TAB_SIZE, TAB_START and TAB_LEN then take
        /// fourth fields 04, 06 and 08, each with fifth field 02, so 08 plus 02 gives 10 for
        /// SYSTEM_RESET_MODE.
        /// </summary>
        public const string NORTAVIO_ISCLR_TMP_TAB_SIZE = "03 10 03 04 02 00 00";
        public const string NORTAVIO_ISCLR_TMP_TAB_START = "03 10 03 06 02 00 00";
        public const string NORTAVIO_ISCLR_TMP_TAB_LEN = "03 10 03 08 02 00 00";
        public const string NORTAVIO_ISC_TMP_SYSTEM_RESET_MODE = "03 10 03 10 01 00 00";
        /// <summary>
        /// The 0x35 keys run at fourth fields 11, 12 and 13 with fifth field 01, then CYCLE_TIMEOUT
        /// sits at 14 with fifth field 02. So 14 plus 02 gives 16, where 0x34_MODE sits, and no key
        /// under third field 03 uses fourth field 15.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x35_MODE = "03 10 03 11 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x35_OPTION = "03 10 03 12 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x35_CYCLE = "03 10 03 13 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x35_CYCLE_TIMEOUT = "03 10 03 14 02 00 00";
        public const string NORTAVIO_ISC_TMP_0x34_MODE = "03 10 03 16 01 00 00";
        /// <summary>
        /// Under third field 04 the fourth field starts at 01, not 00. OS, OSF, OSTIME and OUTTIME
        /// sit at 01, 03, 05 and 07, each with fifth field 02, and each is the previous fourth
        /// field plus 02.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_OUT_OS = "03 10 04 01 02 00 00";
        public const string NORTAVIO_ISC_TMP_OUT_OSF = "03 10 04 03 02 00 00";
        public const string NORTAVIO_ISC_TMP_OUT_OSTIME = "03 10 04 05 02 00 00";
        public const string NORTAVIO_ISC_TMP_OUT_OUTTIME = "03 10 04 07 02 00 00";
        /// <summary>
        /// The ISC output-state keys and the ISCLR ones below share fourth and fifth fields but use
        /// different sixth fields.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_OUT_OS_OUT1 = "03 10 04 01 01 00 02";
        /// <summary>
        /// The sub-keys below OS and OSF step through the sixth field in twos: 00 plus seventh
        /// field 02 gives 02, and 02 plus 02 gives 04. OUT1 and OUT2 sit under fourth field 01 (03
        /// for OSF), while LED_G, LED_R and BEEPER sit under 02 (04 for OSF). So each OS or OSF
        /// key, with fifth field 02, has sub-keys in two consecutive fourth fields.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_OUT_OS_OUT2 = "03 10 04 01 01 02 02";
        public const string NORTAVIO_ISC_TMP_OUT_OS_LED_G = "03 10 04 02 01 00 02";
        public const string NORTAVIO_ISC_TMP_OUT_OS_LED_R = "03 10 04 02 01 02 02";
        public const string NORTAVIO_ISC_TMP_OUT_OS_BEEPER = "03 10 04 02 01 04 02";
        public const string NORTAVIO_ISC_TMP_OUT_OSF_OUT1 = "03 10 04 03 01 00 02";
        public const string NORTAVIO_ISC_TMP_OUT_OSF_OUT2 = "03 10 04 03 01 02 02";
        public const string NORTAVIO_ISC_TMP_OUT_OSF_LED_G = "03 10 04 04 01 00 02";
        public const string NORTAVIO_ISC_TMP_OUT_OSF_LED_R = "03 10 04 04 01 02 02";
        public const string NORTAVIO_ISC_TMP_OUT_OSF_BEEPER = "03 10 04 04 01 04 02";
        /// <summary>
        /// This equals NORTAVIO_ISC_TMP_OUT_OS_OUT2. Likewise NORTAVIO_ISCLR_TMP_OUT_OSF_OUT1 equals
        /// NORTAVIO_ISC_TMP_OUT_OSF_OUT2, so each pair addresses one entry under two names.
        /// </summary>
        public const string NORTAVIO_ISCLR_TMP_OUT_OS_OUT1 = "03 10 04 01 01 02 02";
        /// <summary>
        /// The ISCLR sub-keys step through sixth fields 02, 04 and 06 with seventh field 02, two
        /// places above the ISC set, and all sit under fourth field 01 for OS and 03 for OSF. ISCLR
        /// OUT2 at sixth field 04 matches no ISC string, because the ISC keys under fourth field 01
        /// stop at sixth field 02.
        /// </summary>
        public const string NORTAVIO_ISCLR_TMP_OUT_OS_OUT2 = "03 10 04 01 01 04 02";
        public const string NORTAVIO_ISCLR_TMP_OUT_OS_REL = "03 10 04 01 01 06 02";
        public const string NORTAVIO_ISCLR_TMP_OUT_OSF_OUT1 = "03 10 04 03 01 02 02";
        public const string NORTAVIO_ISCLR_TMP_OUT_OSF_OUT2 = "03 10 04 03 01 04 02";
        public const string NORTAVIO_ISCLR_TMP_OUT_OSF_REL = "03 10 04 03 01 06 02";
        /// <summary>
        /// The fifth field is 11, and the SOFTVER sub-keys below start at fourth fields 00 through
        /// 11. SW_REV (00, length 02) overlaps SW_REV_HIGH (00) and SW_REV_LOW (01).
        /// </summary>
        public const string NORTAVIO_ISC_TMP_SOFTVER = "03 10 05 00 11 00 00";
        public const string NORTAVIO_ISC_TMP_SOFTVER_SW_REV = "03 10 05 00 02 00 00";
        public const string NORTAVIO_ISC_TMP_SOFTVER_SW_REV_HIGH = "03 10 05 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_SOFTVER_SW_REV_LOW = "03 10 05 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_SOFTVER_D_REV = "03 10 05 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_SOFTVER_HW_TYPE = "03 10 05 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_SOFTVER_SW_TYPE = "03 10 05 04 01 00 00";
        /// <summary>
        /// From D_REV at 02 onward the SOFTVER sub-keys chain. D_REV, HW_TYPE and SW_TYPE sit at
        /// 02, 03 and 04 with fifth field 01. TR_TYPE, RX_BUF and TX_BUF then sit at 05, 07 and 09
        /// with fifth field 02, each the previous fourth field plus its fifth. TX_BUF's 09 plus 02
        /// gives 11, the same end as SOFTVER's 00 plus 11.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_SOFTVER_TR_TYPE = "03 10 05 05 02 00 00";
        public const string NORTAVIO_ISC_TMP_SOFTVER_RX_BUF = "03 10 05 07 02 00 00";
        public const string NORTAVIO_ISC_TMP_SOFTVER_TX_BUF = "03 10 05 09 02 00 00";
        /// <summary>
        /// At fourth field 11 this key starts exactly where SOFTVER ends, since 00 plus 11 gives
        /// 11. It therefore lies outside the 00 to 10 range that SOFTVER reaches, even though it
        /// carries the SOFTVER name prefix.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_SOFTVER_TR_TYPE_UHF = "03 10 05 11 02 00 00";
        /// <summary>
        /// Third field 06 holds three keys: KEY_TYPE at 00 and KEY_ADR at 01, each with fifth field
        /// 01, then KEY at 02 with fifth field 06, which reaches 08.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_ISO14443A_KEY_TYPE = "03 10 06 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_ISO14443A_KEY_ADR = "03 10 06 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_ISO14443A_KEY = "03 10 06 02 06 00 00";
        public const string NORTAVIO_ISC_TMP_DIAG_MODE = "03 10 07 00 01 00 00";
        /// <summary>
        /// DIAG_MODE at 00 with fifth field 01 leads into DIAG_DATA at 01, and 01 plus 31 gives 32.
        /// READER_INFO at third field 20 uses the same 01 and 31 fields.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_DIAG_DATA = "03 10 07 01 31 00 00";
        /// <summary>
        /// Most B0 keys sit in third fields 08, 09 and 10, for command and mode, request and
        /// response keys. B0_ISO_ERROR, the B0_ACCESS keys and B0_REQ_UID lie in other third-field
        /// groups.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B0_CMD = "03 10 08 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_MODE = "03 10 08 01 01 00 00";
        /// <summary>
        /// MORE uses sixth field 07, and it is the only B0_MODE sub-key there. The shared strings
        /// use 06, 05, 04 and 03, and ADR sits at 00 with seventh field 03, which reaches 03. So
        /// together the B0_MODE sub-keys use every sixth field from 00 to 07.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B0_MODE_MORE = "03 10 08 01 01 07 01";
        /// <summary>
        /// NOTIFY, DRV_SEL and READ_COMPLETE_BANK are identical strings. EXT_ADR, CINF and PRESC
        /// are identical, as are UID_LF and ANT, and SEC and WR_NE. Each group addresses one entry
        /// under several names.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B0_MODE_NOTIFY = "03 10 08 01 01 06 01";
        public const string NORTAVIO_ISC_TMP_B0_MODE_DRV_SEL = "03 10 08 01 01 06 01";
        public const string NORTAVIO_ISC_TMP_B0_MODE_READ_COMPLETE_BANK = "03 10 08 01 01 06 01";
        public const string NORTAVIO_ISC_TMP_B0_MODE_EXT_ADR = "03 10 08 01 01 05 01";
        public const string NORTAVIO_ISC_TMP_B0_MODE_CINF = "03 10 08 01 01 05 01";
        public const string NORTAVIO_ISC_TMP_B0_MODE_PRESC = "03 10 08 01 01 05 01";
        public const string NORTAVIO_ISC_TMP_B0_MODE_UID_LF = "03 10 08 01 01 04 01";
        public const string NORTAVIO_ISC_TMP_B0_MODE_ANT = "03 10 08 01 01 04 01";
        public const string NORTAVIO_ISC_TMP_B0_MODE_SEC = "03 10 08 01 01 03 01";
        public const string NORTAVIO_ISC_TMP_B0_MODE_WR_NE = "03 10 08 01 01 03 01";
        /// <summary>
        /// This is the only B0 mode sub-key with a last field other than 01. The B1, B2, B3 and B4
        /// _MODE_ADR keys follow the same "00 03" pattern.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B0_MODE_ADR = "03 10 08 01 01 00 03";
        /// <summary>
        /// After B0_MODE at fourth field 01, the next B0 key in third field 08 is at 16, so no key
        /// uses fourth fields 02 to 15 here.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B0_NOTIFY_TIMEOUT = "03 10 08 16 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_REQ_UID_LEN = "03 10 09 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_REQ_BANK = "03 10 09 01 01 00 00";
        /// <summary>
        /// REQ_BANK has two sub-keys: BANK_NR at sixth field 00 with seventh field 02, and
        /// ACCESS_FLAG at sixth field 07 with seventh field 01. The B3 and B4 REQ_BANK keys repeat
        /// these last-two-field values under their own third and fourth fields.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B0_REQ_BANK_ACCESS_FLAG = "03 10 09 01 01 07 01";
        public const string NORTAVIO_ISC_TMP_B0_REQ_BANK_BANK_NR = "03 10 09 01 01 00 02";
        /// <summary>
        /// Fourth field 02 plus fifth field 02 gives 04, but REQ_DB_ADR starts at 03, so the two
        /// keys share fourth field 03. The same layout appears in the B3 and B4 REQ_DB_ADR_EXT and
        /// REQ_DB_ADR pairs, and in the RSP_DB_EXT_ADR_E and RSP_DB_ADR_E pairs of B0, B3 and B4.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B0_REQ_DB_ADR_EXT = "03 10 09 02 02 00 00";
        public const string NORTAVIO_ISC_TMP_B0_REQ_DB_ADR = "03 10 09 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_REQ_DBN = "03 10 09 04 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_REQ_DB_SIZE = "03 10 09 05 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_REQ_CB_ADR = "03 10 09 06 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_REQ_ANT_SEL = "03 10 09 07 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_REQ_TR_DRIVER = "03 10 09 08 01 00 00";
        /// <summary>
        /// Third field 10 starts at fourth field 01, not 00. DATASETS, DBN and DB_SIZE take 01 to
        /// 03, then come the overlapping extended and plain address keys at 04 and 05, and FORMAT
        /// at 06.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B0_RSP_DATASETS = "03 10 10 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_RSP_DBN = "03 10 10 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_RSP_DB_SIZE = "03 10 10 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_RSP_DB_EXT_ADR_E = "03 10 10 04 02 00 00";
        public const string NORTAVIO_ISC_TMP_B0_RSP_DB_ADR_E = "03 10 10 05 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_RSP_FORMAT = "03 10 10 06 01 00 00";
        /// <summary>
        /// B1's command keys share third field 11 with the error keys at fourth fields 25 to 29,
        /// one for each group from B0 to B4. B1's request keys then carry on through third fields
        /// 12 and 13, and most B1 response keys sit in third field 17.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B1_CMD = "03 10 11 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_MODE = "03 10 11 01 01 00 00";
        /// <summary>
        /// B1_MODE has a single sub-key, ADR, with the same 00 03 last two fields as B0_MODE_ADR.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B1_MODE_ADR = "03 10 11 01 01 00 03";
        public const string NORTAVIO_ISC_TMP_B1_MFR = "03 10 11 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_DB_ADR = "03 10 11 04 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_DBN = "03 10 11 05 01 00 00";
        /// <summary>
        /// Fifth field 08 from fourth field 06 gives 14, where REQ_TI_DB_ADR starts, and REQ_TI_DB
        /// at 15 with fifth field 04 reaches 19. These sums work when the fields are added as
        /// decimal numbers: 06 plus 08 gives 14 here, and REQ_TI_DB_ADR is indeed at 14.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B1_REQ_UID = "03 10 11 06 08 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_TI_DB_ADR = "03 10 11 14 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_TI_DB = "03 10 11 15 04 00 00";
        /// <summary>
        /// These five keys take fourth fields 25 to 29 in the order B0, B1, B2, B3, B4, each with
        /// fifth field 01. B3's key is named TAG_ERROR where the others say ISO_ERROR, but it still
        /// takes its place, 28, in the same sequence.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B0_ISO_ERROR = "03 10 11 25 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_ISO_ERROR = "03 10 11 26 01 00 00";
        public const string NORTAVIO_ISC_TMP_B2_ISO_ERROR = "03 10 11 27 01 00 00";
        public const string NORTAVIO_ISC_TMP_B3_TAG_ERROR = "03 10 11 28 01 00 00";
        public const string NORTAVIO_ISC_TMP_B4_ISO_ERROR = "03 10 11 29 01 00 00";
        /// <summary>
        /// Third field 12 starts with TI_PASSWORD at 00 with fifth field 04, so the next key,
        /// NXP_PAGE_NO, sits at 04. The NXP keys keep the chain going: EAS_ID at 07 with fifth
        /// field 02 leads to PASSWORD_ID at 09, and PASSWORD at 10 with fifth field 04 leads to
        /// STM_PASSWORD_NO at 14.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B1_REQ_TI_PASSWORD = "03 10 12 00 04 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_NXP_PAGE_NO = "03 10 12 04 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_NXP_PROTECTION_STATUS = "03 10 12 05 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_NXP_64BIT_PWD_PARAMETER = "03 10 12 06 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_NXP_EAS_ID = "03 10 12 07 02 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_NXP_PASSWORD_ID = "03 10 12 09 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_NXP_PASSWORD = "03 10 12 10 04 00 00";
        /// <summary>
        /// STM_PASSWORD at 15 with fifth field 04 reaches 19, where STM_INFO_BYTE sits, followed by
        /// BLOCK_NO and PROTECT_STATUS at 20 and 21. EM_PASSWORD at 22 with fifth field 04 reaches
        /// 26, and from there the NXP and INFINEON address and count keys take 26 to 29.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B1_REQ_STM_PASSWORD_NO = "03 10 12 14 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_STM_PASSWORD = "03 10 12 15 04 00 00";
        /// <summary>
        /// This is the same string as NORTAVIO_ISC_TMP_B1_REQ_STM_PASSWORD, so writing either name
        /// overwrites the other.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B1_REQ_STM_KILL_CODE = "03 10 12 15 04 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_STM_INFO_BYTE = "03 10 12 19 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_STM_BLOCK_NO = "03 10 12 20 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_STM_PROTECT_STATUS = "03 10 12 21 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_EM_PASSWORD = "03 10 12 22 04 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_NXP_DB_ADR = "03 10 12 26 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_NXP_DB_N = "03 10 12 27 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_INFINEON_DB_ADR = "03 10 12 28 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_INFINEON_DB_N = "03 10 12 29 01 00 00";
        /// <summary>
        /// INFINEON_DB_SIZE moves to third field 13 after DB_N at "12 29". Keys in this table carry
        /// on into the next third-field group instead of exceeding a fourth field of 29.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B1_REQ_INFINEON_DB_SIZE = "03 10 13 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_INFINEON_AQM = "03 10 13 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_TI_DB_SIZE = "03 10 13 02 01 00 00";
        /// <summary>
        /// EVEN_DB at 03 and ODD_DB at 07 each have fifth field 04. So 03 plus 04 gives 07, and 07
        /// plus 04 gives 11, where FUJITSU_DATA starts.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B1_REQ_TI_EVEN_DB = "03 10 13 03 04 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_TI_ODD_DB = "03 10 13 07 04 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_FUJITSU_DATA = "03 10 13 11 01 00 00";
        /// <summary>
        /// Fifth field 06 from 12 gives 18 for LOGFLAGS. The request-side KSW keys then sit at 18,
        /// 19, 20, 22, 24 and 26. The response-side KSW keys at third field 17 use the same order
        /// and the same fifth fields, but each sits one lower, starting at 17.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B1_REQ_KSW_PASSWORD = "03 10 13 12 06 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_KSW_LOGFLAGS = "03 10 13 18 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_KSW_LOGPOINTER = "03 10 13 19 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_KSW_LOGLIMITLO = "03 10 13 20 02 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_KSW_LOGLIMITHI = "03 10 13 22 02 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_KSW_LOGPERIODE = "03 10 13 24 02 00 00";
        public const string NORTAVIO_ISC_TMP_B1_REQ_KSW_TIMERTICKS = "03 10 13 26 02 00 00";
        /// <summary>
        /// REQ_STM_DATA at 28 and RSP_STM_DATA at 29 share third field 13. So this response key
        /// sits among request keys rather than in third field 17 with most other B1 responses.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B1_REQ_STM_DATA = "03 10 13 28 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_RSP_STM_DATA = "03 10 13 29 01 00 00";
        public const string NORTAVIO_ISC_TMP_B2_CMD = "03 10 14 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B2_MODE = "03 10 14 01 01 00 00";
        /// <summary>
        /// B2_MODE has ADR at sixth field 00 with seventh field 03, and KL at sixth field 03. Since
        /// 00 plus 03 gives 03, the two sub-keys meet with no gap.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B2_MODE_ADR = "03 10 14 01 01 00 03";
        public const string NORTAVIO_ISC_TMP_B2_MODE_KL = "03 10 14 01 01 03 01";
        /// <summary>
        /// Third field 15 starts at fourth field 02, not 00. REQ_UID at 02 with fifth field 08
        /// reaches 10 for DB_ADR, and OP_VALUE at 15 with fifth field 04 reaches 19 for KEY_INDEX.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B2_REQ_UID = "03 10 15 02 08 00 00";
        public const string NORTAVIO_ISC_TMP_B2_REQ_DB_ADR = "03 10 15 10 01 00 00";
        public const string NORTAVIO_ISC_TMP_B2_REQ_KEY_ADR = "03 10 15 11 01 00 00";
        public const string NORTAVIO_ISC_TMP_B2_REQ_KEY_TYPE = "03 10 15 12 01 00 00";
        public const string NORTAVIO_ISC_TMP_B2_REQ_DEST_ADR = "03 10 15 13 01 00 00";
        public const string NORTAVIO_ISC_TMP_B2_REQ_MF_CMD = "03 10 15 14 01 00 00";
        public const string NORTAVIO_ISC_TMP_B2_REQ_OP_VALUE = "03 10 15 15 04 00 00";
        public const string NORTAVIO_ISC_TMP_B2_REQ_KEY_INDEX = "03 10 15 19 01 00 00";
        /// <summary>
        /// The last four B2 request keys move to third field 16, at fourth fields 00 to 03, each
        /// with fifth field 01.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B2_REQ_KEY_ADR_TAG = "03 10 16 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B2_REQ_KEY_ADR_SAM = "03 10 16 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_B2_REQ_AUTH_COUNTER_ADR = "03 10 16 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_B2_REQ_KEY_AUTH_SEQUENCE = "03 10 16 03 01 00 00";
        /// <summary>
        /// Third field 17 holds most B1 responses. NXP_RANDOM_NUMBER at 01 with fifth field 02
        /// gives 03 for NXP_EPC_DATA, and 03 plus 12 gives 15 for EM_EAS_BIT.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B1_RSP_DBN = "03 10 17 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_RSP_NXP_RANDOM_NUMBER = "03 10 17 01 02 00 00";
        public const string NORTAVIO_ISC_TMP_B1_RSP_NXP_EPC_DATA = "03 10 17 03 12 00 00";
        public const string NORTAVIO_ISC_TMP_B1_RSP_EM_EAS_BIT = "03 10 17 15 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_RSP_INFINEON_DB_ADR_E = "03 10 17 16 01 00 00";
        /// <summary>
        /// This is identical to NORTAVIO_ISC_TMP_B1_RSP_INFINEON_DB_ADR_E, so both names address one
        /// entry.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B1_RSP_TI_DB_ADR_E = "03 10 17 16 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_RSP_KSW_LOGFLAGS = "03 10 17 17 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_RSP_KSW_LOGPOINTER = "03 10 17 18 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_RSP_KSW_LOGLIMITLO = "03 10 17 19 02 00 00";
        public const string NORTAVIO_ISC_TMP_B1_RSP_KSW_LOGLIMITHI = "03 10 17 21 02 00 00";
        public const string NORTAVIO_ISC_TMP_B1_RSP_KSW_LOGPERIODE = "03 10 17 23 02 00 00";
        public const string NORTAVIO_ISC_TMP_B1_RSP_KSW_TIMERTICKS = "03 10 17 25 02 00 00";
        /// <summary>
        /// The KSW response chain ends with TIMERTICKS at 25, whose fifth field 02 gives 27 for
        /// this key. INFINEON_DB_N and INFINEON_DB_SIZE then take 28 and 29.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B1_RSP_DB_ADR_E = "03 10 17 27 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_RSP_INFINEON_DB_N = "03 10 17 28 01 00 00";
        public const string NORTAVIO_ISC_TMP_B1_RSP_INFINEON_DB_SIZE = "03 10 17 29 01 00 00";
        /// <summary>
        /// Keys that differ from ADV_BRM_TRDATA1 or TRDATA2 only in the last two fields select
        /// parts of that same entry.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_ADV_BRM_SETS = "03 10 18 00 02 00 00";
        /// <summary>
        /// SETS at 00 with fifth field 02 gives 02 for TRDATA1, and TRDATA2 follows at 03.
        /// TRDATA1's eight sub-keys use every sixth field from 00 to 07 with seventh field 01,
        /// while TRDATA2's sub-keys use 00, 01, 02, 04, 05 and 07.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA1 = "03 10 18 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA1_SNR = "03 10 18 02 01 00 01";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA1_DB = "03 10 18 02 01 01 01";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA1_EAS = "03 10 18 02 01 02 01";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA1_DB_MSB = "03 10 18 02 01 03 01";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA1_ANT = "03 10 18 02 01 04 01";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA1_TIME = "03 10 18 02 01 05 01";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA1_DATE = "03 10 18 02 01 06 01";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA1_EXT = "03 10 18 02 01 07 01";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA2 = "03 10 18 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA2_IN = "03 10 18 03 01 00 01";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA2_MAC_ADR = "03 10 18 03 01 01 01";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA2_AFI = "03 10 18 03 01 02 01";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA2_ANT_EXT = "03 10 18 03 01 04 01";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA2_DIR = "03 10 18 03 01 05 01";
        public const string NORTAVIO_ISC_TMP_ADV_BRM_TRDATA2_EXT = "03 10 18 03 01 07 01";
        /// <summary>
        /// RECSETS sits at 05, although TRDATA2 at 03 with fifth field 01 reaches only 04. So no
        /// key under third field 18 uses fourth field 04.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_ADV_BRM_RECSETS = "03 10 18 05 02 00 00";
        /// <summary>
        /// Third field 19 begins at fourth field 16 rather than 00. MODE, RES1, RES2 and TX_CHANNEL
        /// take 16 to 19, and TX_PERIOD at 20 has fifth field 02.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x6B_MODE = "03 10 19 16 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x6B_RES1 = "03 10 19 17 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x6B_RES2 = "03 10 19 18 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x6B_TX_CHANNEL = "03 10 19 19 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x6B_TX_PERIOD = "03 10 19 20 02 00 00";
        public const string NORTAVIO_ISC_TMP_READER_INFO_MODE = "03 10 20 00 01 00 00";
        /// <summary>
        /// The fifth field is 31, and the SW_MAJOR to HW_TYPE keys below sit inside it at fourth
        /// fields 01 to 04.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_READER_INFO = "03 10 20 01 31 00 00";
        public const string NORTAVIO_ISC_TMP_READER_INFO_SW_MAJOR = "03 10 20 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_READER_INFO_SW_MINOR = "03 10 20 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_READER_INFO_SW_DEV = "03 10 20 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_READER_INFO_HW_TYPE = "03 10 20 04 01 00 00";
        /// <summary>
        /// 0xA3_MODE_LOC repeats this key with last fields 00 01, the same sub-key pattern as
        /// 0x8A_READ_MODE_LOC. Further on, KEY at 04 has fifth field 24, which reaches 28.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xA3_MODE = "03 10 21 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xA3_MODE_LOC = "03 10 21 00 01 00 01";
        public const string NORTAVIO_ISC_TMP_0xA3_KEY_INDEX = "03 10 21 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xA3_AUTHENTICATE_MODE = "03 10 21 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xA3_KEY_LEN = "03 10 21 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xA3_KEY = "03 10 21 04 24 00 00";
        /// <summary>
        /// The date keys run at fourth fields 00 to 07 under third field 22. MILLISECOND is the
        /// only one with fifth field 02.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_DATE_CENTURY = "03 10 22 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_DATE_YEAR = "03 10 22 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_DATE_MONTH = "03 10 22 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_DATE_DAY = "03 10 22 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_DATE_TIMEZONE = "03 10 22 04 01 00 00";
        public const string NORTAVIO_ISC_TMP_DATE_HOUR = "03 10 22 05 01 00 00";
        public const string NORTAVIO_ISC_TMP_DATE_MINUTE = "03 10 22 06 01 00 00";
        public const string NORTAVIO_ISC_TMP_DATE_MILLISECOND = "03 10 22 07 02 00 00";
        public const string NORTAVIO_ISC_TMP_DIAG_REQ_DATA = "03 10 23 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_ACCESS_PW_LENGTH = "03 10 24 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B0_ACCESS_PW = "03 10 24 01 31 00 00";
        /// <summary>
        /// MODE sits at 00 with fifth field 01, and PASSWORD starts at 02 with fifth field 03, so
        /// no key under third field 25 uses fourth field 01. DESTROY_EPC then takes third field 26
        /// from fourth field 00 with fifth field 32.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_EPC_DESTROY_MODE = "03 10 25 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_EPC_DESTROY_PASSWORD = "03 10 25 02 03 00 00";
        public const string NORTAVIO_ISC_TMP_DESTROY_EPC = "03 10 26 00 32 00 00";
        /// <summary>
        /// The B3 keys use third field 27 for command and mode, 28 for requests, 30 to 32 for
        /// length and data pairs, and 33 for responses. B3_REQ_EPC sits separately at third field
        /// 113, and B3_TAG_ERROR at 11.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B3_CMD = "03 10 27 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B3_MODE = "03 10 27 01 01 00 00";
        /// <summary>
        /// ADR at sixth field 00 with seventh field 03 reaches 03, where RECOM starts, followed by
        /// EPC_LF at 04 and EXT_ADR at 05. B4_MODE has the same values for ADR, EPC_LF and EXT_ADR
        /// but no RECOM key.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B3_MODE_ADR = "03 10 27 01 01 00 03";
        public const string NORTAVIO_ISC_TMP_B3_MODE_RECOM = "03 10 27 01 01 03 01";
        public const string NORTAVIO_ISC_TMP_B3_MODE_EPC_LF = "03 10 27 01 01 04 01";
        public const string NORTAVIO_ISC_TMP_B3_MODE_EXT_ADR = "03 10 27 01 01 05 01";
        public const string NORTAVIO_ISC_TMP_B3_REQ_EPC_LEN = "03 10 28 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B3_REQ_BANK = "03 10 28 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_B3_REQ_BANK_ACCESS_FLAG = "03 10 28 01 01 07 01";
        public const string NORTAVIO_ISC_TMP_B3_REQ_BANK_BANK_NR = "03 10 28 01 01 00 02";
        public const string NORTAVIO_ISC_TMP_B3_REQ_DB_ADR_EXT = "03 10 28 02 02 00 00";
        public const string NORTAVIO_ISC_TMP_B3_REQ_DB_ADR = "03 10 28 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_B3_REQ_DBN = "03 10 28 04 01 00 00";
        public const string NORTAVIO_ISC_TMP_B3_REQ_DB_SIZE = "03 10 28 05 01 00 00";
        public const string NORTAVIO_ISC_TMP_B3_REQ_TR_TYPE = "03 10 28 06 01 00 00";
        /// <summary>
        /// BLOCK_PTR at 07 with fifth field 02 gives 09 for BLOCK_RANGE. REQ_MASK and RSP_MASK at
        /// 10 and 18 each have fifth field 08, so 10 plus 08 gives 18, and 18 plus 08 gives 26 for
        /// REQ_RECOM_BITS.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B3_REQ_BLOCK_PTR = "03 10 28 07 02 00 00";
        public const string NORTAVIO_ISC_TMP_B3_REQ_BLOCK_RANGE = "03 10 28 09 01 00 00";
        public const string NORTAVIO_ISC_TMP_B3_REQ_MASK = "03 10 28 10 08 00 00";
        public const string NORTAVIO_ISC_TMP_B3_RSP_MASK = "03 10 28 18 08 00 00";
        public const string NORTAVIO_ISC_TMP_B3_REQ_RECOM_BITS = "03 10 28 26 01 00 00";
        /// <summary>
        /// Each *_PW_LENGTH key at fourth field 00 is paired with a data key at 01 in the same
        /// third-field group with fifth field 31. KILL_PW, LOCK_DATA, ACCESS_PW and the B0 and B4
        /// access keys all follow this.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B3_KILL_PW_LENGTH = "03 10 30 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B3_KILL_PW = "03 10 30 01 31 00 00";

        public const string NORTAVIO_ISC_TMP_B3_LOCK_DATA_LENGTH = "03 10 31 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B3_LOCK_DATA = "03 10 31 01 31 00 00";
        public const string NORTAVIO_ISC_TMP_B3_ACCESS_PW_LENGTH = "03 10 32 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B3_ACCESS_PW = "03 10 32 01 31 00 00";
        public const string NORTAVIO_ISC_TMP_B3_RSP_DB_EXT_ADR_E = "03 10 33 00 02 00 00";
        public const string NORTAVIO_ISC_TMP_B3_RSP_DB_ADR_E = "03 10 33 01 01 00 00";
        /// <summary>
        /// OUT_MODE and OUT_N take fourth fields 00 and 01, and the eight output groups start at
        /// 02. Group n's TYPE and NR keys sit at 02 plus 4 times (n minus 1): group 1 at 02, group
        /// 2 at 06, and so on up to group 8 at 30.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x72_OUT_MODE = "03 10 34 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_N = "03 10 34 01 01 00 00";
        /// <summary>
        /// In each of the eight 0x72 output groups, TYPE_n and NR_n share one entry and differ only
        /// in the last two fields. S_n, MODE_n, FREQ_n and REP_n share the next entry, and TIME_n
        /// follows with fifth field 02. Each group therefore advances the fourth field by 04.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TYPE_1 = "03 10 34 02 01 05 03";
        /// <summary>
        /// TYPE_n uses last fields 05 03 and NR_n uses 00 04. Since 00 plus 04 gives 04, sixth
        /// field 04 lies between them with no key, and TYPE's 05 plus 03 reaches 08.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x72_OUT_NR_1 = "03 10 34 02 01 00 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_S_1 = "03 10 34 03 01 00 00";
        /// <summary>
        /// On the S_n entry, MODE_n, FREQ_n and REP_n chain through the sixth field: 00 plus 02
        /// gives 02, 02 plus 02 gives 04, and 04 plus 04 gives 08. S_n itself has 00 00 as its last
        /// two fields, so it names the whole entry.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x72_OUT_MODE_1 = "03 10 34 03 01 00 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_FREQ_1 = "03 10 34 03 01 02 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_REP_1 = "03 10 34 03 01 04 04";
        /// <summary>
        /// TIME_1 at 04 with fifth field 02 reaches 06, which is exactly where TYPE_2 starts. The
        /// groups therefore sit back to back with no spare fourth field between them.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TIME_1 = "03 10 34 04 02 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TYPE_2 = "03 10 34 06 01 05 03";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_NR_2 = "03 10 34 06 01 00 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_S_2 = "03 10 34 07 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_MODE_2 = "03 10 34 07 01 00 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_FREQ_2 = "03 10 34 07 01 02 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_REP_2 = "03 10 34 07 01 04 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TIME_2 = "03 10 34 08 02 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TYPE_3 = "03 10 34 10 01 05 03";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_NR_3 = "03 10 34 10 01 00 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_S_3 = "03 10 34 11 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_MODE_3 = "03 10 34 11 01 00 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_FREQ_3 = "03 10 34 11 01 02 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_REP_3 = "03 10 34 11 01 04 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TIME_3 = "03 10 34 12 02 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TYPE_4 = "03 10 34 14 01 05 03";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_NR_4 = "03 10 34 14 01 00 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_S_4 = "03 10 34 15 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_MODE_4 = "03 10 34 15 01 00 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_FREQ_4 = "03 10 34 15 01 02 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_REP_4 = "03 10 34 15 01 04 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TIME_4 = "03 10 34 16 02 00 00";
        /// <summary>
        /// S_5 is listed before TYPE_5 here, unlike the other groups. Declaration order of
        /// constants has no effect on their values.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x72_OUT_S_5 = "03 10 34 19 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TYPE_5 = "03 10 34 18 01 05 03";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_NR_5 = "03 10 34 18 01 00 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_MODE_5 = "03 10 34 19 01 00 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_FREQ_5 = "03 10 34 19 01 02 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_REP_5 = "03 10 34 19 01 04 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TIME_5 = "03 10 34 20 02 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TYPE_6 = "03 10 34 22 01 05 03";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_NR_6 = "03 10 34 22 01 00 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_S_6 = "03 10 34 23 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_MODE_6 = "03 10 34 23 01 00 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_FREQ_6 = "03 10 34 23 01 02 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_REP_6 = "03 10 34 23 01 04 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TIME_6 = "03 10 34 24 02 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TYPE_7 = "03 10 34 26 01 05 03";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_NR_7 = "03 10 34 26 01 00 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_S_7 = "03 10 34 27 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_MODE_7 = "03 10 34 27 01 00 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_FREQ_7 = "03 10 34 27 01 02 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_REP_7 = "03 10 34 27 01 04 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TIME_7 = "03 10 34 28 02 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TYPE_8 = "03 10 34 30 01 05 03";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_NR_8 = "03 10 34 30 01 00 04";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_S_8 = "03 10 34 31 01 00 00";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_MODE_8 = "03 10 34 31 01 00 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_FREQ_8 = "03 10 34 31 01 02 02";
        public const string NORTAVIO_ISC_TMP_0x72_OUT_REP_8 = "03 10 34 31 01 04 04";
        /// <summary>
        /// Group 8's TIME would fall at fourth field 32 under third field 34. Instead it continues
        /// at "35 00".
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x72_OUT_TIME_8 = "03 10 35 00 02 00 00";
        /// <summary>
        /// NTF_REMOTE_IP_ADR at 00 with fifth field 04 gives 04 for NTF_IP_PORT_NR, which has fifth
        /// field 02.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_NTF_REMOTE_IP_ADR = "03 10 36 00 04 00 00";
        public const string NORTAVIO_ISC_TMP_NTF_IP_PORT_NR = "03 10 36 04 02 00 00";
        /// <summary>
        /// B4 keeps its command, MFR, mode and request keys together in third field 37, at fourth
        /// fields 00 to 12, whereas B3 splits the same kinds of keys between 27 and 28. Here MFR
        /// takes 01, so MODE moves to 02 and REQ_EPC_LEN to 03.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B4_CMD = "03 10 37 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B4_MFR = "03 10 37 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_B4_MODE = "03 10 37 02 01 00 00";
        /// <summary>
        /// The three B4_MODE sub-keys are listed in descending sixth-field order (05, 04, 00), the
        /// opposite of B3_MODE's ascending order.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B4_MODE_EXT_ADR = "03 10 37 02 01 05 01";
        public const string NORTAVIO_ISC_TMP_B4_MODE_EPC_LF = "03 10 37 02 01 04 01";
        public const string NORTAVIO_ISC_TMP_B4_MODE_ADR = "03 10 37 02 01 00 03";
        public const string NORTAVIO_ISC_TMP_B4_REQ_EPC_LEN = "03 10 37 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_B4_REQ_BANK = "03 10 37 04 01 00 00";
        public const string NORTAVIO_ISC_TMP_B4_REQ_BANK_ACCESS_FLAG = "03 10 37 04 01 07 01";
        public const string NORTAVIO_ISC_TMP_B4_REQ_BANK_BANK_NR = "03 10 37 04 01 00 02";
        public const string NORTAVIO_ISC_TMP_B4_REQ_DB_ADR_EXT = "03 10 37 05 02 00 00";
        public const string NORTAVIO_ISC_TMP_B4_REQ_DB_ADR = "03 10 37 06 01 00 00";
        public const string NORTAVIO_ISC_TMP_B4_REQ_DBN = "03 10 37 07 01 00 00";
        public const string NORTAVIO_ISC_TMP_B4_REQ_EAS = "03 10 37 08 01 00 00";
        public const string NORTAVIO_ISC_TMP_B4_REQ_QUIET_BIT = "03 10 37 09 01 00 00";
        /// <summary>
        /// CONFIG_WORD at 10 with fifth field 02 gives 12 for NXP_KEY_TYPE, the last key in third
        /// field 37.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B4_REQ_CONFIG_WORD = "03 10 37 10 02 00 00";
        public const string NORTAVIO_ISC_TMP_B4_REQ_NXP_KEY_TYPE = "03 10 37 12 01 00 00";
        /// <summary>
        /// These five keys are internal, so they are visible only inside this assembly. Only they
        /// are declared that way in this table.
        /// </summary>
        internal const string NORTAVIO_ISC_TMP_77_COUNTER1 = "03 10 38 00 04 00 00";
        /// <summary>
        /// The four counters step by four, at 00, 04, 08 and 12, each with fifth field 04. So 12
        /// plus 04 gives 16 for BUS_ADDR.
        /// </summary>
        internal const string NORTAVIO_ISC_TMP_77_COUNTER2 = "03 10 38 04 04 00 00";
        internal const string NORTAVIO_ISC_TMP_77_COUNTER3 = "03 10 38 08 04 00 00";
        internal const string NORTAVIO_ISC_TMP_77_COUNTER4 = "03 10 38 12 04 00 00";
        internal const string NORTAVIO_ISC_TMP_77_BUS_ADDR = "03 10 38 16 01 00 00";
        public const string NORTAVIO_ISC_TMP_B4_ACCESS_PW_LENGTH = "03 10 39 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_B4_ACCESS_PW = "03 10 39 01 31 00 00";
        public const string NORTAVIO_ISC_TMP_B4_RSP_DB_EXT_ADR_E = "03 10 40 00 02 00 00";
        public const string NORTAVIO_ISC_TMP_B4_RSP_DB_ADR_E = "03 10 40 01 01 00 00";
        /// <summary>
        /// After the overlapping address keys at 00 and 01, the B4 response keys chain.
        /// NXP_CONFIG_WORD's 02 plus 02 gives 04, EM_SENSOR_DATA's 04 plus 04 gives 08,
        /// EM_UTC_TIMESTAMP's 08 plus 04 gives 12, EM_SPI_DATA's 12 plus 07 gives 19, and EM_UID's
        /// 19 plus 12 reaches 31.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B4_RSP_NXP_CONFIG_WORD = "03 10 40 02 02 00 00";
        public const string NORTAVIO_ISC_TMP_B4_RSP_EM_SENSOR_DATA = "03 10 40 04 04 00 00";
        public const string NORTAVIO_ISC_TMP_B4_RSP_EM_UTC_TIMESTAMP = "03 10 40 08 04 00 00";
        public const string NORTAVIO_ISC_TMP_B4_RSP_EM_SPI_DATA = "03 10 40 12 07 00 00";
        public const string NORTAVIO_ISC_TMP_B4_RSP_EM_UID = "03 10 40 19 12 00 00";
        /// <summary>
        /// CMD and MODE take fourth fields 00 and 01. APP_ID at 02 with fifth field 03 gives 05 for
        /// KEY_INDEX, followed by KEY_NO, FILE_NO and FILE_COMM_SETTINGS at 06 to 08.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xC1_CMD = "03 10 41 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_MODE = "03 10 41 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_APP_ID = "03 10 41 02 03 00 00";
        /// <summary>
        /// Each 0xC3 key in this block has the same string as the 0xC1 key before it, so both names
        /// address one entry. The 0xC3 ERROR_SOURCE and ERROR_CODE keys further down are the only
        /// ones in the pair with their own values.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xC3_APP_ID = "03 10 41 02 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_KEY_INDEX = "03 10 41 05 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_KEY_INDEX = "03 10 41 05 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_KEY_NO = "03 10 41 06 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_KEY_NO = "03 10 41 06 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_FILE_NO = "03 10 41 07 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_FILE_NO = "03 10 41 07 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_FILE_COMM_SETTINGS = "03 10 41 08 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_FILE_COMM_SETTINGS = "03 10 41 08 01 00 00";
        /// <summary>
        /// FILE_OFFSET, FILE_DATA_LEN, RECORD_OFFSET, NO_OF_RECORDS and RECORD_SIZE sit three apart
        /// at 09, 12, 15, 18 and 21, each with fifth field 03. CREDIT_VALUE and DEBIT_VALUE sit
        /// four apart at 24 and 28 with fifth field 04, so DEBIT_VALUE reaches 32.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xC1_FILE_OFFSET = "03 10 41 09 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_FILE_OFFSET = "03 10 41 09 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_FILE_DATA_LEN = "03 10 41 12 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_FILE_DATA_LEN = "03 10 41 12 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_RECORD_OFFSET = "03 10 41 15 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_RECORD_OFFSET = "03 10 41 15 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_NO_OF_RECORDS = "03 10 41 18 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_NO_OF_RECORDS = "03 10 41 18 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_RECORD_SIZE = "03 10 41 21 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_RECORD_SIZE = "03 10 41 21 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_CREDIT_VALUE = "03 10 41 24 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_CREDIT_VALUE = "03 10 41 24 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_DEBIT_VALUE = "03 10 41 28 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_DEBIT_VALUE = "03 10 41 28 04 00 00";
        /// <summary>
        /// The 0xC1 and 0xC3 pairs continue in third field 42. FILE_ACCESS_RIGHTS at 00 with fifth
        /// field 02 gives 02 for NEW_KEY_SETTINGS, and OLD_KEY at 06 with fifth field 24 reaches
        /// 30.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xC1_FILE_ACCESS_RIGHTS = "03 10 42 00 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_FILE_ACCESS_RIGHTS = "03 10 42 00 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_NEW_KEY_SETTINGS = "03 10 42 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_NEW_KEY_SETTINGS = "03 10 42 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_KEY_NO_TB_CHANGED = "03 10 42 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_KEY_NO_TB_CHANGED = "03 10 42 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_NEW_KEY_VERSION = "03 10 42 04 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_NEW_KEY_VERSION = "03 10 42 04 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_KEY_LEN = "03 10 42 05 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_KEY_LEN = "03 10 42 05 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_OLD_KEY = "03 10 42 06 24 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_OLD_KEY = "03 10 42 06 24 00 00";
        /// <summary>
        /// OLD_KEY sits at "42 06" with fifth field 24. NEW_KEY starts in the next third-field
        /// group instead of following it under 42.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xC1_NEW_KEY = "03 10 43 00 24 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_NEW_KEY = "03 10 43 00 24 00 00";
        /// <summary>
        /// 0xC1 ERROR_SOURCE sits at 00, and ERROR_CODE at 01 with fifth field 02 reaches 03, where
        /// 0xC3 ERROR_SOURCE starts, followed by 0xC3 ERROR_CODE at 04. 0xC2's own error keys at
        /// third field 47 use the same 00 and 01 layout as 0xC1.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xC1_ERROR_SOURCE = "03 10 44 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC1_ERROR_CODE = "03 10 44 01 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_ERROR_SOURCE = "03 10 44 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_ERROR_CODE = "03 10 44 04 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_CMD = "03 10 45 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_MODE = "03 10 45 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_KEY_INDEX = "03 10 45 02 01 00 00";
        /// <summary>
        /// The 0xC2 keys fill third field 45 in a chain. AES_KEY_BLOCK_NO's 03 plus 02 gives 05,
        /// PCD_CAP's 06 plus 06 gives 12, BLOCK_NO's 12 plus 02 gives 14, SRC_BLOCK_NO's 15 plus 02
        /// gives 17, and DST_BLOCK_NO's 17 plus 02 gives 19. VALUE at 22 with fifth field 04
        /// reaches 26.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xC2_AES_KEY_BLOCK_NO = "03 10 45 03 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_PCD_CAP_LEN = "03 10 45 05 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_PCD_CAP = "03 10 45 06 06 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_BLOCK_NO = "03 10 45 12 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_EXT = "03 10 45 14 01 00 00";
        /// <summary>
        /// This is the same string as NORTAVIO_ISC_TMP_0xC2_EXT, so both names address one entry.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xC2_LENGTH = "03 10 45 14 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_SRC_BLOCK_NO = "03 10 45 15 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_DST_BLOCK_NO = "03 10 45 17 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_DB_ADR = "03 10 45 19 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_KEY_TYPE = "03 10 45 20 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_KEY_NO = "03 10 45 21 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_VALUE = "03 10 45 22 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_ERROR_SOURCE = "03 10 47 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC2_ERROR_CODE = "03 10 47 01 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xAD_MODE = "03 10 48 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xAD_KEY_TYPE = "03 10 48 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xAD_KEY_LEN = "03 10 48 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xAD_KEY = "03 10 48 03 32 00 00";
        /// <summary>
        /// 0xAE in third field 50 has the same fourth and fifth fields as 0xAD in 48: MODE at 00,
        /// KEY_TYPE at 01, KEY_LEN at 02, and KEY at 03 with fifth field 32. Each string is written
        /// out separately, so changing one layout leaves the other unchanged.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xAE_MODE = "03 10 50 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xAE_KEY_TYPE = "03 10 50 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xAE_KEY_LEN = "03 10 50 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xAE_KEY = "03 10 50 03 32 00 00";
        /// <summary>
        /// Unlike most keys, this string has a space before and after the fields. A plain string
        /// comparison against a form without those spaces will not match it.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0x8B_WRITE_CFG_ADR = " 03 10 64 00 02 00 00 ";
        /// <summary>
        /// The 0xC3 keys from here and the two 0xC3_RSP keys at the end begin with a space. That
        /// leading space is part of each constant's value.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xC3_CMD = " 03 10 75 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_MODE = " 03 10 75 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_SLOT_NO = " 03 10 75 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_TIMEOUT = " 03 10 75 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_DESFIRE_AUTH_MODE = " 03 10 75 04 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_SAM_AUTH_MODE = " 03 10 75 05 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_SAM_KEY_NO = " 03 10 75 06 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_SAM_KEY_VERSION = " 03 10 75 07 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_SAM_DIV_INPUT_LEN = " 03 10 75 08 01 00 00";
        /// <summary>
        /// Fifth field 16 from fourth field 09 gives 25, where SAM_KEY_COMP_METHOD starts. The keys
        /// after it, each with fifth field 01, run from 25 to 30.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xC3_SAM_DIV_INPUT = " 03 10 75 09 16 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_SAM_KEY_COMP_METHOD = " 03 10 75 25 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_SAM_CFG = " 03 10 75 26 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_SAM_KEY_NO_CURRENT_KEY = " 03 10 75 27 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_SAM_KEY_VERSION_CURRENT_KEY = " 03 10 75 28 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_SAM_KEY_NO_NEW_KEY = " 03 10 75 29 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_SAM_KEY_VERSION_NEW_KEY = " 03 10 75 30 01 00 00";
        /// <summary>
        /// Third field 76 also holds keys with a leading space. ISO7816_FILE_ID at 05 with fifth
        /// field 02 gives 07 for DF_NAME_LEN, and DF_NAME at 08 with fifth field 16 gives 24 for
        /// 0x6E_OPTION.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xC3_PICC_LEVEL_FLAGS = " 03 10 76 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_APPLICATION_LEVEL_FLAGS = " 03 10 76 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_DATA_MANIPULATION_FLAGS = " 03 10 76 02 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_KEY_SETTINGS1 = " 03 10 76 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_KEY_SETTINGS2 = " 03 10 76 04 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_ISO7816_FILE_ID = " 03 10 76 05 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_ISO7816_DF_NAME_LEN = " 03 10 76 07 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_ISO7816_DF_NAME = " 03 10 76 08 16 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_0x6E_OPTION = " 03 10 76 24 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_0x6E_CONFIG = " 03 10 76 25 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_0x6E_DEFAULT_KEY_VERSION = " 03 10 76 26 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_LIMITED_CREDIT_ENABLED = " 03 10 76 27 01 00 00";
        /// <summary>
        /// FILE_SIZE at 00 with fifth field 03 gives 03 for 0x6E_DEFAULT_KEY, which reaches 27 with
        /// fifth field 24. In third field 78, USER_DEF_ATS at 00 with fifth field 20 gives 20, and
        /// LOWER_LIMIT, UPPER_LIMIT and VALUE follow four apart at 20, 24 and 28.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xC3_FILE_SIZE = " 03 10 77 00 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_0x6E_DEFAULT_KEY = " 03 10 77 03 24 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_0x6E_USER_DEF_ATS = " 03 10 78 00 20 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_LOWER_LIMIT = " 03 10 78 20 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_UPPER_LIMIT = " 03 10 78 24 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_VALUE = " 03 10 78 28 04 00 00";
        /// <summary>
        /// These 0xB1 keys have no leading space, unlike the 0xC3 keys just above. PASSWORD at 01
        /// with fifth field 04 gives 05, and the later request keys here step by four: 05, 09, 13,
        /// 17, 21 and 25.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xB1_REQ_IDS_PASSWORD_LEVEL = "03 10 79 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_REQ_IDS_PASSWORD = "03 10 79 01 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_REQ_IDS_LOG_MODE = "03 10 79 05 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_REQ_IDS_LOG_LIMITS = "03 10 79 09 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_REQ_IDS_EXT_CAL_DATA = "03 10 79 13 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_REQ_IDS_INT_CAL_DATA = "03 10 79 17 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_REQ_IDS_START_TIME = "03 10 79 21 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_REQ_IDS_INIT_DATA = "03 10 79 25 04 00 00";
        /// <summary>
        /// The 0xB1 response keys in third field 80 step by four from 00 to 28, each with fifth
        /// field 04, then BATTERY_LEVEL and MEAS_TEMP move on to third field 81. The request and
        /// response sides list START_TIME, LOG_MODE, LOG_LIMITS and the calibration keys in
        /// different orders, so keys with matching names do not share a fourth field.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xB1_RSP_IDS_START_TIME = "03 10 80 00 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_RSP_IDS_LOG_LIMITS = "03 10 80 04 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_RSP_IDS_LOG_MODE = "03 10 80 08 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_RSP_IDS_DELAY_TIME = "03 10 80 12 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_RSP_IDS_MEAS_STATE = "03 10 80 16 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_RSP_IDS_LIMITS_COUNTER = "03 10 80 20 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_RSP_IDS_INT_CAL_DATA = "03 10 80 24 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_RSP_IDS_EXT_CAL_DATA = "03 10 80 28 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_RSP_IDS_BATTERY_LEVEL = "03 10 81 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB1_RSP_IDS_MEAS_TEMP = "03 10 81 01 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_PASSWORD_LEVEL = "03 10 82 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_PASSWORD = "03 10 82 01 04 00 00";
        /// <summary>
        /// Fifth fields vary in this group. LOG_MODE at 05 has fifth field 03, giving 08 for
        /// LOG_LIMITS, which has 05 and gives 13. SFE_PARA's 13 plus 02 gives 15, CAL_DATA's 15
        /// plus 07 gives 22, and START_TIME's 22 plus 04 gives 26 for BATTERY_RETRIGGER.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_LOG_MODE = "03 10 82 05 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_LOG_LIMITS = "03 10 82 08 05 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_SFE_PARA = "03 10 82 13 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_CAL_DATA = "03 10 82 15 07 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_START_TIME = "03 10 82 22 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_BATTERY_RETRIGGER = "03 10 82 26 01 00 00";
        /// <summary>
        /// Third field 83 continues the 0xB4 requests. The two SL_BLOCK keys step by four from 00,
        /// DELAY_TIME and APP_DATA at 08 and 10 step by two, and PAYLOAD at 14 with fifth field 08
        /// reaches 22.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_SL_BLOCK_0 = "03 10 83 00 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_SL_BLOCK_1 = "03 10 83 04 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_DELAY_TIME = "03 10 83 08 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_APP_DATA = "03 10 83 10 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_SENSOR_VALUE = "03 10 83 12 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_SUB_COMMAND = "03 10 83 13 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_REQ_IDS_PAYLOAD = "03 10 83 14 08 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_START_TIME = "03 10 84 00 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_LOG_LIMITS = "03 10 84 04 05 00 00";
        /// <summary>
        /// The 0xB4 response LOG_MODE has fifth field 01, while the request LOG_MODE at third field
        /// 82 has 03. LOG_LIMITS and CAL_DATA keep fifth fields 05 and 07 on both sides.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_LOG_MODE = "03 10 84 09 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_LOG_INTERVAL = "03 10 84 10 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_DELAY_TIME = "03 10 84 12 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_APP_DATA = "03 10 84 14 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_LIMITS_COUNTER = "03 10 84 16 04 00 00";
        /// <summary>
        /// SYSTEM_STATUS and the two SL_BLOCK responses step by four from 20 to 28, and
        /// SL_BLOCK_1's 28 plus 04 gives 32. The remaining 0xB4 responses continue in third field
        /// 85.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_SYSTEM_STATUS = "03 10 84 20 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_SL_BLOCK_0 = "03 10 84 24 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_SL_BLOCK_1 = "03 10 84 28 04 00 00";
        /// <summary>
        /// CURRENT_SHELF_LIFE's 00 plus 03 gives 03 for STATUS_FLAG, and CAL_DATA's 04 plus 07
        /// gives 11 for SFE_PARA. BATTERY_LEVEL and SENSOR_INFO then step by two at 13 and 15, and
        /// PAYLOAD at 17 with fifth field 08 reaches 25.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_CURRENT_SHELF_LIFE = "03 10 85 00 03 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_STATUS_FLAG = "03 10 85 03 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_CAL_DATA = "03 10 85 04 07 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_SFE_PARA = "03 10 85 11 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_BATTERY_LEVEL = "03 10 85 13 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_SENSOR_INFO = "03 10 85 15 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xB4_RSP_IDS_PAYLOAD = "03 10 85 17 08 00 00";
        /// <summary>
        /// NXP_PWD_AUTH at 02 with fifth field 04 gives 06. The next four keys take 06 to 09, and
        /// VCSL_IID at 10 with fifth field 16 gives 26 for VCSL_PCDCAPS.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xB5_REQ_CMD = "03 10 86 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_REQ_MFR = "03 10 86 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_REQ_NXP_PWD_AUTH = "03 10 86 02 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_REQ_NXP_READ_CNT_ADR = "03 10 86 06 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_REQ_NXP_FAST_READ_START_ADR = "03 10 86 07 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_REQ_NXP_FAST_READ_DB_N = "03 10 86 08 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_REQ_NXP_CTE_ADR = "03 10 86 09 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_REQ_NXP_VCSL_IID = "03 10 86 10 16 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_REQ_NXP_VCSL_PCDCAPS = "03 10 86 26 04 00 00";
        /// <summary>
        /// In third field 87, NXP_PACK's 02 plus 02 gives 04 for READ_CNT_COUNTER, whose 04 plus 04
        /// gives 08. Four keys with fifth field 01 then run from 08 to 11, and PROD_INFO at 12 has
        /// fifth field 08. READ_SIG takes third field 88 on its own, with fifth field 32.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xB5_RSP_STATUS = "03 10 87 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_RSP_ISO_ERROR = "03 10 87 01 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_RSP_NXP_PACK = "03 10 87 02 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_RSP_NXP_READ_CNT_COUNTER = "03 10 87 04 04 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_RSP_NXP_FAST_READ_DB_N = "03 10 87 08 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_RSP_NXP_FAST_READ_DB_SIZE = "03 10 87 09 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_RSP_NXP_CTE_VALID = "03 10 87 10 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_RSP_NXP_VCSL_VCTID = "03 10 87 11 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_RSP_NXP_PROD_INFO = "03 10 87 12 08 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_RSP_NXP_READ_SIG = "03 10 88 00 32 00 00";
        /// <summary>
        /// The increment-counter keys sit in third field 89: ADR at 00 and INC_VAL at 01 with fifth
        /// field 04. They are separate from READ_CNT_ADR in third field 86.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xB5_REQ_NXP_INCR_CNT_ADR = "03 10 89 00 01 00 00";
        public const string NORTAVIO_ISC_TMP_0xB5_REQ_NXP_INCR_CNT_INC_VAL = "03 10 89 01 04 00 00";
        /// <summary>
        /// The third field here has three digits (110), and the fifth field is 96. The B3 and B4
        /// EPC keys and the 0xC3_RSP keys follow the same pattern. Any code that splits a key by
        /// position rather than by spaces has to allow for this.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B0_REQ_UID = "03 10 110 00 96 00 00";
        /// <summary>
        /// B0_REQ_UID, B3_REQ_EPC and B4_REQ_EPC take third fields 110, 113 and 116, three apart,
        /// each at fourth field 00 with fifth field 96.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_B3_REQ_EPC = "03 10 113 00 96 00 00";
        public const string NORTAVIO_ISC_TMP_B4_REQ_EPC = "03 10 116 00 96 00 00";
        /// <summary>
        /// DATA_LEN at 00 with fifth field 02 gives 02, where DATA starts with fifth field 01.
        /// </summary>
        public const string NORTAVIO_ISC_TMP_0xC3_RSP_DATA_LEN = " 03 10 129 00 02 00 00";
        public const string NORTAVIO_ISC_TMP_0xC3_RSP_DATA = " 03 10 129 02 01 00 00";
    }
}

/*
 * Lists the reader info modes that ReadReaderInfo queries one by one, flags first and then fields.
 * The codes are not contiguous: 08h jumps to 10h, 15h to 40h and 61h to 80h. A loop over the range
 * 00h to 81h would therefore ask for modes that are not listed here.
 */
namespace LORNEBEX
{
    /// <summary>
    /// Modes of the reader information (GetReaderInfo); each value is the mode number in its name.
    /// </summary>
    public enum ISC_INFO_MODE
    {
        INFO_MODE_00h = 0x00,
        INFO_MODE_01h = 0x01,
        INFO_MODE_02h = 0x02,
        INFO_MODE_03h = 0x03,
        INFO_MODE_04h = 0x04,
        INFO_MODE_05h = 0x05,
        INFO_MODE_06h = 0x06,
        INFO_MODE_07h = 0x07,
        INFO_MODE_08h = 0x08,
        INFO_MODE_10h = 0x10,
        INFO_MODE_11h = 0x11,
        INFO_MODE_12h = 0x12,
        INFO_MODE_15h = 0x15,
        INFO_MODE_40h = 0x40,
        INFO_MODE_41h = 0x41,
        INFO_MODE_50h = 0x50,
        INFO_MODE_51h = 0x51,
        INFO_MODE_52h = 0x52,
        INFO_MODE_53h = 0x53,
        INFO_MODE_54h = 0x54,
        INFO_MODE_55h = 0x55,
        INFO_MODE_56h = 0x56,
        INFO_MODE_57h = 0x57,
        INFO_MODE_60h = 0x60,
        INFO_MODE_61h = 0x61,
        INFO_MODE_80h = 0x80,
        INFO_MODE_81h = 0x81
    }
}

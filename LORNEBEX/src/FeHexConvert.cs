using System;
using System.Text;

namespace LORNEBEX
{
    /// <summary>
    /// Conversions between byte values and hex strings (upper case, no separators), and the
    /// length and address fields of a data ID such as "03 10 129 02 01 00 00".
    /// </summary>
    public static class FeHexConvert
    {
        /// <summary>Returns the whole array as a hex string, two digits per byte.</summary>
        public static string ByteArrayToHexString(byte[] data)
        {
            return ByteArrayToHexString(data, 0, data.Length);
        }

        /// <summary>Returns count bytes from position start as a hex string, two digits per byte.</summary>
        public static string ByteArrayToHexString(byte[] data, int start, int count)
        {
            StringBuilder sb = new StringBuilder(count * 2);
            for (int i = start; i < start + count; i++)
            {
                sb.Append(data[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>Returns the array as hex digit pairs separated by one space, e.g. "0A FF".</summary>
        public static string ByteArrayToHexStringWithSpaces(byte[] inData)
        {
            StringBuilder sb = new StringBuilder(inData.Length * 3);
            for (int i = 0; i < inData.Length; i++)
            {
                if (i > 0)
                    sb.Append(' ');
                sb.Append(inData[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>Returns the byte as two hex digits.</summary>
        public static string ByteToHexString(byte inData)
        {
            return inData.ToString("X2");
        }

        /// <summary>Returns the integer as hex digits without leading zeros.</summary>
        public static string IntegerToHexString(int inData)
        {
            return inData.ToString("X");
        }

        /// <summary>Returns the long integer as hex digits without leading zeros.</summary>
        public static string LongToHexString(long value)
        {
            return value.ToString("X");
        }

        /// <summary>Converts a hex string to a byte.</summary>
        public static byte HexStringToByte(string str)
        {
            return Convert.ToByte(str, 16);
        }

        /// <summary>
        /// Throws ArgumentException for an odd length or a character that is not a hex digit.
        /// </summary>
        public static byte[] HexStringToByteArray(string hex)
        {
            return HexStringToByteArray(hex, 0, hex.Length);
        }

        /// <summary>
        /// start and count are character positions in the string; count must be even.
        /// </summary>
        public static byte[] HexStringToByteArray(string hex, int start, int count)
        {
            if ((count % 2) != 0)
                throw new ArgumentException("Odd length of hex string");
            if (count > 0 && !isHexString(hex.Substring(start, count)))
                throw new ArgumentException("Not a hex string: " + hex);

            byte[] data = new byte[count / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = Convert.ToByte(hex.Substring(start + 2 * i, 2), 16);
            }
            return data;
        }

        /// <summary>Converts a hex string to an integer.</summary>
        public static int HexStringToInteger(string str)
        {
            return Convert.ToInt32(str, 16);
        }

        /// <summary>Converts a hex string to a long integer.</summary>
        public static long HexStringToLong(string str)
        {
            return Convert.ToInt64(str, 16);
        }

        /// <summary>
        /// True if the string is not empty and holds hex digits only.
        /// </summary>
        public static bool isHexString(string str)
        {
            if (str == null || str.Length == 0)
                return false;
            foreach (char c in str)
            {
                if (!Uri.IsHexDigit(c))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the byte count (fifth field) of a data ID, e.g. 2 for "03 10 129 00 02 00 00",
        /// or -106 if the ID has not seven fields.
        /// </summary>
        public static int GetByteCntOfID(string id)
        {
            string[] fields = id.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length != 7)
                return Nortavio.ERROR_PARAMETER;
            return int.Parse(fields[4]);
        }

        /// <summary>
        /// Returns the linear address of a data ID: block (third field) times dataLength plus
        /// byte (fourth field), e.g. 129 * 32 + 2 = 4130 for " 03 10 129 02 01 00 00" and 32;
        /// -106 if the ID has not seven fields.
        /// </summary>
        public static int GetAdrOfID(string id, int dataLength)
        {
            string[] fields = id.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length != 7)
                return Nortavio.ERROR_PARAMETER;
            return int.Parse(fields[2]) * dataLength + int.Parse(fields[3]);
        }
    }
}

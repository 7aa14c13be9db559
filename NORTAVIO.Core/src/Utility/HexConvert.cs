using System.Security.Cryptography;


namespace NORTAVIO.Core.Utility
{
    /// <summary>
    /// Provides several functions to convert data in a hexadecimal format.
    /// </summary>
    public class HexConvert
    {
        /// <summary>
        /// Converts a byte array into a hexadecimal string separated by spaces.
        /// </summary>
        /// <param name="inData">the byte array containing the bytes to be converted</param>
        /// <returns>Contains a converted hex string with spaces.</returns>
        public static string ByteArrayToHexStringWithSpaces(byte[] inData)
        {
            // Each method here only forwards to LORNEBEX.FeHexConvert, so null input, odd-length
            // strings and invalid characters are handled as that library handles them.
            return (LORNEBEX.FeHexConvert.ByteArrayToHexStringWithSpaces(inData));
        }

        /// <summary>
        /// Converts a byte array into a hexadecimal string.
        /// </summary>
        /// <param name="inData">the byte array containing the bytes to be converted</param>
        /// <param name="start">the start byte location within the byte array</param>
        /// <param name="count">the number of bytes to be converted</param>
        /// <returns>Contains a converted hex string.</returns>
        public static string ByteArrayToHexString(byte[] inData, int start, int count)
        {
            return (LORNEBEX.FeHexConvert.ByteArrayToHexString(inData, start, count));
        }

        /// <summary>
        /// Converts a byte array into a hexadecimal string.
        /// </summary>
        /// <param name="inData">the byte array containing the bytes to be converted</param>
        /// <returns>Contains a converted hex string.</returns>
        public static string ByteArrayToHexString(byte[] inData)
        {
            return (LORNEBEX.FeHexConvert.ByteArrayToHexString(inData));
        }



        /// <summary>
        /// Converts a byte to a hexadecimal string.
        /// </summary>
        /// <param name="inData">input value</param>
        /// <returns>Contains a converted hex string.</returns>
        public static string ByteToHexString(byte inData)
        {
            return (LORNEBEX.FeHexConvert.ByteToHexString(inData));
        }
        

        /// <summary>
        /// Converts an int into a hexadecimal string.
        /// </summary>
        /// <param name="inData">input value</param>
        /// <returns>Contains a converted hex string.</returns>
        public static string IntegerToHexString(int inData)
        {
            return (LORNEBEX.FeHexConvert.IntegerToHexString(inData));
        }

        /// <summary>
        /// Converts a long into a hexadecimal string.
        /// </summary>
        /// <param name="inData">input value</param>
        /// <returns>Contains a converted hex string.</returns>
        public static string LongToHexString(long inData)
        {
            return (LORNEBEX.FeHexConvert.LongToHexString(inData));
        }


        /// <summary>
        /// Converts a hexadecimal string into its byte value.
        /// </summary>
        /// <param name="str">the hexadecimal string to be converted</param>
        /// <returns>Returns the converted value.</returns>
        public static byte HexStringToByte(string str)
        {
            return (LORNEBEX.FeHexConvert.HexStringToByte(str));
        }

        /// <summary>
        /// Converts a hexadecimal string into a byte array.
        /// </summary>
        /// <param name="str">the hexadecimal string to be converted</param>
        /// <param name="start">the start location within the hexadecimal string</param>
        /// <param name="count">the number of characters to be converted</param>
        /// <returns>Returns the converted byte array.</returns>
        public static byte[] HexStringToByteArray(string str, int start, int count)
        {
            // The start and count arguments are character positions in the string, not byte
            // counts.
            return (LORNEBEX.FeHexConvert.HexStringToByteArray(str, start, count));
        }

        /// <summary>
        /// Converts a hexadecimal string into a byte array.
        /// </summary>
        /// <param name="str">the hexadecimal string to be converted</param>
        /// <returns>Returns the converted byte array.</returns>
        public static byte[] HexStringToByteArray(string str)
        {
            return (LORNEBEX.FeHexConvert.HexStringToByteArray(str));
        }

        /// <summary>
        /// Converts a hexadecimal string into its int value.
        /// </summary>
        /// <param name="str">the hexadecimal string to be converted</param>
        /// <returns>Returns the converted value.</returns>
        public static int HexStringToInteger(string str)
        {
            return (LORNEBEX.FeHexConvert.HexStringToInteger(str));
        }

        /// <summary>
        /// Converts a hexadecimal string into its long value.
        /// </summary>
        /// <param name="str">the hexadecimal string to be converted</param>
        /// <returns>Returns the converted value.</returns>
        public static long HexStringToLong(string str)
        {
            return (LORNEBEX.FeHexConvert.HexStringToLong(str));
        }


        /// <summary>
        /// Checks if a string contains only characters that are valid for a hexadecimal number.
        /// </summary>
        /// <param name="str">the hexadecimal string to be checked</param>
        /// <returns>Returns <c>True</c> if the string is a valid hexadecimal string, otherwise <c>False</c>.</returns>
        public static bool IsHexString(string str)
        {
            // Formatting rules for spacing and case are the library's, not checked here.
            return (LORNEBEX.FeHexConvert.isHexString(str));
        }

    }
}

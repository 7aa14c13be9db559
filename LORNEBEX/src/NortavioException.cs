using System;
using LORNEBEX;

namespace LORNEBEX
{
    /// <summary>
    /// This exception inherits from System.Exception and will be thrown
    /// to the caller if a serious error happens.
    /// </summary>
    ///
    /// <remarks>
    /// This exception will be thrown by the C# methods and NOT by
    /// the native drivers.
    /// </remarks>
    public class NortavioException : System.Exception
    {
        private Int32 errorcode;

        /// <summary>
        /// The code is kept apart from the message so callers can branch on Errorcode without
        /// parsing text.
        /// </summary>
        public NortavioException(String msg, Int32 errorcode)
        :   base(msg)
        {
            this.errorcode = errorcode;
        }

        ///
        /// <summary>
        /// This function returns the error code.
        /// </summary>
        ///
        public Int32 Errorcode
        {
            get
            {
                return this.errorcode;
            }
        }
    }
}

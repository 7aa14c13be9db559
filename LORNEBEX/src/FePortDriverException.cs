using System;
using LORNEBEX;

namespace LORNEBEX
{
    /// <summary>
    /// This exception will be thrown to the caller if the port driver
    /// reports an error (error codes -1000 to -1299).
    /// </summary>
    public class FePortDriverException : System.Exception
    {
        private Int32 errorCode;

        /// <summary>Creates the exception with its message and the port driver error code.</summary>
        public FePortDriverException(String msg, Int32 errorCode)
        :   base(msg)
        {
            this.errorCode = errorCode;
        }

        ///
        /// <summary>
        /// This function returns the error code.
        /// </summary>
        ///
        public Int32 ErrorCode
        {
            get
            {
                return this.errorCode;
            }
        }
    }
}

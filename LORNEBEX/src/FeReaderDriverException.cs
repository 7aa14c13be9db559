using System;
using LORNEBEX;

namespace LORNEBEX
{
    /// <summary>
    /// This exception will be thrown to the caller if the reader driver
    /// reports an error (error codes -4000 to -4099).
    /// </summary>
    public class FeReaderDriverException : System.Exception
    {
        private Int32 errorcode;

        /// <summary>Creates the exception with its message and the reader driver error code.</summary>
        public FeReaderDriverException(String msg, Int32 errorcode)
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

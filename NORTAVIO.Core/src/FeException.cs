using System;

namespace NORTAVIO.Core
{
    /// <summary>
    /// Exception thrown by the API. It carries either an error code or a status code with its text.
    /// </summary>
    public class FeException : Exception
    {
        /// <summary>
        /// Which fields are filled depends on the constructor. The ones not set keep their default
        /// of 0 or null.
        /// </summary>
        private int errorCode;
        private byte statusCode;
        private string statusText;

        /// <summary>
        /// This constructor fills only the error code. StatusCode stays 0 and StatusText stays
        /// null.
        /// </summary>
        public FeException(string msg, int errorCode)
            : base(msg)
        {
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Overload choice depends on the argument's static type. An int argument, including the
        /// ErrorCode constants, selects the error-code constructor. Only a byte argument selects
        /// this one.
        /// </summary>
        public FeException(string msg, byte statusCode)
            : base(msg)
        {
            this.statusCode = statusCode;
            statusText = msg;
        }

        /// <summary>
        /// The wrapping constructors copy only the code. Message is the default Exception text, and
        /// the inner exception and its stack trace are not kept.
        /// </summary>
        internal FeException(LORNEBEX.NortavioException e)
        {
            errorCode = e.Errorcode;
        }

        internal FeException(LORNEBEX.FePortDriverException e)
        {
            errorCode = e.ErrorCode;
        }

        internal FeException(LORNEBEX.FeReaderDriverException e)
        {
            errorCode = e.Errorcode;
        }

        /// <summary>
        /// The error code of the failure.
        /// </summary>
        public int ErrorCode
        {
            get { return errorCode; }
        }

        /// <summary>
        /// The status code reported by the reader.
        /// </summary>
        public int StatusCode
        {
            get { return statusCode; }
        }

        /// <summary>
        /// The text belonging to the status code.
        /// </summary>
        public string StatusText
        {
            get { return statusText; }
        }
    }
}

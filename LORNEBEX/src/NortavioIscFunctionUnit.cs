using System;
using System.Runtime.CompilerServices;
using LORNEBEX;

namespace LORNEBEX
{
    /// <summary>
    /// This class manages a special kind of function (eg. MUX function unit, transponder function unit, etc.)
    /// and will be the connection to the native driver.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    public class NortavioIscFunctionUnit
    {
        /// <summary>
        /// Type codes passed to the native constructor. GetChild only returns children for MUX and
        /// UMUX.
        /// </summary>
        public const int FU_TYPE_NONE = 0;
        public const int FU_TYPE_ANT = 1;
        public const int FU_TYPE_MUX = 10;
        public const int FU_TYPE_DAT = 11;
        public const int FU_TYPE_UMUX = 12;

        private NORTAVIO_ISCFunctionUnit_MC fu;
        /// <summary>
        /// Child slots are indexed by output number minus one. For example, output 1 is slot 0 and
        /// output 8 is slot 7.
        /// </summary>
        private NortavioIscFunctionUnit[] childList;


        ///
        /// <summary>
        /// The constructor initializes the internal Nortavio function unit object from the
        /// native DLL.<br></br>
        /// As a parameter a Reader handle must be passed.<br></br>
        /// Remember always to call DeleteObject() when the function unit object isn't
        /// needed anymore.
        /// </summary>
        ///
        ///
        /// <exception cref="NortavioException">
        /// No native object could be created.</exception>
        ///
        /// <param name="reader">Reference to the NortavioIscReader class.</param>
        /// <param name="fuType">NORTAVIO function unit type</param>
        ///
        public NortavioIscFunctionUnit(NortavioIscReader reader, int fuType)
        {

            // Throws NullReferenceException when reader is null, before any NortavioException can be
            // raised.
            Int32 readerHandle = reader.GetHandle();

            if (readerHandle <= 0)
                throw new NortavioException("No reader object created!", -141);

            fu = new NORTAVIO_ISCFunctionUnit_MC(readerHandle, fuType);

            // A constructor call never yields null, so in practice only the handle check below can
            // fail.
            if (fu == null)
                throw new NortavioException("No function unit object created!", -121);

            if (fu.GetHandle() == 0)
                throw new NortavioException("No function unit object created!", -139);

            // Initialize array
            childList = new NortavioIscFunctionUnit[8];
            // New arrays already hold null; the loop only makes the empty start state explicit.
            for(int i = 0; i < 8; i++)
                childList[i] = null;

        }

        ///
        /// <summary>
        /// Gets function unit type.
        /// </summary>
        /// <returns>type of function unit</returns>
        public int GetFUType()
        {
            return this.fu.GetFUType();
        }

        ///
        /// <summary>
        /// Gets the error text of the given error code from the function unit driver.
        /// </summary>
        /// <param name="error">error code</param>
        public string GetErrorText(int error)
        {
            return fu.GetErrorText(error);
        }

        ///
        /// <summary>
        /// Gets the value of last error occured in the function unit driver.
        /// </summary>
        /// <returns>Last error as Int32</returns>
        ///
        public Int32 GetLastError()
        {
            return this.fu.GetLastError();
        }

        ///
        /// <summary>
        /// Returns the  handle of current NortavioIscFunctionUnit object.
        /// </summary>
        /// <returns>Handle as Int32</returns>
        ///
        public Int32 GetHandle()
        {
            return this.fu.GetHandle();
        }

        ///
        /// <summary>
        /// Create and send a protocol with given command byte and data field from
        /// current reader object ID NORTAVIO function unit
        /// </summary>
        /// <param name="cmdByte">Command byte
        /// </param>
        /// <returns> error code
        /// </returns>
        public int SendProtocol(byte cmdByte)
        {
            return fu.SendProtocol(cmdByte);
        }

        ///
        /// <summary>
        /// Get parameters of given IDD ID from current reader object Function Unit
        /// </summary>
        /// <param name="id">IDD ID of parameter, that shall be read.
        /// </param>
        /// <param name="data">storage for requested data
        /// </param>
        ///
        /// <returns><i>NORTAVIO_OK</i> if everything works fine - else only the native
        /// error code is returned.
        /// </returns>

        public Int32 GetData(String id, out Boolean data)
        {
            // Negative native results throw, and positive ones are passed back to the caller. All
            // GetData and SetData overloads follow this rule.
            Int32 retValue = (fu.GetData(id, out data));
            if (retValue < NORTAVIO_ERRORCODE.NORTAVIO_OK)
                ExecuteNortavioException(retValue, "GetData(string, out bool)");
            return retValue;
        }

        ///
        /// <summary>
        /// Get parameters of given IDD ID from current reader object Function Unit
        /// </summary>
        /// <param name="id">IDD ID of parameter, that shall be read.
        /// </param>
        /// <param name="data">storage for requested data
        /// </param>
        ///
        /// <returns><i>NORTAVIO_OK</i> if everything works fine - else only the native
        /// error code is returned.
        /// </returns>
        
        public Int32 GetData(String id, out Byte data)
        {
            Int32 retValue = (fu.GetData(id, out data));
            if (retValue < NORTAVIO_ERRORCODE.NORTAVIO_OK)
                ExecuteNortavioException(retValue, "GetData(string, out byte)");
            return retValue;
        }

        ///
        /// <summary>
        /// Get parameters of given IDD ID from current reader object Function Unit
        /// </summary>
        /// <param name="id">IDD ID of parameter, that shall be read.
        /// </param>
        /// <param name="data">storage for requested data
        /// </param>
        ///
        /// <returns><i>NORTAVIO_OK</i> if everything works fine - else only the native
        /// error code is returned.
        /// </returns>

        public Int32 GetData(String id, out UInt32 data)
        {
            Int32 retValue = (fu.GetData(id, out data));            
            if (retValue < NORTAVIO_ERRORCODE.NORTAVIO_OK)
                ExecuteNortavioException(retValue, "GetData(string, out uint)");
            return retValue;
        }

        ///
        /// <summary>
        /// Get parameters of given IDD ID from current reader object Function Unit
        /// </summary>
        /// <param name="id">IDD ID of parameter, that shall be read.
        /// </param>
        /// <param name="data">storage for requested data
        /// </param>
        ///
        /// <returns><i>NORTAVIO_OK</i> if everything works fine - else only the native
        /// error code is returned.
        /// </returns>

        public Int32 GetData(String id, out Int64 data)
        {
            Int32 retValue = (fu.GetData(id, out data));
            if (retValue < NORTAVIO_ERRORCODE.NORTAVIO_OK)
                ExecuteNortavioException(retValue, "GetData(string, out long)");
            return retValue;
        }

        ///
        /// <summary>
        /// Get parameters of given IDD ID from current reader object Function Unit
        /// </summary>
        /// <param name="id">IDD ID of parameter, that shall be read.
        /// </param>
        /// <param name="data">storage for requested data
        /// </param>
        ///
        /// <returns><i>NORTAVIO_OK</i> if everything works fine - else only the native
        /// error code is returned.
        /// </returns>

        public Int32 GetData(String id, out String data)
        {
            Int32 retValue = (fu.GetData(id, out data));
            if (retValue < NORTAVIO_ERRORCODE.NORTAVIO_OK)
                ExecuteNortavioException(retValue, "GetData(string, out string)");
            return retValue;
        }

        ///
        /// <summary>
        /// Set function unit specific parameters
        /// </summary>
        /// <param name="id">IDD ID of parameter, that shall be written.
        /// </param>
        /// <param name="data">new value.
        /// </param>
        ///
        /// <returns><i>NORTAVIO_OK</i> if everything works fine - else only the native
        /// error code is returned.
        /// </returns>

        public Int32 SetData(String id, Boolean data)
        {
            Int32 retValue = (fu.SetData(id, data));
            if (retValue < NORTAVIO_ERRORCODE.NORTAVIO_OK)
                ExecuteNortavioException(retValue, "SetData(string, bool)");
            return retValue;
        }

        ///
        /// <summary>
        /// Set function unit specific parameters
        /// </summary>
        /// <param name="id">IDD ID of parameter, that shall be written.
        /// </param>
        /// <param name="data">new value.
        /// </param>
        ///
        /// <returns><i>NORTAVIO_OK</i> if everything works fine - else only the native
        /// error code is returned.
        /// </returns>
        
        public Int32 SetData(String id, Byte data)
        {
            Int32 retValue = (fu.SetData(id, data));
            if (retValue < NORTAVIO_ERRORCODE.NORTAVIO_OK)
                ExecuteNortavioException(retValue, "SetData(string, byte)");
            return retValue;
        }

        ///
        /// <summary>
        /// Set function unit specific parameters
        /// </summary>
        /// <param name="id">IDD ID of parameter, that shall be written.
        /// </param>
        /// <param name="data">new value width exact 4 bytes.
        /// </param>
        ///
        /// <returns><i>NORTAVIO_OK</i> if everything works fine - else only the native
        /// error code is returned.
        /// </returns>

        public Int32 SetData(String id, UInt32 data)
        {
            Int32 retValue = (fu.SetData(id, data));
            if (retValue < NORTAVIO_ERRORCODE.NORTAVIO_OK)
                ExecuteNortavioException(retValue, "SetData(string, uint)");
            return retValue;
        }

        ///
        /// <summary>
        /// Set function unit specific parameters
        /// </summary>
        /// <param name="id">IDD ID of parameter, that shall be written.
        /// </param>
        /// <param name="data">new value.
        /// </param>
        ///
        /// <returns><i>NORTAVIO_OK</i> if everything works fine - else only the native
        /// error code is returned.
        /// </returns>

        public Int32 SetData(String id, Int64 data)
        {
            Int32 retValue = (fu.SetData(id, data));
            if (retValue < NORTAVIO_ERRORCODE.NORTAVIO_OK)
                ExecuteNortavioException(retValue, "SetData(string, long)");
            return retValue;
        }

        ///
        /// <summary>
        /// Set function unit specific parameters
        /// </summary>
        /// <param name="id">IDD ID of parameter, that shall be written.
        /// </param>
        /// <param name="data">new value.
        /// </param>
        ///
        /// <returns><i>NORTAVIO_OK</i> if everything works fine - else only the native
        /// error code is returned.
        /// </returns>

        public Int32 SetData(String id, String data)
        {
            Int32 retValue = (fu.SetData(id, data));
            if (retValue < NORTAVIO_ERRORCODE.NORTAVIO_OK)
                ExecuteNortavioException(retValue, "SetData(string, string)");
            return retValue;
        }

        ///
        /// <summary>
        /// This function adds a child to current parent object. Which number (1-8)
        /// of controller shall be used must be specified in outNr.<br></br>
        /// When AddChild() has been called, the added child is owned by the parent object,
        /// so any call of DeleteObject() from an child object instance will be denied. Only a call of
        /// DeleteChild() will make it possible to handle the corresponding child object to the user
        /// again.
        /// </summary>
        /// <param name="outNr">Controller number (1-8)</param>
        /// <param name="child">Child Object to add</param>
        /// <returns><i>NORTAVIO_OK</i> if everything works fine.<br></br>
        /// Errorcode &lt; 0 if any error has happend</returns>
        public int AddChild(int outNr, NortavioIscFunctionUnit child)
        {

            // Out-of-range numbers return -106 without calling the driver.
            if ((outNr < 1) || (outNr > 8))
                return -106;   // parameter out of Range

            // A null child throws NullReferenceException here. The managed slot changes only after
            // the native call succeeds, so both sides stay in step.
            int retValue = fu.AddChild(outNr, child.GetHandle());
            if (retValue != NORTAVIO_ERRORCODE.NORTAVIO_OK)
                return retValue;                                // error has happend

            childList[outNr-1] = child;
            return NORTAVIO_ERRORCODE.NORTAVIO_OK;
        }

        ///
        /// <summary>
        /// This function deletes a child from current parent object. Which number (1-8)
        /// of controller shall be used must be specified in outNr. Delete means, that the filter
        /// between parent and child will be deleted. If the user wants to destroy a child instance,
        /// he must then call DeleteObject() to destroy this child instance.
        /// </summary>
        /// <param name="outNr">Controller number (1-8)</param>
        /// <returns><i>NORTAVIO_OK</i> if everything works fine.<br></br>
        /// Errorcode &lt; 0 if any error has happend</returns>
        public int DeleteChild(int outNr)
        {

            if ((outNr < 1) || (outNr > 8))
                return -106;   // parameter out of Range

            // On native failure the managed slot is left as it was, so GetChild still returns the
            // old child.
            int retValue = fu.DelChild(outNr);
            if (retValue != NORTAVIO_ERRORCODE.NORTAVIO_OK)
                return retValue;                                // error has happend

            childList[outNr-1] = null;

            return NORTAVIO_ERRORCODE.NORTAVIO_OK;
        }

        /// <summary>
        /// Returns null for an out-of-range number, an empty slot, or any function unit that is not
        /// a MUX or UMUX.
        /// </summary>
        public NortavioIscFunctionUnit GetChild(int outNr)
        {
            int type = fu.GetFUType();
            if ((type == FU_TYPE_MUX) || (type == FU_TYPE_UMUX))
            {
                if ((outNr < 1) || (outNr > 8))
                    return null;   // parameter out of Range

                return childList[outNr-1];
            }

            return null;        // no MUX or UMUX
        }

        #region exception tools

        ///
        /// <summary>
        /// This function creates the debug text from current reader status and
        /// builds the NortavioException object, which will be thrown to the user.
        /// </summary>
        /// <param name="error">ErrorCode</param>
        /// <param name="funcName">Function Name</param>
        ///
        /// <exception cref="NortavioException">Always when this function is called!</exception>
        ///
        private void ExecuteNortavioException(Int32 error, string funcName)
        {
            // The message carries the native error text, the function name and the library
            // version, and the code is kept in Errorcode.
            throw new NortavioException("Error " + error + " - " + fu.GetErrorText(error) +
                                    " (in Function: " + funcName + ") - native Library Version: " + fu.GetLibVersion()
                                    , error);
        }
        #endregion
    }
}

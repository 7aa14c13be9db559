/*
 * Wraps the calls of the underlying reader object so that negative status codes are routed by
 * numeric range to one of three exception helpers, while non-negative status values are handed
 * back to the caller. Most commands write a trace entry, forward their arguments to reader and
 * then run the same range dispatch; the plain getters pass straight through with no checks. The
 * asynchronous SAM command and the command queue give reader a response delegate, and the SAM
 * variant also records the caller's listener in the shared taskListener field. TagInventory and
 * TagSelect hold the shared mutex while they write request fields through SetData, send command
 * 0xB0 through SendProtocol and build tag handlers from the ISO table entries. TagSelect may
 * replace a table entry's handler through TagSelect_CreateNewTagHandler, which chooses a handler
 * class from the tag driver number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using LORNEBEX;
using LORNEBEX.TagHandler;

namespace LORNEBEX {

    /// <summary>
    /// Diese Klasse stellt das zentrale Element der NORTAVIO-Bibliothek NORTAVIO-ISC dar, welche alle am NORTAVIO-ISC-
    /// Schnittstellen zur Verfügung stehenden Reader/Antennen-Produkte unterstützt.
    /// </summary>
    public partial class NortavioIscReader {

        /// <summary>
        /// Gibt eine Bit-Codierung mit allen vom Reader unterstützten Frame-Typen zurück.
        /// </summary>
        /// <exception cref="NortavioException"></exception>
        /// <returns>Bit-Codierung mit allen vom Reader unterstützten Frame-Typen</returns>
        public int GetProtocolFrameSupport()
        {
            // The return value here is the bit encoding itself, not a status, so errors cannot be
            // read from it; the method asks reader for its last error code right after the call
            // instead.
            int retVal = reader.GetProtocolFrameSupport();

            int errorCode = reader.GetLastError();
            // The range checks run from the top down and each branch returns retVal, so at most
            // one helper sees the code. For example, -150 goes to ExecuteNortavioException and
            // -1250 goes to ExecutePortDriverException.
            if (errorCode > -1000 && errorCode <= -100)
            {
                ExecuteNortavioException(errorCode, "GetProtocolFrameSupport");
                return retVal;
            }
            // The three bands from -1000 down to -1299 all go to the same port driver helper; only
            // the operation name passed with the code tells the calls apart.
            if (errorCode > -1100 && errorCode <= -1000)
            {
                ExecutePortDriverException(errorCode, "GetProtocolFrameSupport");
                return retVal;
            }
            if (errorCode > -1200 && errorCode <= -1100)
            {
                ExecutePortDriverException(errorCode, "GetProtocolFrameSupport");
                return retVal;
            }
            if (errorCode > -1300 && errorCode <= -1200)
            {
                ExecutePortDriverException(errorCode, "GetProtocolFrameSupport");
                return retVal;
            }
            // Both bounds are strict, so only -4001 to -4099 reach the reader driver helper. -4000
            // and -4100 fail this test and fall through to the final negative check, which treats
            // them as general errors.
            if (errorCode > -4100 && errorCode < -4000)
            {
                ExecuteReaderDriverException(errorCode, "GetProtocolFrameSupport");
                return retVal;
            }
            // Catch-all for negative codes not matched above, such as -50 or -1300. Zero and
            // positive values skip every helper and the bit encoding is returned unchanged.
            if (errorCode < 0) ExecuteNortavioException(errorCode, "GetProtocolFrameSupport");
            return retVal;
        }

        /// <summary>
        /// Setzt die Busadresse. Hierbei muss die im Reader parametrierte Busadresse bekannt sein, damit der
        /// Reader angesprochen werden kann.
        /// </summary>
        /// <param name="busAddress">	Busadresse</param>
        public void SetBusAddress(byte busAddress)
        {
            // Only the trace entry is written here; SetBusAddress returns nothing, so a failed
            // address change gets no range dispatch in this method.
            logger.TraceWPara(524304, GetType() + "." + MethodInfo.GetCurrentMethod().Name, 32, "New Busaddress=" + busAddress);

            // The reader object keeps the address, and the commands below reach the device through
            // it; GetBusAddress reads it back, and the synchronous SAM command passes it to the
            // native call.
            reader.SetBusAddress(busAddress);
        }

        /// <summary>
        /// Gibt die vom Reader parametrierte Busadresse zurück.
        /// </summary>
        /// <returns>Busadresse</returns>
        public byte GetBusAddress()
        {
            // Plain pass-through with no error dispatch; the same applies to the name, family
            // code, transponder name and reader type getters below.
            return reader.GetBusAddress();
        }

        /// <summary>
        /// Gibt den Familiencode des verwendeten Device-Typs zurück.
        /// </summary>
        /// <returns>Familiencode</returns>
        public string GetFamilyCode()
        {
            return reader.GetFamilyCode();
        }

        /// <summary>
        /// Gibt den Device-Typ zurück.
        /// </summary>
        /// <returns>Name des Device-Typs</returns>
        public string GetReaderName()
        {
            return reader.GetReaderName();
        }

        /// <summary>
        /// Gibt den Transpondertyp zurück.
        /// </summary>
        /// <param name="type">Id des Transpondertyps</param>
        /// <returns>Name des Transpondertyps</returns>
        public string GetTransponderName(byte type)
        {
            // The numeric transponder id is handed to reader unchanged, and the name that reader
            // returns is passed on as is.
            return reader.GetTransponderName(type);
        }

        /// <summary>
        /// Gibt den Reader-Typ zurück.
        /// </summary>
        /// <returns>Reader-Typ</returns>
        public byte GetReaderType()
        {
            return reader.GetReaderType();
        }

        /// <summary>
        /// Setzt den Reader-Typ. Der Reader-Typ MUSS immer vor Kommunikationsbeginn gesetzt werden.
        /// </summary>
        /// <param name="type">Reader-Type</param>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        /// <returns></returns>
        public int SetReaderType(uint type)
        {
            // The reader type is also handed to the logger before the trace entry is written and
            // before the type is applied to reader.
            logger.SetPropA(3, type);
            logger.TraceWPara(262160, GetType() + "." + MethodInfo.GetCurrentMethod().Name, 32, "Readertype=" + type);

            // The label carries the requested type in decimal, so an error raised for type 72 is
            // reported as SetReaderType(72).
            string comment = "SetReaderType(" + (type) + ")";

            // Unlike GetProtocolFrameSupport, this call returns its status directly, so the range
            // dispatch below tests the return value and not the last error.
            int retVal = reader.SetReaderType(type);

            // Same range table as in GetProtocolFrameSupport: -100 to -999 and any unmatched
            // negative go to the general helper, -1000 to -1299 go to the port driver helper, and
            // -4001 to -4099 go to the reader driver helper.
            if (retVal > -1000 && retVal <= -100)
                ExecuteNortavioException(retVal, comment);
            else if (retVal > -1100 && retVal <= -1000)
                ExecutePortDriverException(retVal, comment);
            else if (retVal > -1200 && retVal <= -1100)
                ExecutePortDriverException(retVal, comment);
            else if (retVal > -1300 && retVal <= -1200)
                ExecutePortDriverException(retVal, comment);
            else if (retVal > -4100 && retVal < -4000)
                ExecuteReaderDriverException(retVal, comment);
            else if (retVal < 0) ExecuteNortavioException(retVal, comment);

            // Zero and positive statuses come back to the caller untouched, so any positive status
            // code from reader has to be checked by the caller.
            return retVal;
        }

        /// <summary>
        /// Führt eine Authentifizierung zwischen Reader und PC bzw. Host durch.
        /// </summary>
        /// <param name="authentType">	Authentifizierungstyp</param>
        /// <param name="authentKey">	Schlüssel als Hex-String</param>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public int ReaderAuthentication(uint authentType, string authentKey)
        {
            // The key string is not written to the trace entry; only the authentication type is.
            logger.TraceWPara(16777232, GetType() + "." + MethodInfo.GetCurrentMethod().Name, 32, "Authenttype=" + authentType);

            string comment = "ReaderAuthentication()";

            // The type is narrowed to a byte before it is passed on, so only its low eight bits
            // reach reader; a value of 257 arrives as 1.
            int retVal = reader.ReaderAuthentication((byte)authentType, authentKey);

            if (retVal > -1000 && retVal <= -100)
                ExecuteNortavioException(retVal, comment);
            else if (retVal > -1100 && retVal <= -1000)
                ExecutePortDriverException(retVal, comment);
            else if (retVal > -1200 && retVal <= -1100)
                ExecutePortDriverException(retVal, comment);
            else if (retVal > -1300 && retVal <= -1200)
                ExecutePortDriverException(retVal, comment);
            else if (retVal > -4100 && retVal < -4000)
                ExecuteReaderDriverException(retVal, comment);
            else if (retVal < 0) ExecuteNortavioException(retVal, comment);

            return retVal;
        }

        /// <summary>
        /// Verschickt ein CPR-Protokoll und empfängt die Antwort. Das verschickte Protokoll wird entsprechend
        /// der Klassenvariablen erstellt. Die Datenfelder der Request-/Response-Strings definieren die
        /// Protokollinhalte.
        /// </summary>
        /// <param name="cmdByte">CPR-Kommando-Identifier</param>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public int SendProtocol(byte cmdByte)
        {
            // The command byte is traced as two hex digits, for example 0xB0, and the same text
            // goes into the operation label passed to the exception helpers.
            logger.TraceWPara(2097168, GetType() + "." + MethodInfo.GetCurrentMethod().Name, 32, "CmdByte=0x" + FeHexConvert.ByteToHexString(cmdByte));

            string comment = "SendProtocol(0x" + FeHexConvert.ByteToHexString(cmdByte) + ")";

            // reader builds the request from the field values set earlier, for example through
            // SetData in TagInventory and TagSelect, and stores the response fields for later
            // reads. TagInventory and TagSelect call this overload and judge its status
            // themselves.
            int retVal = reader.SendProtocol(cmdByte);

            if (retVal > -1000 && retVal <= -100)
                ExecuteNortavioException(retVal, comment);
            else if (retVal > -1100 && retVal <= -1000)
                ExecutePortDriverException(retVal, comment);
            else if (retVal > -1200 && retVal <= -1100)
                ExecutePortDriverException(retVal, comment);
            else if (retVal > -1300 && retVal <= -1200)
                ExecutePortDriverException(retVal, comment);
            else if (retVal > -4100 && retVal < -4000)
                ExecuteReaderDriverException(retVal, comment);
            else if (retVal < 0) ExecuteNortavioException(retVal, comment);

            return retVal;
        }

        /// <summary>
        /// Verschickt ein CPR-Protokoll mit den neu übergebenen Datenfeldern und empfängt die Antwort. Das
        /// verschickte Protokoll wird entsprechend der Klassenvariablen erstellt. Die Datenfelder der Request-/
        /// Response-Strings definieren die Protokollinhalte.
        /// </summary>
        /// <param name="cmdByte">CPR-Kommando-Identifier</param>
        /// <param name="RequestData">Datenfelder des Request-Strings</param>
        /// <param name="ResponseData">Datenfelder des Response-Strings</param>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public int SendProtocol(byte cmdByte, string RequestData, out string ResponseData)
        {
            logger.TraceWPara(2097168, GetType() + "." + MethodInfo.GetCurrentMethod().Name, 32, "CmdByte=0x" + FeHexConvert.ByteToHexString(cmdByte));

            // This overload passes the request fields as a string and takes the response fields
            // back through ResponseData instead of using the stored field values. The operation
            // label does not include the command byte.
            int retVal = reader.SendProtocol(cmdByte, RequestData, out ResponseData);

            if (retVal > -1000 && retVal <= -100)
                ExecuteNortavioException(retVal, "SendProtocol(byte, string, out string)");
            else if (retVal > -1100 && retVal <= -1000)
                ExecutePortDriverException(retVal, "SendProtocol(byte, string, out string)");
            else if (retVal > -1200 && retVal <= -1100)
                ExecutePortDriverException(retVal, "SendProtocol(byte, string, out string)");
            else if (retVal > -1300 && retVal <= -1200)
                ExecutePortDriverException(retVal, "SendProtocol(byte, string, out string)");
            else if (retVal > -4100 && retVal < -4000)
                ExecuteReaderDriverException(retVal, "SendProtocol(byte, string, out string)");
            else if (retVal < 0) ExecuteNortavioException(retVal, "SendProtocol(byte, string, out string)");

            return retVal;
        }

        /// <summary>
        /// Verschickt ein transparentes Datenprotokoll und es kann optional eine Prüfsumme generiert und diese
        /// an das Ende angehängt werden.
        /// </summary>
        /// <param name="SndProtocol">zu versendendes Kommandoprotokoll</param>
        /// <param name="CalcCheckSum">Prüfsumme am Protokollende berechnet/hinterlegen (true/false)</param>
        /// <param name="RecProtocol">empfangenes Antwortprotokoll</param>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public int SendTransparent(string SndProtocol, bool CalcCheckSum, out string RecProtocol)
        {
            // The whole send protocol string is written to the trace entry, so long frames produce
            // long trace lines.
            logger.TraceWPara(2097168, GetType() + "." + MethodInfo.GetCurrentMethod().Name, 32, "Prt=" + SndProtocol);

            // Whether a checksum is appended is decided by reader according to CalcCheckSum;
            // RecProtocol is filled by reader and returned through the out parameter.
            int retVal = reader.SendTransparent(SndProtocol, CalcCheckSum, out RecProtocol);

            if (retVal > -1000 && retVal <= -100)
                ExecuteNortavioException(retVal, "SendTransparent");
            else if (retVal > -1100 && retVal <= -1000)
                ExecutePortDriverException(retVal, "SendTransparent");
            else if (retVal > -1200 && retVal <= -1100)
                ExecutePortDriverException(retVal, "SendTransparent");
            else if (retVal > -1300 && retVal <= -1200)
                ExecutePortDriverException(retVal, "SendTransparent");
            else if (retVal > -4100 && retVal < -4000)
                ExecuteReaderDriverException(retVal, "SendTransparent");
            else if (retVal < 0) ExecuteNortavioException(retVal, "SendTransparent");

            return retVal;
        }

        /// <summary>
        /// Verschickt ein SAM-Kommando synchron.
        /// </summary>
        /// <param name="iSlot">	Slot des SAM</param>
        /// <param name="uiTimeout">Timeout [ms]</param>
        /// <param name="SndProtocol">verschicktes Protokoll</param>
        /// <param name="RecProtocol">empfangenes Antwortprotokoll</param>
        /// <param name="RecProtocolLen">Länge des empfangenen Protokolls</param>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public int SendSAMCommand(int iSlot, uint uiTimeout, byte[] SndProtocol, ref byte[] RecProtocol, ref int RecProtocolLen)
        {
            logger.TraceWPara(4194320, GetType() + "." + MethodInfo.GetCurrentMethod().Name + "_Sync", 32, "Slot=" + iSlot + ", Timeout=" + uiTimeout);

            // The buffers are passed by reference to their first element, so both SndProtocol and
            // RecProtocol must hold at least one element or the indexing throws
            // IndexOutOfRangeException before the call. RecProtocolLen is passed by ref, so the
            // call can both read and update it.
            int retVal = FEISC_0xC0_SAMCmd_Sync(GetReaderHandle(), GetBusAddress(), iSlot, (int)uiTimeout, ref SndProtocol[0], SndProtocol.Length, ref RecProtocol[0], ref RecProtocolLen);

            // The label marks this as the synchronous path, so errors from it can be told apart
            // from those of the overload that takes a listener.
            if (retVal > -1000 && retVal <= -100)
                ExecuteNortavioException(retVal, "SendSAMCommand (sync)");
            else if (retVal > -1100 && retVal <= -1000)
                ExecutePortDriverException(retVal, "SendSAMCommand (sync)");
            else if (retVal > -1200 && retVal <= -1100)
                ExecutePortDriverException(retVal, "SendSAMCommand (sync)");
            else if (retVal > -1300 && retVal <= -1200)
                ExecutePortDriverException(retVal, "SendSAMCommand (sync)");
            else if (retVal > -4100 && retVal < -4000)
                ExecuteReaderDriverException(retVal, "SendSAMCommand (sync)");
            else if (retVal < 0) ExecuteNortavioException(retVal, "SendSAMCommand (sync)");

            return retVal;
        }

        /// <summary>
        /// Verschickt ein SAM-Kommando asynchron. Nach Terminierung des Kommandos wird der entsprechende
        /// Receiver aufgerufen. Dieser liest die Antwort und meldet sie zurück.
        /// </summary>
        /// <param name="l">	TaskListener, welcher das Receiver-Ergebniss wartet</param>
        /// <param name="iSlot">	Slot des SAM</param>
        /// <param name="SndProtocol">Protokoll, welches versendet werden soll</param>
        /// <param name="uiTimeout">Timeout [ms]</param>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public int SendSAMCommand(NortavioTaskListener l, int iSlot, byte[] SndProtocol, uint uiTimeout)
        {
            // The trace name gets the suffix _Async, so the two SAM overloads appear as separate
            // entries.
            logger.TraceWPara(4194320, GetType() + "." + MethodInfo.GetCurrentMethod().Name + "_Async", 32, "Slot=" + iSlot + ", Timeout=" + uiTimeout);

            // A missing listener is reported with code -4002 before anything is sent.
            if (l == null)
            {
                ExecuteNortavioException(-4002, "SendSAMCommand");
            }
            // Only one pending SAM listener is kept, in the shared taskListener field; while that
            // field is set, a second asynchronous call is reported with code -4080 instead of
            // overwriting it.
            if (taskListener != null)
            {
                ExecuteNortavioException(-4080, "SendSAMCommand");
            }

            // The response comes back through samResponseDelegate, not through this return value;
            // SndProtocol.Length tells reader how many bytes to send.
            int retVal = reader.SendSAMCommand(iSlot, ref SndProtocol, SndProtocol.Length, uiTimeout, samResponseDelegate);

            if (retVal > -1000 && retVal <= -100)
                ExecuteNortavioException(retVal, "SendSAMCommand");
            else if (retVal > -1100 && retVal <= -1000)
                ExecutePortDriverException(retVal, "SendSAMCommand");
            else if (retVal > -1200 && retVal <= -1100)
                ExecutePortDriverException(retVal, "SendSAMCommand");
            else if (retVal > -1300 && retVal <= -1200)
                ExecutePortDriverException(retVal, "SendSAMCommand");
            else if (retVal > -4100 && retVal < -4000)
                ExecuteReaderDriverException(retVal, "SendSAMCommand");
            else if (retVal < 0) ExecuteNortavioException(retVal, "SendSAMCommand");

            // The listener is stored only after the send and its error dispatch have run, so the
            // field is assigned after the helpers have seen any error code.
            taskListener = l;

            return retVal;
        }

        /// <summary>
        /// Fügt der angegebenen CPR-Queue das mit cmdByte spezifizierte Kommando zu.
        /// </summary>
        /// <param name="queue">	Typ der CPR-Kommandowarteschlange</param>
        /// <param name="cmdByte">	Byte-Kommando, welches der Queue zugefügt werden soll</param>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public int AddCommandToQueue(NortavioCprCommandQueue queue, byte cmdByte)
        {
            logger.TraceWPara(4194320, GetType() + "." + MethodInfo.GetCurrentMethod().Name, 32, "CmdByte=0x" + FeHexConvert.ByteToHexString(cmdByte));

            byte[] protocolBuffer = null;

            // Only builds the request bytes for cmdByte from the current field values; nothing is
            // sent here. The bytes are sent later, together with the rest of the queue, by
            // SendCommandQueue.
            int retVal = reader.BuildProtocol(cmdByte, out protocolBuffer);

            if (retVal > -1000 && retVal <= -100)
                ExecuteNortavioException(retVal, "AddCommand");
            else if (retVal > -1100 && retVal <= -1000)
                ExecutePortDriverException(retVal, "AddCommand");
            else if (retVal > -1200 && retVal <= -1100)
                ExecutePortDriverException(retVal, "AddCommand");
            else if (retVal > -1300 && retVal <= -1200)
                ExecutePortDriverException(retVal, "AddCommand");
            else if (retVal > -4100 && retVal < -4000)
                ExecuteReaderDriverException(retVal, "AddCommand");
            else if (retVal < 0) ExecuteNortavioException(retVal, "AddCommand");

            // The built frame is added only when reader filled the buffer; if the out buffer is
            // null, the queue is left unchanged.
            if (protocolBuffer != null)
            {
                queue.AddCommand(protocolBuffer);
            }

            return retVal;
        }

        /// <summary>
        /// Die Kommandos der angegebenen CPR-Queue werden hintereinander an den Reader verschickt. Danach
        /// werden die Antworten des Readers empfangen. Nach Terminierung der Kommandos wird der entsprechende
        /// Receiver aufgerufen. Dieser liest die Antwort und meldet sie zurück.
        /// </summary>
        /// <param name="queue">	CPR-Kommandowarteschlange</param>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public int SendCommandQueue(NortavioCprCommandQueue queue)
        {
            // The mutex is held while the queue is flattened and sent, and every path below
            // releases it before it returns or rethrows.
            mutex.WaitOne();

            logger.Trace(4194320, GetType() + "." + MethodInfo.GetCurrentMethod().Name);

            int i = 0;
            int size = 0;
            int pos = 0;
            byte[] protocolBuffer = null;
            byte[] commandBuffer = null;
            ArrayList container = null;

            try
            {
                // The container holds one byte array per queued command, in the order
                // AddCommandToQueue added them.
                container = queue.GetContainer();

                // First pass: sums the frame lengths so the combined buffer can be allocated in
                // one step. For frames of 5 and 7 bytes, size ends at 12.
                for (i = 0; i < container.Count; i++)
                {
                    protocolBuffer = (byte[])container[i];
                    size += protocolBuffer.Length;
                }

                // An empty queue gives size 0 and a zero-length buffer, which is still sent with a
                // command count of 0.
                commandBuffer = new byte[size];

                // Second pass: copies the frames back to back. With the 5 and 7 byte example, the
                // first frame fills offsets 0 to 4 and the second starts at pos 5.
                for (i = 0; i < container.Count; i++)
                {
                    protocolBuffer = (byte[])container[i];
                    // ConstrainedCopy either copies the whole range or leaves the destination
                    // unchanged, and pos advances by each frame's length so no frames overlap.
                    Array.ConstrainedCopy(protocolBuffer, 0, commandBuffer, pos, protocolBuffer.Length);
                    pos += protocolBuffer.Length;
                }
            }
            catch (Exception e)
            {
                // A non-byte-array entry or a null container ends up here; the mutex is released
                // before rethrowing so later calls are not blocked.
                mutex.ReleaseMutex();
                throw e;
            }

            // The combined buffer goes out with the queue's mode, command count and timeout, and
            // the replies are delivered to the queue's own response delegate.
            int retVal = reader.SendQueueCommand(queue.GetMode(), container.Count, ref commandBuffer, commandBuffer.Length, queue.GetTimeout(), queue.queueResponseDelegate);

            // Each error branch releases the mutex before calling its helper, so the mutex is not
            // still held if the helper raises.
            if (retVal > -1000 && retVal <= -100)
            {
                mutex.ReleaseMutex();
                ExecuteNortavioException(retVal, "SendQueueCommand");
            }
            else if (retVal > -1100 && retVal <= -1000)
            {
                mutex.ReleaseMutex();
                ExecutePortDriverException(retVal, "SendQueueCommand");
            }
            else if (retVal > -1200 && retVal <= -1100)
            {
                mutex.ReleaseMutex();
                ExecutePortDriverException(retVal, "SendQueueCommand");
            }
            else if (retVal > -1300 && retVal <= -1200)
            {
                mutex.ReleaseMutex();
                ExecutePortDriverException(retVal, "SendQueueCommand");
            }
            else if (retVal > -4100 && retVal < -4000)
            {
                mutex.ReleaseMutex();
                ExecuteReaderDriverException(retVal, "SendQueueCommand");
            }
            else if (retVal < 0)
            {
                mutex.ReleaseMutex();
                ExecuteNortavioException(retVal, "SendQueueCommand");
            }

            // Releases the mutex on the path where the send succeeded.
            mutex.ReleaseMutex();
            return retVal;
        }

        /// <summary>
        /// Die im Klassenparameter gesetzte APDU-Protokolldaten werden versendet und die empfangene Antwort
        /// wird an den ebenfalls im Klassenparameter angegebenen Receiver übergeben.
        /// </summary>
        /// <param name="apdu">	CPR-APDU</param> 
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public int SendTclApdu(NortavioCprApdu apdu)
        {
            logger.Trace(4194320, GetType() + "." + MethodInfo.GetCurrentMethod().Name);

            // The APDU bytes, their length, the CID and NAD values and their use flags all come
            // from the apdu object. The reply is delivered to apdu.apduResponseDelegate and not to
            // this return value.
            int retVal = reader.SendTclApduCommand(ref apdu.apduData, apdu.GetApduDataLenght(), apdu.GetCID(), apdu.GetNAD(), apdu.bUseCid, apdu.bUseNad, apdu.apduResponseDelegate);

            // Same range table as the other commands, except that the final negative check leaves
            // out -4280: that code is not passed to any helper and is returned to the caller like
            // a normal status.
            if (retVal > -1000 && retVal <= -100)
                ExecuteNortavioException(retVal, "SendTclApduCommand");
            else if (retVal > -1100 && retVal <= -1000)
                ExecutePortDriverException(retVal, "SendTclApduCommand");
            else if (retVal > -1200 && retVal <= -1100)
                ExecutePortDriverException(retVal, "SendTclApduCommand");
            else if (retVal > -1300 && retVal <= -1200)
                ExecutePortDriverException(retVal, "SendTclApduCommand");
            else if (retVal > -4100 && retVal < -4000)
                ExecuteReaderDriverException(retVal, "SendTclApduCommand");
            else if (retVal < 0 && retVal != -4280) ExecuteNortavioException(retVal, "SendTclApduCommand");

            return retVal;
        }

        /// <summary>
        /// Sendet ein TCL-PING-Kommando. Gegebenenfalls vom Reader gemeldete ISO-Fehlercodes werden in der
        /// APDU hinterlegt.
        /// </summary>
        /// <param name="apdu">	CPR-APDU</param>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public int SendTclPing(NortavioCprApdu apdu)
        {
            logger.Trace(4194320, GetType() + "." + MethodInfo.GetCurrentMethod().Name);

            // Only the CID use flag and CID value from apdu are sent; the APDU data bytes are not
            // used by this command.
            int retVal = reader.SendTclPing(apdu.bUseCid, apdu.GetCID());

            // Status 0x96 is positive, so it would never reach the error branches; instead it
            // makes the method read the ISO error code from reader and store it in apdu.
            if (retVal == 0x96)
            {
                int isoErrorCode = reader.GetTclIsoErrorCode();
                // A negative result from GetTclIsoErrorCode is taken as no code, and
                // apdu.isoErrorCode keeps its old value. The 0x96 status is still returned to the
                // caller.
                if (isoErrorCode >= 0)
                {
                    apdu.isoErrorCode = (uint)isoErrorCode;
                }
            }
            else if (retVal > -1000 && retVal <= -100)
                ExecuteNortavioException(retVal, "SendTclApduCommand");
            else if (retVal > -1100 && retVal <= -1000)
                ExecutePortDriverException(retVal, "SendTclApduCommand");
            else if (retVal > -1200 && retVal <= -1100)
                ExecutePortDriverException(retVal, "SendTclApduCommand");
            else if (retVal > -1300 && retVal <= -1200)
                ExecutePortDriverException(retVal, "SendTclApduCommand");
            else if (retVal > -4100 && retVal < -4000)
                ExecuteReaderDriverException(retVal, "SendTclApduCommand");
            else if (retVal < 0) ExecuteNortavioException(retVal, "SendTclApduCommand");

            return retVal;
        }

        /// <summary>
        /// Sendet ein TCL-DESELECT-Kommando. Gegebenenfalls vom Reader gemeldete ISO-Fehlercodes werden in der
        /// APDU hinterlegt.
        /// </summary>
        /// <param name="apdu">	CPR-APDU</param>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public int SendTclDeselect(NortavioCprApdu apdu)
        {
            logger.Trace(4194320, GetType() + "." + MethodInfo.GetCurrentMethod().Name);

            // Built the same way as SendTclPing: only the CID settings from apdu are sent, and
            // status 0x96 leads to reading the ISO error code into apdu.
            int retVal = reader.SendTclDeselect(apdu.bUseCid, apdu.GetCID());

            // A non-negative ISO error code is cast to uint and stored on apdu; any other positive
            // status is returned without touching apdu.
            if (retVal == 0x96)
            {
                int isoErrorCode = reader.GetTclIsoErrorCode();
                if (isoErrorCode >= 0)
                {
                    apdu.isoErrorCode = (uint)isoErrorCode;
                }
            }
            else if (retVal > -1000 && retVal <= -100)
                ExecuteNortavioException(retVal, "SendTclApduCommand");
            else if (retVal > -1100 && retVal <= -1000)
                ExecutePortDriverException(retVal, "SendTclApduCommand");
            else if (retVal > -1200 && retVal <= -1100)
                ExecutePortDriverException(retVal, "SendTclApduCommand");
            else if (retVal > -1300 && retVal <= -1200)
                ExecutePortDriverException(retVal, "SendTclApduCommand");
            else if (retVal > -4100 && retVal < -4000)
                ExecuteReaderDriverException(retVal, "SendTclApduCommand");
            else if (retVal < 0) ExecuteNortavioException(retVal, "SendTclApduCommand");

            return retVal;
        }

        /// <summary>
        /// Cancelt ein laufendes APDU-Kommando.
        /// </summary>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public int CancelTclApdu()
        {
            logger.Trace(4194320, GetType() + "." + MethodInfo.GetCurrentMethod().Name);

            // Errors from the cancel call are reported with the same SendTclApduCommand label as
            // the APDU send, so the label alone does not show which of the two failed.
            int retVal = reader.CancelTclApduCommand();

            // As in SendTclApdu, -4280 is left out of the final negative check and is returned to
            // the caller instead of being passed to a helper.
            if (retVal > -1000 && retVal <= -100)
                ExecuteNortavioException(retVal, "SendTclApduCommand");
            else if (retVal > -1100 && retVal <= -1000)
                ExecutePortDriverException(retVal, "SendTclApduCommand");
            else if (retVal > -1200 && retVal <= -1100)
                ExecutePortDriverException(retVal, "SendTclApduCommand");
            else if (retVal > -1300 && retVal <= -1200)
                ExecutePortDriverException(retVal, "SendTclApduCommand");
            else if (retVal > -4100 && retVal < -4000)
                ExecuteReaderDriverException(retVal, "SendTclApduCommand");
            else if (retVal < 0 && retVal != -4280) ExecuteNortavioException(retVal, "SendTclApduCommand");

            return retVal;
        }

        /// <summary>
        /// Sucht eine funktionierende Baudrate.
        /// </summary>
        /// <returns>fuktionierende Baudrate</returns>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public int FindBaudRate()
        {
            logger.Trace(16777232, GetType() + "." + MethodInfo.GetCurrentMethod().Name);

            // A non-negative return value is the baud rate that reader found and is passed on to
            // the caller; negative values go through the usual range dispatch.
            int retVal = reader.FindBaudRate();

            if (retVal > -1000 && retVal <= -100)
                ExecuteNortavioException(retVal, "FindBaudRate");
            else if (retVal > -1100 && retVal <= -1000)
                ExecutePortDriverException(retVal, "FindBaudRate");
            else if (retVal > -1200 && retVal <= -1100)
                ExecutePortDriverException(retVal, "FindBaudRate");
            else if (retVal > -1300 && retVal <= -1200)
                ExecutePortDriverException(retVal, "FindBaudRate");
            else if (retVal > -4100 && retVal < -4000)
                ExecuteReaderDriverException(retVal, "FindBaudRate");
            else if (retVal < 0) ExecuteNortavioException(retVal, "FindBaudRate");

            return retVal;
        }

        /// <summary>
        /// Führt eine Inventur aus und gibt die gefundenen Transponder mit ihren TagHandlern zurück.
        /// </summary>
        /// <param name="bAll">
        /// false -> nur die ersten Antwortdaten abholen
        /// true  -> Tabelle zurücksetzen und alle Antwortdaten abholen
        /// </param>
        /// <param name="ucMode">Inventory-Mode</param>
        /// <param name="ucAntennas">Multi-Antennen-System</param>
        /// <returns>gefundene Transponder</returns>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public Dictionary<string, NortavioIscTagHandler> TagInventory(bool bAll, byte ucMode, byte ucAntennas)
        {

            // The mutex is taken before the tag handler map is cleared, because that map is a
            // shared field returned to callers, and every exit below releases it.
            mutex.WaitOne();

            logger.TraceWPara(33554448, GetType() + "." + MethodInfo.GetCurrentMethod().Name, 32, "bAll=" + bAll + ", Mode=0x" + FeHexConvert.ByteToHexString(ucMode) + ", Antennas=0x" + FeHexConvert.ByteToHexString(ucAntennas));

            int retVal = 0;

            try
            {
                // alle TransponderHandler löschen
                mapTagHandler.Clear();

                // The fields are written before the 0xB0 send, because SendProtocol builds the
                // request from their current values. The first field gets the value 0x01, and the
                // mode byte is written in both branches below.
                SetData("03 10 08 00 01 00 00", (byte)0x01);

                // With bAll set, the table is reset and the flag field that the follow-up loop
                // later sets to true is cleared first. Without bAll, the table is not reset, so
                // entries it already holds are still read into the map below.
                if (bAll)
                {
                    SetData("03 10 08 01 01 00 00", ucMode);
                    SetData("03 10 08 01 01 07 01", false);
                    ResetTable(NortavioIscReaderConst.ISO_TABLE);
                }
                else
                {
                    SetData("03 10 08 01 01 00 00", ucMode);
                }
                // Multi Antennen System?
                if ((ucMode & 0x10) != 0)
                {
                    // Written only when bit 0x10 of ucMode is set, for example mode 0x11; with
                    // mode 0x01 the antenna value is ignored.
                    SetData("03 10 09 07 01 00 00", ucAntennas);
                }

                // Status codes come back as return values here, so only negative codes have
                // already gone through the exception helpers; the positive codes are checked
                // below.
                retVal = SendProtocol(0xB0);

                // Only the ten listed status values count as usable results. Any other
                // non-negative status, or a negative code that a helper did not raise, leaves the
                // map empty because it was cleared above.
                if (retVal != 0x00 &&
                    retVal != 0x01 &&
                    retVal != 0x02 &&
                    retVal != 0x03 &&
                    retVal != 0x83 &&
                    retVal != 0x84 &&
                    retVal != 0x90 &&
                    retVal != 0x93 &&
                    retVal != 0x94 &&
                    retVal != 0x95)
                {
                    // The status is stored as reader's last error so the caller can read it back
                    // after getting the empty map.
                    reader.SetLastError(retVal);
                    mutex.ReleaseMutex();
                    return mapTagHandler;
                }

                if (bAll)
                {
                    // weitere Daten abholen, solange der Reader mehr Daten meldet
                    while (retVal == 0x94)
                    {
                        // Setting this flag to true makes each further 0xB0 request ask for the
                        // next part of the response; the loop ends once the status is no longer
                        // 0x94.
                        SetData("03 10 08 01 01 07 01", true);
                        retVal = SendProtocol(0xB0);
                    }
                }

                // The map is rebuilt from every table row, not only from rows added by this call;
                // rows that are null or have no handler are skipped.
                for (int i = 0; i < GetTableLength(NortavioIscReaderConst.ISO_TABLE); i++)
                {
                    NortavioIsoTableItem tabItem = (NortavioIsoTableItem)GetTableItem(i, NortavioIscReaderConst.ISO_TABLE);
                    if (tabItem != null)
                    {
                        // Handler aus dem Table übernehmen
                        if (tabItem.tagHandler != null)
                        {
                            // The UID is the map key, so if two rows share a UID only the first
                            // row's handler is kept, and no exception is raised.
                            if (!mapTagHandler.ContainsKey(tabItem.GetUid()))
                            {
                                mapTagHandler.Add(tabItem.GetUid(), tabItem.tagHandler);
                            }
                        }
                    }
                }
            }
            catch (NortavioException e)
            {
                // Each catch stores the exception's error code as reader's last error and releases
                // the mutex before rethrowing; the general Exception catch only releases the
                // mutex.
                reader.SetLastError(e.Errorcode);
                mutex.ReleaseMutex();
                throw e;
            }
            catch (FePortDriverException e)
            {
                reader.SetLastError(e.ErrorCode);
                mutex.ReleaseMutex();
                throw e;
            }
            catch (FeReaderDriverException e)
            {
                reader.SetLastError(e.Errorcode);
                mutex.ReleaseMutex();
                throw e;
            }
            catch (Exception e)
            {
                mutex.ReleaseMutex();
                throw e;
            }

            // After a normal run, the last inventory status, for example 0x94 or 0x00, is stored
            // as reader's last error so the caller can read it.
            reader.SetLastError(retVal);

            mutex.ReleaseMutex();

            // The returned dictionary is the shared field itself, so the next TagInventory call
            // clears and refills the same object the caller is holding.
            return mapTagHandler;
        }

        /// <summary>
        /// Selektiert den übergebenen Transponder. Abhängig vom Transpondertyp und vom TagDriver wird ein
        /// passender TagHandler zurückgegeben.
        /// </summary>
        /// <param name="tagHandler">zu selektierender Transponder</param>
        /// <param name="uiTagDriver">TagDriver</param>
        /// <returns>selektierter Transponder</returns>
        /// <exception cref="NortavioException"></exception>
        /// <exception cref="FeReaderDriverException"></exception>
        /// <exception cref="FePortDriverException"></exception>
        public NortavioIscTagHandler TagSelect(NortavioIscTagHandler tagHandler, uint uiTagDriver)
        {
            // The whole select sequence, from writing fields to the request and the handler
            // lookup, runs under the mutex, and every return path below releases it first.
            mutex.WaitOne();

            logger.TraceWPara(33554448, GetType() + "." + MethodInfo.GetCurrentMethod().Name, 32, "TagDriver=" + uiTagDriver);

            // A null argument is logged as an error and returns null instead of raising.
            if (tagHandler == null)
            {
                logger.Trace((Byte)EnNortavioTrace.FTR_ERROR, GetType() + "." + MethodInfo.GetCurrentMethod().Name + " - " + "tagHandler == null");
                mutex.ReleaseMutex();
                return null;
            }

            NortavioIscTagHandler tmpTabHandler = null;
            NortavioIscTagHandler handler = null;
            bool bTagHandlerSettings = false;

            // Only handlers of the ISO14443 handler type cause the extra field written below to be
            // set to true; other handler types leave it untouched.
            if (tagHandler is NortavioIscTagHandler_ISO14443)
            {
                bTagHandlerSettings = true;
            }

            try
            {
                // The field writes set the request up for the 0xB0 send below; their order only
                // matters in that they must all come before the send.
                SetData("03 10 08 01 01 00 00", (byte)(0));

                SetData("03 10 08 01 01 00 03", (byte)(0x01));

                if (bTagHandlerSettings)
                {
                    SetData("03 10 08 01 01 05 01", true);
                }

                // A driver value of 0 explicitly sets the driver flag to false, so a setting from
                // an earlier select does not carry over into this request.
                if (uiTagDriver > 0)
                {
                    SetData("03 10 08 01 01 06 01", true);
                    SetData("03 10 09 08 01 00 00", uiTagDriver);
                }
                else
                {
                    SetData("03 10 08 01 01 06 01", false);
                }

                // UID-Länge setzen, falls abweichend
                if (tagHandler.GetUid().Length != 16)
                {
                    SetData("03 10 08 01 01 04 01", true);
                    SetData("03 10 09 00 01 00 00", (uint)(tagHandler.GetUid().Length / 2));
                }
                // The UID string is written unchanged; only its length was checked above.
                SetData("03 10 110 00 96 00 00", tagHandler.GetUid());

                // Befehlscode
                SetData("03 10 08 00 01 00 00", (byte)(37));

                // Fehler aufgetreten ?
                if (SendProtocol(0xB0) != 0)
                {
                    // Any non-zero status, including positive reader statuses, makes the select
                    // return null; negative codes will already have gone through the helpers
                    // inside SendProtocol.
                    mutex.ReleaseMutex();
                    return null;
                }

                // The handler for the tag that was just selected is looked up after the send; if
                // none is returned, the error is logged and the method returns null.
                handler = GetSelectedTagHandler();

                if (handler == null)
                {
                    logger.Trace((Byte)EnNortavioTrace.FTR_ERROR, GetType() + "." + MethodInfo.GetCurrentMethod().Name + " - " + "GetSelectedTagHandler() return null");
                    mutex.ReleaseMutex();
                    return null;
                }
                // The transponder type stored in the table row decides what is returned: types in
                // the first and last case lists return the handler as it is, and types 0x04 and
                // 0x05 may get a different handler.
                switch (handler.tabItem.transponderType)
                {
                    case 0x00:
                    case 0x01:
                    case 0x03:

                        mutex.ReleaseMutex();
                        return handler;

                    case 0x04:
                    case 0x05:
                        // With a driver number given, the handler is replaced or reinitialised by
                        // TagSelect_CreateNewTagHandler and no format field is read; that method
                        // can return null.
                        if (uiTagDriver > 0)
                        {
                            NortavioIscTagHandler tmpHandler = TagSelect_CreateNewTagHandler((int)handler.tabItem.tabIndex, uiTagDriver, handler);
                            mutex.ReleaseMutex();
                            return tmpHandler;
                        }

                        byte evasFormat = 0;
                        // Without a driver number, a format byte read from the response chooses
                        // the handler: 0 keeps the current handler, and 1 to 3 go to the matching
                        // TagSelect_EvaFormat method.
                        GetData("03 10 10 06 01 00 00", out evasFormat);

                        switch (evasFormat)
                        {
                            case 0:
                                mutex.ReleaseMutex();
                                return handler;

                            case 1:
                                tmpTabHandler = TagSelect_EvaFormat1((int)(handler.tabItem.tabIndex), handler);
                                mutex.ReleaseMutex();
                                return tmpTabHandler;

                            case 2:
                                tmpTabHandler = TagSelect_EvaFormat2(
                                        (int)(handler.tabItem.tabIndex),
                                        handler
                                    );
                                mutex.ReleaseMutex();
                                return tmpTabHandler;

                            case 3:
                                tmpTabHandler = TagSelect_EvaFormat3(
                                        (int)(handler.tabItem.tabIndex),
                                        handler
                                    );
                                mutex.ReleaseMutex();
                                return tmpTabHandler;
                        }
                        // A format value other than 0 to 3 breaks out of the switch without
                        // returning, so it ends in the unknown transponder type log below and the
                        // method returns null.
                        break;

                    case 0x06:
                    case 0x07:
                    case 0x08:
                    case 0x09:
                    case 0x0A:
                    case 0x0B:
                    case 0x0C:
                    case 0x10:
                    case 0x11:
                    case 0x80:
                    case 0x81:
                    case 0x83:
                    case 0x84:
                    case 0x88:
                    case 0x89:
                        mutex.ReleaseMutex();
                        return handler;
                }
            }
            catch (NortavioException e)
            {
                reader.SetLastError(e.Errorcode);
                mutex.ReleaseMutex();
                throw e;
            }
            catch (FePortDriverException e)
            {
                reader.SetLastError(e.ErrorCode);
                mutex.ReleaseMutex();
                throw e;
            }
            catch (FeReaderDriverException e)
            {
                reader.SetLastError(e.Errorcode);
                mutex.ReleaseMutex();
                throw e;
            }
            catch (Exception e)
            {
                mutex.ReleaseMutex();
                throw e;
            }

            // Reached when the transponder type matches no case, or for types 0x04 and 0x05 with
            // an unmatched format; the type is logged in hex and null is returned.
            logger.Trace((Byte)EnNortavioTrace.FTR_ERROR, GetType() + "." + MethodInfo.GetCurrentMethod().Name + " " + "Unknown Transponder-Type 0x" + FeHexConvert.ByteToHexString(handler.tabItem.transponderType));

            mutex.ReleaseMutex();
            return null;
        }

        /// <summary>
        /// Erzeuget ein neues TagHandler Objekt, mit dem konkreten Transpondertypen
        /// </summary>
        /// <param name="iIdx">Index des TAG-Info-Table-Eintrags für den selektierten Transponder</param>
        /// <param name="uiTagDriver">TagDriver</param>
        /// <param name="tagHandler">konkrete Instanz des TabHandlers</param>
        /// <returns></returns>
        /// <exception cref="NortavioException"></exception>
        private NortavioIscTagHandler TagSelect_CreateNewTagHandler(int iIdx, uint uiTagDriver, NortavioIscTagHandler tagHandler)
        {
            logger.TraceWPara(33554448, GetType() + "." + MethodInfo.GetCurrentMethod().Name, 32, "TagDriver=" + uiTagDriver);

            // Driver-based replacement applies only to ISO14443 handlers; for any other handler
            // type the method returns null, and TagSelect passes that null on.
            if (!(tagHandler is NortavioIscTagHandler_ISO14443))
            {
                return null;
            }

            // The table row at the selected index must also hold an ISO14443 handler, because the
            // new handler is stored back into that row.
            NortavioIsoTableItem tabItem = (NortavioIsoTableItem)GetTableItem(iIdx, NortavioIscReaderConst.ISO_TABLE);
            if (tabItem == null || !(tabItem.tagHandler is NortavioIscTagHandler_ISO14443))
            {
                return null;
            }

            NortavioIscTagHandler newTabHandler = null;

            // Each driver number from 1 to 11 maps to one handler class and its TYPE_ constant. If
            // the current handler already has that type, it is reinitialised and returned;
            // otherwise a new handler is created for the same table row and stored in it.
            if (uiTagDriver == 1)
            {
                if (tagHandler.GetTagHandlerType() != NortavioIscTagHandler.TYPE_ISO14443_4)
                {
                    newTabHandler = new NortavioIscTagHandler_ISO14443_4(this, tabItem);
                    if (newTabHandler != null)
                    {
                        tabItem.tagHandler = newTabHandler;
                    }
                }
                else
                {
                    // Reusing the existing handler keeps the object callers may already hold,
                    // while Init resets it for the new selection.
                    tagHandler.Init();
                    return tagHandler;
                }
            }
            else if (uiTagDriver == 2)
            {
                if (tagHandler.GetTagHandlerType() != NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_CLASSIC)
                {
                    newTabHandler = new NortavioIscTagHandler_ISO14443_3_MIFARE_Classic(this, tabItem);
                    if (newTabHandler != null)
                    {
                        tabItem.tagHandler = newTabHandler;
                    }
                }
                else
                {
                    tagHandler.Init();
                    return tagHandler;
                }
            }
            else if (uiTagDriver == 3)
            {
                if (tagHandler.GetTagHandlerType() != NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_ULTRALIGHT)
                {
                    newTabHandler = new NortavioIscTagHandler_ISO14443_3_MIFARE_Ultralight(this, tabItem);
                    if (newTabHandler != null)
                    {
                        tabItem.tagHandler = newTabHandler;
                    }
                }
                else
                {
                    tagHandler.Init();
                    return tagHandler;
                }
            }
            else if (uiTagDriver == 4)
            {
                if (tagHandler.GetTagHandlerType() != NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_PLUS_SL1)
                {
                    newTabHandler = new NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL1(this, tabItem);

                    if (newTabHandler != null)
                    {
                        tabItem.tagHandler = newTabHandler;
                    }
                }
                else
                {
                    tagHandler.Init();
                    return tagHandler;
                }
            }
            else if (uiTagDriver == 5)
            {
                if (tagHandler.GetTagHandlerType() != NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_PLUS_SL1)
                {
                    newTabHandler = new NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL1(this, tabItem);
                    if (newTabHandler != null)
                    {
                        tabItem.tagHandler = newTabHandler;
                    }
                }
                else
                {
                    tagHandler.Init();
                    return tagHandler;
                }
            }
            else if (uiTagDriver == 6)
            {
                if (tagHandler.GetTagHandlerType() != NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_PLUS_SL2)
                {
                    newTabHandler = new NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2(this, tabItem);
                    if (newTabHandler != null)
                    {
                        tabItem.tagHandler = newTabHandler;
                    }
                }
                else
                {
                    tagHandler.Init();
                    return tagHandler;
                }
            }
            else if (uiTagDriver == 7)
            {
                if (tagHandler.GetTagHandlerType() != NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_PLUS_SL2)
                {

                    newTabHandler = new NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL2(this, tabItem);
                    if (newTabHandler != null)
                    {
                        tabItem.tagHandler = newTabHandler;
                    }
                }
                else
                {
                    tagHandler.Init();
                    return tagHandler;
                }
            }
            else if (uiTagDriver == 8)
            {
                if (tagHandler.GetTagHandlerType() != NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_PLUS_SL3)
                {
                    newTabHandler = new NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL3(this, tabItem);
                    if (newTabHandler != null)
                    {
                        tabItem.tagHandler = newTabHandler;
                    }
                }
                else
                {
                    tagHandler.Init();
                    return tagHandler;
                }
            }
            else if (uiTagDriver == 9)
            {
                if (tagHandler.GetTagHandlerType() != NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_DESFIRE)
                {
                    newTabHandler = new NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire(this, tabItem);

                    // For driver 9, Init is called on the newly created handler before it is
                    // stored; the other drivers store the new handler without calling Init here.
                    if (newTabHandler != null)
                    {
                        newTabHandler.Init();
                        tabItem.tagHandler = newTabHandler;
                    }
                }
                else
                {
                    tagHandler.Init();
                    return tagHandler;
                }
            }
            else if (uiTagDriver == 10)
            {
                if (tagHandler.GetTagHandlerType() != NortavioIscTagHandler.TYPE_ISO14443_3_INFINEON_MY_D)
                {
                    newTabHandler = new NortavioIscTagHandler_ISO14443_3_Infineon_my_d(this, tabItem);

                    if (newTabHandler != null)
                    {
                        tabItem.tagHandler = newTabHandler;
                    }
                }
                else
                {
                    tagHandler.Init();
                    return tagHandler;
                }
            }
            else if (uiTagDriver == 11)
            {
                if (tagHandler.GetTagHandlerType() != NortavioIscTagHandler.TYPE_ISO14443_3_INFINEON_MY_D_MOVE)
                {
                    newTabHandler = new NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move(this, tabItem);
                    if (newTabHandler != null)
                    {
                        tabItem.tagHandler = newTabHandler;
                    }
                }
                else
                {
                    tagHandler.Init();
                    return tagHandler;
                }
            }
            else
            {
                // Driver values 0 or above 11 are logged as invalid and return null; the table row
                // keeps its current handler.
                logger.Trace((Byte)EnNortavioTrace.FTR_ERROR, GetType() + "." + MethodInfo.GetCurrentMethod().Name + " " + "Unvalid TagDriver parameter");
                return null;
            }

            // falls keine Transponderinstanz erstellt werden konnte
            // (wahrscheinlich out-of-memory)
            if (newTabHandler == null)
            {
                logger.Trace((Byte)EnNortavioTrace.FTR_ERROR, GetType() + "." + MethodInfo.GetCurrentMethod().Name + " " + "Creation of TagHandler failed");
                // Code -121 is raised instead of returning null, so a null handler here reaches
                // the caller as a NortavioException.
                throw new NortavioException("Creation of TagHandler failed", -121);
            }

            // The new handler has already replaced the old one in the table row, so later table
            // reads, for example in TagInventory, return this handler.
            return newTabHandler;
        }
    }
}

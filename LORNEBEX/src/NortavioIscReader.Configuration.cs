/*
 * Wraps a lower-level reader object so that each call's integer result code is checked and any
 * failure is handed to an error handler chosen by its code range, and traces the setters and the
 * configuration and file calls. ReadReaderInfo issues one bulk read, then pulls each info-mode
 * flag and field into a fresh NortavioIscReaderInfo. It caches that object in m_ReaderInfo,
 * rebuilds the people-counter map from the reported count, and passes the reader type and device
 * ID to the logger, optionally holding the shared mutex across the whole sequence and releasing it
 * on every exit path. The complete-configuration, serialize and XML transfer methods split
 * negative codes into Nortavio, port-driver and reader-driver ranges. The GetData, SetData,
 * GetConfigPara, SetConfigPara and byte-container wrappers send every negative code to the
 * Nortavio handler, and TestConfigPara passes its result straight through.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Reflection;

//-----------------------------------------------------------------------------
namespace LORNEBEX
{
    //-----------------------------------------------------------------------------
    /// <summary>
    /// 
    /// </summary>
	public partial class NortavioIscReader
	{
        #region ReadReaderInfo
        //-----------------------------------------------------------------------------
        // ReadReaderInfo
        //-----------------------------------------------------------------------------
        /// <summary/>
        private NortavioIscReaderInfo ReadReaderInfo(bool withSync)
        {
            // The lock is taken only when the caller asks for it, so a caller that already holds
            // it can call this without waiting on itself. Every early exit below must release it
            // under the same condition.
            if (withSync)
            {
                // Blocks until the mutex is free; since it is taken before the trace and the bulk
                // read, the read, the caching and the people-counter rebuild run as one unit for
                // other callers that wait on the same mutex.
                mutex.WaitOne();
            }

            // GetType() yields the runtime type with its namespace, so the trace text reads like
            // LORNEBEX.NortavioIscReader.ReadReaderInfo, and a derived class shows up under its
            // own name.
            logger.Trace(0x01000010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
            // A new object is filled on each call instead of the cached m_ReaderInfo, so a read
            // that is handed to an error handler leaves the previous cache untouched up to the
            // assignment further down.
            NortavioIscReaderInfo readerInfo = new NortavioIscReaderInfo();

            // Only the result code of this call is checked against the error ranges; the data
            // itself is pulled afterwards through the GetReaderInfo calls.
            int ret = reader.ReadReaderInfo();

            // Codes 18 and 25 are positive, so the general "ret < 0" test would pass them as
            // success. They are checked first so they are still raised as errors.
            if (ret == 18)
            {
                // The lock is released before the error is handed on, because control may not come
                // back here to release it later.
                if (withSync)
                {
                    mutex.ReleaseMutex();
                }

                // A code of 18 takes this branch only; 19 to 24 are positive too and pass every
                // test below as success.
                ExecuteNortavioException(ret, "ReadReaderInfo - Authent error");
            }
            else if (ret == 25)
            {
                if (withSync)
                {
                    mutex.ReleaseMutex();
                }

                // Code 25 gets its own message text; any other positive code, for example 26,
                // matches no branch and the method goes on to read fields as after a success.
                ExecuteNortavioException(ret, "ReadReaderInfo - Crypto processing error");
            }
            else if (ret <= -100 && ret > -1000)
            {
                if (withSync)
                {
                    mutex.ReleaseMutex();
                }

                // Covers -100 through -999, with -100 included by the inclusive bound; -99 misses
                // this test but reaches the same handler and message through the final negative
                // branch.
                ExecuteNortavioException(ret, "ReadReaderInfo");
            }
            else if (ret <= -1000 && ret > -1100)
            {
                if (withSync)
                {
                    mutex.ReleaseMutex();
                }

                // Covers -1000 through -1099, the first of three port-driver ranges that are
                // handled identically.
                ExecutePortDriverException(ret, "ReadReaderInfo");
            }
            else if (ret <= -1100 && ret > -1200)
            {
                if (withSync)
                {
                    mutex.ReleaseMutex();
                }

                // Covers -1100 through -1199 with the same handler and message as the range above.
                ExecutePortDriverException(ret, "ReadReaderInfo");
            }
            else if (ret <= -1200 && ret > -1300)
            {
                if (withSync)
                {
                    mutex.ReleaseMutex();
                }

                // Covers -1200 through -1299; with the two ranges above, every code from -1000 to
                // -1299 goes to the port-driver handler, while -1300 and below fall through to the
                // later tests.
                ExecutePortDriverException(ret, "ReadReaderInfo");
            }
            else if (ret < -4000 && ret > -4100)
            {
                if (withSync)
                {
                    mutex.ReleaseMutex();
                }

                // Both bounds are strict, so only -4001 through -4099 land here; -4000 and -4100
                // skip this branch and reach the final negative test, which calls the Nortavio
                // handler instead.
                ExecuteReaderDriverException(ret, "ReadReaderInfo");
            }
            else if (ret < 0)
            {
                // Catches every remaining negative code, such as -1 to -99, -1300 through -4000,
                // and -4100 and below.
                if (withSync)
                {
                    mutex.ReleaseMutex();
                }

                // other NORTAVIO_ERRors
                ExecuteNortavioException(ret, "ReadReaderInfo");
            }

            // The report text is attached before the individual fields are read, so it reflects
            // the same read as those fields.
            readerInfo.AddReport(reader.GetReaderInfoReport());
            // Each flag records whether that info mode was answered. The fields read further down
            // from a mode only carry data when its flag is set.
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_00h, out readerInfo.IsMode0x00Read);
            // The return codes of these calls are ignored and only the out flag is kept; C#
            // requires GetReaderInfo to assign it, so each flag holds the driver's answer for this
            // read, never a value left from an earlier one.
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_01h, out readerInfo.IsMode0x01Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_02h, out readerInfo.IsMode0x02Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_03h, out readerInfo.IsMode0x03Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_04h, out readerInfo.IsMode0x04Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_05h, out readerInfo.IsMode0x05Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_06h, out readerInfo.IsMode0x06Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_07h, out readerInfo.IsMode0x07Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_08h, out readerInfo.IsMode0x08Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_10h, out readerInfo.IsMode0x10Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_11h, out readerInfo.IsMode0x11Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_12h, out readerInfo.IsMode0x12Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_15h, out readerInfo.IsMode0x15Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_40h, out readerInfo.IsMode0x40Read);
            // IsMode0x41Read is set here although no field further down is read from mode 41h, so
            // this flag is all the result carries for that mode.
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_41h, out readerInfo.IsMode0x41Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_50h, out readerInfo.IsMode0x50Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_51h, out readerInfo.IsMode0x51Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_52h, out readerInfo.IsMode0x52Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_53h, out readerInfo.IsMode0x53Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_54h, out readerInfo.IsMode0x54Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_55h, out readerInfo.IsMode0x55Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_56h, out readerInfo.IsMode0x56Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_57h, out readerInfo.IsMode0x57Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_60h, out readerInfo.IsMode0x60Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_61h, out readerInfo.IsMode0x61Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_80h, out readerInfo.IsMode0x80Read);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_81h, out readerInfo.IsMode0x81Read);
            // Mode 0xF0 has no named constant, so it is passed as a raw byte.
            reader.GetReaderInfo((byte)0xF0, out readerInfo.IsRfcFrequency);

            // The second argument picks a field within the mode. For example, mode 00h with 0x04
            // yields ReaderType, which is later passed to the logger.
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_00h, 0x01, out readerInfo.RfcSwVer);
            // No flag is tested before these reads, so every field is written on each call,
            // including fields of modes that were not answered.
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_00h, 0x02, out readerInfo.RfcDevVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_00h, 0x03, out readerInfo.RfcHwType);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_00h, 0x04, out readerInfo.ReaderType);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_00h, 0x05, out readerInfo.RfcTrType);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_00h, 0x06, out readerInfo.RfcRxBufferSize);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_00h, 0x07, out readerInfo.RfcTxBufferSize);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_00h, 0x08, out readerInfo.RfcUhfTrType);
            // Field numbers restart at 0x01 for each mode; mode 01h uses 0x01 to 0x05.
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_01h, 0x01, out readerInfo.AccSwVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_01h, 0x02, out readerInfo.AccDevVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_01h, 0x03, out readerInfo.AccHwType);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_01h, 0x04, out readerInfo.AccEmbAppSwVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_01h, 0x05, out readerInfo.AccEmbAppDevVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_02h, 0x01, out readerInfo.UsbcSwVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_02h, 0x02, out readerInfo.UsbcDevVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_02h, 0x03, out readerInfo.UsbcHwType);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_03h, 0x01, out readerInfo.FpgaSwVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_03h, 0x02, out readerInfo.FpgaDevVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_03h, 0x03, out readerInfo.FpgaHwType);
            // Within mode 03h the field numbers jump from 0x03 to 0x10 and 0x11, so a field number
            // is not always the next one in sequence.
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_03h, 0x10, out readerInfo.DecoderType);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_03h, 0x11, out readerInfo.SelfTest);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_04h, 0x01, out readerInfo.CprFctTemplate);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_04h, 0x02, out readerInfo.CprFctList0);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_04h, 0x03, out readerInfo.CprFctList1);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_04h, 0x04, out readerInfo.CprFctList2);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_04h, 0x05, out readerInfo.FwIdentifier);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_05h, 0x01, out readerInfo.BootSwVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_06h, 0x01, out readerInfo.KeybStatus);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_06h, 0x02, out readerInfo.KeybSwVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_06h, 0x03, out readerInfo.KeybHwVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_07h, 0x01, out readerInfo.CprioSwVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_07h, 0x02, out readerInfo.CprioHwVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_07h, 0x03, out readerInfo.CprioNoOfInputs);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_07h, 0x04, out readerInfo.CprioNoOfOutputs);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_07h, 0x05, out readerInfo.CprioNoOfRelays);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_07h, 0x06, out readerInfo.CprioNoOfSignalers);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_08h, 0x01, out readerInfo.RfcSupportedTagDriver);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_10h, 0x01, out readerInfo.RfcHwInfo);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_10h, 0x02, out readerInfo.RfcDHw);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_10h, 0x03, out readerInfo.RfcAHw);
            // RfcFrequency comes from mode 10h, field 0x04, not from mode F0h, whose answer only
            // sets IsRfcFrequency above.
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_10h, 0x04, out readerInfo.RfcFrequency);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_10h, 0x05, out readerInfo.RfcPortTypes);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_10h, 0x06, out readerInfo.RfcInfo);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_11h, 0x01, out readerInfo.NoOfSlots);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_11h, 0x02, out readerInfo.SlotInfo);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_12h, 0x01, out readerInfo.RfcCpuManufacturer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_15h, 0x01, out readerInfo.RfStackSwVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_15h, 0x02, out readerInfo.ISO7816StackSwVer);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_40h, 0x01, out readerInfo.NoOfCfgPages);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_40h, 0x02, out readerInfo.CfgReadPermissions);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_40h, 0x03, out readerInfo.CfgWritePermissions);
            // Each network interface spreads over four modes: flags and MAC first, then IPv4 and
            // IPv6 pairs for address, netmask and gateway; LAN uses 50h to 53h and WLAN uses 54h
            // to 57h.
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_50h, 0x01, out readerInfo.LanFlags);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_50h, 0x02, out readerInfo.LanMac);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_51h, 0x01, out readerInfo.LanIpV4);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_51h, 0x02, out readerInfo.LanIpV6);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_52h, 0x01, out readerInfo.LanNetmaskV4);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_52h, 0x02, out readerInfo.LanNetmaskV6);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_53h, 0x01, out readerInfo.LanGatewayV4);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_53h, 0x02, out readerInfo.LanGatewayV6);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_54h, 0x01, out readerInfo.WlanFlags);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_54h, 0x02, out readerInfo.WlanMac);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_55h, 0x01, out readerInfo.WlanIpV4);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_55h, 0x02, out readerInfo.WlanIpV6);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_56h, 0x01, out readerInfo.WlanNetmaskV4);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_56h, 0x02, out readerInfo.WlanNetmaskV6);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_57h, 0x01, out readerInfo.WlanGatewayV4);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_57h, 0x02, out readerInfo.WlanGatewayV6);
            // These input, output and relay counts from mode 60h are read separately from the
            // Cprio counts of mode 07h above.
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_60h, 0x01, out readerInfo.NoOfInputs);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_60h, 0x02, out readerInfo.NoOfOutputs);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_60h, 0x03, out readerInfo.NoOfRelays);
            // This is the count the people-counter loop below runs up to.
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_61h, 0x01, out readerInfo.NoOfPeopleCounter);
            // Mode 80h holds the device ID in field 0x01 and four license fields in 0x02 to 0x05.
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_80h, 0x01, out readerInfo.RfcDevID);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_80h, 0x02, out readerInfo.RfcLicenseCustom);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_80h, 0x03, out readerInfo.RfcLicenseFw);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_80h, 0x04, out readerInfo.RfcLicenseTrType);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_80h, 0x05, out readerInfo.RfcLicenseFct);
            reader.GetReaderInfo((byte)ISC_INFO_MODE.INFO_MODE_81h, 0x01, out readerInfo.ScannerID);

            // The cached info is replaced before the people counters are set up, so the cache is
            // updated even if that setup throws.
            m_ReaderInfo = readerInfo;

            // People counters are built only when mode 61h was answered. Otherwise
            // NoOfPeopleCounter carries no reported value.
            if (readerInfo != null && readerInfo.IsMode0x61Read)
            {
                // Only the counter setup is inside the try; errors from the bulk read were routed
                // above and the field reads are not guarded.
                try
                {
                    // The map is cleared first because Add throws on a key that is already
                    // present. Without the clear, a second read would fail, and counters from an
                    // earlier read would remain.
                    this.mapPeopleCounter.Clear();
                    // Counter IDs start at 1 and include NoOfPeopleCounter. With a count of 3 the
                    // keys are 1, 2 and 3; with a count of 0 the loop does not run and the map
                    // stays empty.
                    for (byte counterID = 1; counterID <= readerInfo.NoOfPeopleCounter; counterID++)
                    {
                        // Each counter gets a reference to this reader and its own ID.
                        NortavioIscPeopleCounter peopleCounter = new NortavioIscPeopleCounter(this, counterID);
                        // Keys equal the counter IDs, so a counter is found under the same number
                        // that was passed to its constructor.
                        mapPeopleCounter.Add(counterID, peopleCounter);
                    }
                    // With NoOfPeopleCounter 3 the trace ends in "3 People-Counter detected"; it
                    // runs after the loop, so it is skipped when creating or adding a counter
                    // throws.
                    logger.Trace(0x00000001, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name
                        + " - " + readerInfo.NoOfPeopleCounter.ToString() + " People-Counter detected");
                }
                catch (NortavioException ex)
                {
                    // The error code is stored on the reader before rethrowing, so a later query
                    // of the last error reports it.
                    reader.SetLastError(ex.Errorcode);
                    if (withSync)
                    {
                        mutex.ReleaseMutex();
                    }
                    throw ex;
                }
                catch (FePortDriverException ex)
                {
                    // Same handling as the block above; this exception type exposes its code as
                    // ErrorCode rather than Errorcode.
                    reader.SetLastError(ex.ErrorCode);
                    if (withSync)
                    {
                        mutex.ReleaseMutex();
                    }
                    throw ex;
                }
                catch (FeReaderDriverException ex)
                {
                    // Reader-driver failures are recorded and rethrown the same way as the two
                    // types above.
                    reader.SetLastError(ex.Errorcode);
                    if (withSync)
                    {
                        mutex.ReleaseMutex();
                    }
                    throw ex;
                }
                catch (Exception ex)
                {
                    // Exceptions without an error code are only rethrown after the lock is
                    // released.
                    if (withSync)
                    {
                        mutex.ReleaseMutex();
                    }
                    throw ex;
                }
            }

            {
                // The reader type and device ID are passed to the logger after every successful
                // read, whether or not people counters exist.
                logger.SetPropA(3u, (uint)readerInfo.ReaderType);
                // Property 2 receives what GetDeviceID computes from the info just read; both
                // calls sit after the people-counter block, so they are not reached when that
                // block rethrows.
                logger.SetPropA(2u, readerInfo.GetDeviceID());
            }

            // This is the normal exit. It releases the lock under the same condition it was taken.
            if (withSync)
            {
                mutex.ReleaseMutex();
            }
            // Returns the newly built info, the same value just stored in m_ReaderInfo.
            return readerInfo;
        }
        #endregion

        //-----------------------------------------------------------------------------
        // ReadCompleteConfiguration
        //-----------------------------------------------------------------------------
        /// <summary/>
        public int ReadCompleteConfiguration(bool EEPROM)
        {
            // The trace records which memory, EEPROM or RAM, the call targets.
            if (EEPROM)
                logger.TraceWPara(0x01000010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "EEPROM");
            else
                logger.TraceWPara(0x01000010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "RAM");

            // The EEPROM flag is passed straight through; unlike ReadReaderInfo, this method takes
            // no mutex around the call.
            int ret = reader.ReadCompleteConfiguration(EEPROM);

            // Unlike ReadReaderInfo, positive codes are not checked here and are returned to the
            // caller unchanged.
            if (ret <= -100 && ret > -1000)
            {
                // NORTAVIO_ERROR_XXX
                ExecuteNortavioException(ret, "ReadCompleteConfiguration");
            }
            else if (ret <= -1000 && ret > -1100)
            {
                // The three port-driver branches are identical and together cover -1000 through
                // -1299.
                ExecutePortDriverException(ret, "ReadCompleteConfiguration");
            }
            else if (ret <= -1100 && ret > -1200)
            {
                ExecutePortDriverException(ret, "ReadCompleteConfiguration");
            }
            else if (ret <= -1200 && ret > -1300)
            {
                ExecutePortDriverException(ret, "ReadCompleteConfiguration");
            }
            else if (ret < -4000 && ret > -4100)
            {
                // reader driver exception
                ExecuteReaderDriverException(ret, "ReadCompleteConfiguration");
            }
            else if (ret < 0)
            {
                // other NORTAVIO-exceptions
                ExecuteNortavioException(ret, "ReadCompleteConfiguration");
            }

            // Only zero or positive codes reach this point, unless a handler returns without
            // throwing.
            return ret;
        }
        //-----------------------------------------------------------------------------
        // WriteCompleteConfiguration
        //-----------------------------------------------------------------------------
        /// <summary/>
        public int WriteCompleteConfiguration(bool EEPROM)
        {
            // The trace is written before the write is issued, so a log entry exists even when the
            // write then fails.
            if (EEPROM)
                logger.TraceWPara(0x01000010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "EEPROM");
            else
                logger.TraceWPara(0x01000010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "RAM");

            // No data is passed besides the EEPROM flag; the driver call works with state it keeps
            // itself.
            int ret = reader.WriteCompleteConfiguration(EEPROM);
            // The range checks run in the same order as in ReadCompleteConfiguration, so a code
            // such as -1050 reaches the port-driver handler before the final negative test can
            // catch it.
            if (ret <= -100 && ret > -1000)
            {
                // NORTAVIO_ERROR_XXX
                ExecuteNortavioException(ret, "WriteCompleteConfiguration");
            }
            else if (ret <= -1000 && ret > -1100)
            {
                ExecutePortDriverException(ret, "WriteCompleteConfiguration");
            }
            else if (ret <= -1100 && ret > -1200)
            {
                ExecutePortDriverException(ret, "WriteCompleteConfiguration");
            }
            else if (ret <= -1200 && ret > -1300)
            {
                ExecutePortDriverException(ret, "WriteCompleteConfiguration");
            }
            else if (ret < -4000 && ret > -4100)
            {
                // reader driver exception
                ExecuteReaderDriverException(ret, "WriteCompleteConfiguration");
            }
            else if (ret < 0)
            {
                // other NORTAVIO-exceptions
                ExecuteNortavioException(ret, "WriteCompleteConfiguration");
            }

            return ret;
        }
        //-----------------------------------------------------------------------------
        // ResetCompleteConfiguration
        //-----------------------------------------------------------------------------
        /// <summary/>
        public int ResetCompleteConfiguration(bool EEPROM)
        {
            // As with the write, the memory label is traced before the reset is issued.
            if (EEPROM)
                logger.TraceWPara(0x01000010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "EEPROM");
            else
                logger.TraceWPara(0x01000010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "RAM");

            // The flag chooses the memory that the trace above names as EEPROM or RAM.
            int ret = reader.ResetCompleteConfiguration(EEPROM);
            // A code such as -150 stops at this first test and goes to the Nortavio handler.
            if (ret <= -100 && ret > -1000)
            {
                // NORTAVIO_ERROR_XXX
                ExecuteNortavioException(ret, "ResetCompleteConfiguration");
            }
            else if (ret <= -1000 && ret > -1100)
            {
                ExecutePortDriverException(ret, "ResetCompleteConfiguration");
            }
            else if (ret <= -1100 && ret > -1200)
            {
                ExecutePortDriverException(ret, "ResetCompleteConfiguration");
            }
            else if (ret <= -1200 && ret > -1300)
            {
                ExecutePortDriverException(ret, "ResetCompleteConfiguration");
            }
            else if (ret < -4000 && ret > -4100)
            {
                // reader driver exception
                ExecuteReaderDriverException(ret, "ResetCompleteConfiguration");
            }
            else if (ret < 0)
            {
                // other NORTAVIO-exceptions
                ExecuteNortavioException(ret, "ResetCompleteConfiguration");
            }

            return ret;
        }
        //-----------------------------------------------------------------------------
        // ApplyConfiguration
        //-----------------------------------------------------------------------------
        /// <summary/>
        public int ApplyConfiguration(bool EEPROM)
        {
            if (EEPROM)
                logger.TraceWPara(0x01000010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "EEPROM");
            else
                logger.TraceWPara(0x01000010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "RAM");

            // A code of -4050 fails the four earlier tests and is handed to the reader-driver
            // handler.
            int ret = reader.ApplyConfiguration(EEPROM);
            if (ret <= -100 && ret > -1000)
            {
                // NORTAVIO_ERROR_XXX
                ExecuteNortavioException(ret, "ApplyConfiguration");
            }
            else if (ret <= -1000 && ret > -1100)
            {
                ExecutePortDriverException(ret, "ApplyConfiguration");
            }
            else if (ret <= -1100 && ret > -1200)
            {
                ExecutePortDriverException(ret, "ApplyConfiguration");
            }
            else if (ret <= -1200 && ret > -1300)
            {
                ExecutePortDriverException(ret, "ApplyConfiguration");
            }
            else if (ret < -4000 && ret > -4100)
            {
                // reader driver exception
                ExecuteReaderDriverException(ret, "ApplyConfiguration");
            }
            else if (ret < 0)
            {
                // other NORTAVIO-exceptions
                ExecuteNortavioException(ret, "ApplyConfiguration");
            }
            return ret;
        }
        //-----------------------------------------------------------------------------
        // Serialize
        //-----------------------------------------------------------------------------
        /// <summary/>
        public void Serialize(bool read, string fileName)
        {
            // The file name is traced as given, before the call is made.
            logger.TraceWPara(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "Read=" + read + ", Filename=" + fileName);

            // The read flag and file name go to the driver unchanged; this wrapper does not check
            // the name, so an empty or null name is passed on as is.
            int ret = reader.Serialize(read, fileName);

            // Because the method returns void, a zero or positive result is discarded; only
            // negative codes have any visible effect, through the handlers.
            if (ret <= -100 && ret > -1000)
            {
                // NORTAVIO_ERROR_XXX
                ExecuteNortavioException(ret, "Serialize");
            }
            else if (ret <= -1000 && ret > -1100)
            {
                // As elsewhere, -1000 through -1299 share the port-driver handler even though they
                // are tested as three ranges.
                ExecutePortDriverException(ret, "Serialize");
            }
            else if (ret <= -1100 && ret > -1200)
            {
                ExecutePortDriverException(ret, "Serialize");
            }
            else if (ret <= -1200 && ret > -1300)
            {
                ExecutePortDriverException(ret, "Serialize");
            }
            else if (ret < -4000 && ret > -4100)
            {
                // reader driver exception
                ExecuteReaderDriverException(ret, "Serialize");
            }
            else if (ret < 0)
            {
                // other NORTAVIO-exceptions
                ExecuteNortavioException(ret, "Serialize");
            }
        }
        //-----------------------------------------------------------------------------
        // TransferReaderCfgToXmlFile
        //-----------------------------------------------------------------------------
        /// <summary/>
        public int TransferReaderCfgToXmlFile(string fileName)
        {
            // The file name is traced before the transfer, so it shows in the log even if the
            // transfer fails.
            logger.TraceWPara(0x01000010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "Filename=" + fileName);

            // Unlike Serialize, the result code is returned, so positive codes reach the caller.
            int ret = reader.TransferReaderCfgToXmlFile(fileName);

            if (ret <= -100 && ret > -1000)
            {
                // NORTAVIO_ERROR_XXX
                ExecuteNortavioException(ret, "TransferReaderCfgToXmlFile");
            }
            else if (ret <= -1000 && ret > -1100)
            {
                ExecutePortDriverException(ret, "TransferReaderCfgToXmlFile");
            }
            else if (ret <= -1100 && ret > -1200)
            {
                ExecutePortDriverException(ret, "TransferReaderCfgToXmlFile");
            }
            else if (ret <= -1200 && ret > -1300)
            {
                ExecutePortDriverException(ret, "TransferReaderCfgToXmlFile");
            }
            else if (ret < -4000 && ret > -4100)
            {
                // reader driver exception
                ExecuteReaderDriverException(ret, "TransferReaderCfgToXmlFile");
            }
            else if (ret < 0)
            {
                // other NORTAVIO-exceptions
                ExecuteNortavioException(ret, "TransferReaderCfgToXmlFile");
            }

            return ret;
        }
        //-----------------------------------------------------------------------------
        // TransferXmlFileToReaderCfg
        //-----------------------------------------------------------------------------
        /// <summary/>
        public int TransferXmlFileToReaderCfg(string fileName)
        {
            logger.TraceWPara(0x01000010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "Filename=" + fileName);

            // Uses the same error mapping as TransferReaderCfgToXmlFile, so a given code is
            // handled the same way in both methods.
            int ret = reader.TransferXmlFileToReaderCfg(fileName);

            if (ret <= -100 && ret > -1000)
            {
                // NORTAVIO_ERROR_XXX
                ExecuteNortavioException(ret, "TransferXmlFileToReaderCfg");
            }
            else if (ret <= -1000 && ret > -1100)
            {
                ExecutePortDriverException(ret, "TransferXmlFileToReaderCfg");
            }
            else if (ret <= -1100 && ret > -1200)
            {
                ExecutePortDriverException(ret, "TransferXmlFileToReaderCfg");
            }
            else if (ret <= -1200 && ret > -1300)
            {
                ExecutePortDriverException(ret, "TransferXmlFileToReaderCfg");
            }
            else if (ret < -4000 && ret > -4100)
            {
                // reader driver exception
                ExecuteReaderDriverException(ret, "TransferXmlFileToReaderCfg");
            }
            else if (ret < 0)
            {
                // other NORTAVIO-exceptions
                ExecuteNortavioException(ret, "TransferXmlFileToReaderCfg");
            }

            return ret;
        }

		//-----------------------------------------------------------------------------
		// GetData
		//-----------------------------------------------------------------------------
		#region GetData
		/// <summary/>
		public int GetData(string id, out bool data)
		{
			// The getters send any negative code to the Nortavio handler without the port-driver
			// or reader-driver ranges used by the configuration calls, so -1050 from a getter goes
			// to ExecuteNortavioException.
			int ret = reader.GetData(id, out data);

			if (ret < 0)
			{
				// The message names the overload, so a failure can be told apart from the other
				// GetData variants.
				ExecuteNortavioException(ret, "GetData(string, out bool)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// GetData
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int GetData(string id, out byte data)
		{
			int ret = reader.GetData(id, out data);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "GetData(string, out byte)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// GetData
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int GetData(string id, out uint data)
		{
			int ret = reader.GetData(id, out data);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "GetData(string, out uint)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// GetData
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int GetData(string id, out long data)
		{
			int ret = reader.GetData(id, out data);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "GetData(string, out long)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// GetData
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int GetData(string id, out string data)
		{
			int ret = reader.GetData(id, out data);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "GetData(string, out string)");
			}
			return ret;
		}

		//-----------------------------------------------------------------------------
		// GetData
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int GetData(string id, out byte[] data)
		{	
			// The byte count is derived from the ID itself, so the caller does not pass a length.
			int ret = reader.GetData(id, out data, (int)FeHexConvert.GetByteCntOfID(id));

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "GetData(string, out byte[])");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// GetData
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int GetData(int address, int length, int memID, out byte[] data)
		{
			// The array sized to length is replaced by the out argument of the call. The call's
			// own length parameter governs how much is read.
			data = new byte[length];
			// Note the order of arguments: address first, memory ID last.
			int ret = reader.GetData(address, out data, length, memID);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "GetData(int, int, int, out byte[])");
			}
			return ret;
		}
		#endregion GetData
		//-----------------------------------------------------------------------------
		// SetData
		//-----------------------------------------------------------------------------
		#region SetData
		/// <summary/>
		public int SetData(string id, bool data)
		{
			// Getters do not trace, but every setter traces its ID and value before the call.
			logger.TraceWPara(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "ID=" + id + ", bool Data=" + Convert.ToString(data));

			// A bool is traced through Convert.ToString, which yields True or False.
			int ret = reader.SetData(id, data);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "SetData(string, bool)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// SetData
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int SetData(string id, byte data)
		{
			// Byte values are traced as hex.
			logger.TraceWPara(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "ID=" + id + ", byte Data=" + FeHexConvert.ByteToHexString((byte)data));

			int ret = reader.SetData(id, data);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "SetData(string, byte)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// SetData
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int SetData(string id, uint data)
		{
			// uint and long values are traced in decimal, unlike the hex form used for bytes.
			logger.TraceWPara(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "ID=" + id + ", uint Data=" + data);

			int ret = reader.SetData(id, data);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "SetData(string, uint)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// SetData
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int SetData(string id, long data)
		{
			logger.TraceWPara(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "ID=" + id + ", long Data=" + data);

			// A negative long here is only data and has no link to the negative result codes
			// tested below.
			int ret = reader.SetData(id, data);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "SetData(string, long)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// SetData
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int SetData(string id, string data)
		{
			// A string is appended as is, so a null string leaves nothing after "string Data=" in
			// the trace.
			logger.TraceWPara(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "ID=" + id + ", string Data=" + data);

			int ret = reader.SetData(id, data);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "SetData(string, string)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// SetData
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int SetData(string id, byte[] data)
		{
			// The hex conversion runs before the length is read, so with a null array the
			// converter sees the null first.
			logger.TraceWPara(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "ID=" + id + ", byte[] Data=" + FeHexConvert.ByteArrayToHexString(data));

			// The array length is taken from data, so a null array throws before the reader is
			// called.
			int ret = reader.SetData(id, ref data, data.Length);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "SetData(string, byte[])");
			}
			return ret;
		}
		#endregion SetData
		//-----------------------------------------------------------------------------
		// TestConfigPara
		//-----------------------------------------------------------------------------
		#region TestConfigPara
		/// <summary/>
		public int TestConfigPara(string paraName)
		{
			// The result code is returned as is and never raised, so callers must check for
			// negative values themselves.
			return reader.TestConfigPara(paraName);
		}
		#endregion TestConfigPara
		//-----------------------------------------------------------------------------
		// GetConfigPara
		//-----------------------------------------------------------------------------
		#region GetConfigPara
		/// <summary/>
		public int GetConfigPara(string paraName, out bool data, bool EEPROM)
		{
			// Same pattern as GetData, with an EEPROM flag choosing which memory the parameter is
			// read from; any negative code goes to the Nortavio handler.
			int ret = reader.GetConfigPara(paraName, out data, EEPROM);

			if (ret < 0)
			{
				// The message spells out the full signature, including parameter names, unlike the
				// short type list in the GetData messages.
				ExecuteNortavioException(ret, "GetConfigPara(string paraName, out bool data, bool EEPROM)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// GetConfigPara
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int GetConfigPara(string paraName, out byte data, bool EEPROM)
		{
			int ret = reader.GetConfigPara(paraName, out data, EEPROM);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "GetConfigPara(string paraName, out byte data, bool EEPROM)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// GetConfigPara
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int GetConfigPara(string paraName, out uint data, bool EEPROM)
		{
			int ret = reader.GetConfigPara(paraName, out data, EEPROM);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "GetConfigPara(string paraName, out uint data, bool EEPROM)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// GetConfigPara
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int GetConfigPara(string paraName, out long data, bool EEPROM)
		{
			int ret = reader.GetConfigPara(paraName, out data, EEPROM);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "GetConfigPara(string paraName, out long data, bool EEPROM)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// GetConfigPara
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int GetConfigPara(string paraName, out string data, bool EEPROM)
		{
			int ret = reader.GetConfigPara(paraName, out data, EEPROM);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "GetConfigPara(string paraName, out string data, bool EEPROM)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// GetConfigPara
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int GetConfigPara(string paraName, out byte[] data, bool EEPROM)
		{
			// No length is passed here: the driver fills data through the out parameter, unlike
			// GetData(string, out byte[]), which computes a byte count from the ID.
			int ret = reader.GetConfigPara(paraName, out data, EEPROM);
			
			if (ret < 0)
			{
				ExecuteNortavioException(ret, "GetConfigPara(string paraName, out byte[] data, bool EEPROM)");
			}
			return ret;
		}
		#endregion GetConfigPara
		//-----------------------------------------------------------------------------
		// SetConfigPara
		//-----------------------------------------------------------------------------
		#region SetConfigPara
		/// <summary/>
		public int SetConfigPara(string paraName, bool data, bool EEPROM)
		{
			// Unlike SetData, the trace also records the EEPROM flag, for example "ParaName=X,
			// bool Data=True, EEPROM=False".
			logger.TraceWPara(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "ParaName=" + paraName + ", bool Data=" + Convert.ToString(data) + ", EEPROM=" + EEPROM);

			int ret = reader.SetConfigPara(paraName, data, EEPROM);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "SetConfigPara(string paraName, bool data, bool EEPROM)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// SetConfigPara
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int SetConfigPara(string paraName, byte data, bool EEPROM)
		{
			logger.TraceWPara(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "ParaName=" + paraName + ", byte Data=" + FeHexConvert.ByteToHexString(data) + ", EEPROM=" + EEPROM);

			int ret = reader.SetConfigPara(paraName, data, EEPROM);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "SetConfigPara(string paraName, byte data, bool EEPROM)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// SetConfigPara
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int SetConfigPara(string paraName, uint data, bool EEPROM)
		{
			logger.TraceWPara(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "ParaName=" + paraName + ", uint Data=" + data + ", EEPROM=" + EEPROM);

			int ret = reader.SetConfigPara(paraName, data, EEPROM);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "SetConfigPara(string paraName, uint data, bool EEPROM)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// SetConfigPara
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int SetConfigPara(string paraName, long data, bool EEPROM)
		{
			logger.TraceWPara(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "ParaName=" + paraName + ", long Data=" + data + ", EEPROM=" + EEPROM);

			int ret = reader.SetConfigPara(paraName, data, EEPROM);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "SetConfigPara(string paraName, long data, bool EEPROM)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// SetConfigPara
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int SetConfigPara(string paraName, string data, bool EEPROM)
		{
			logger.TraceWPara(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "ParaName=" + paraName + ", string Data=" + data + ", EEPROM=" + EEPROM);

			int ret = reader.SetConfigPara(paraName, data, EEPROM);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "SetConfigPara(string paraName, string data, bool EEPROM)");
			}
			return ret;
		}
		//-----------------------------------------------------------------------------
		// SetConfigPara
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int SetConfigPara(string paraName, byte[] data, bool EEPROM)
		{
			// Byte arrays are traced as a hex string.
			logger.TraceWPara(0x00010010, GetType() + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, 0x20, "ParaName=" + paraName + ", byte[] Data=" + FeHexConvert.ByteArrayToHexString(data) + ", EEPROM=" + EEPROM);

			// The length passed is the whole array.
			int ret = reader.SetConfigPara(paraName, ref data, data.Length, EEPROM);

			if (ret < 0)
			{
				ExecuteNortavioException(ret, "SetConfigPara(string paraName, byte[] data, bool EEPROM)");
			}
			return ret;
		}
		#endregion SetConfigPara
		//-----------------------------------------------------------------------------
		// ByteContainer
		//-----------------------------------------------------------------------------
		#region ByteContainer

		//-----------------------------------------------------------------------------
		// GetByteContainer
		//-----------------------------------------------------------------------------
		/// <summary/>
		public byte[] GetByteContainer(int arrayID)
		{
			// Left unassigned here; the out argument requires the driver to assign it before the
			// call returns.
			byte[] data;
			int ret = reader.GetByteContainer(arrayID, out data);
			// Only negative codes reach the handler; zero or positive codes are dropped, since the
			// method returns the array rather than the code.
			if (ret < 0)
			{
				ExecuteNortavioException(ret, "GetByteContainer");
			}
			return data;
		}

		//-----------------------------------------------------------------------------
		// SetByteContainer
		//-----------------------------------------------------------------------------
		/// <summary/>
		public int SetByteContainer(int arrayID, byte[] array)
		{
			// The array is passed by ref and then discarded here, so the caller's variable is not
			// updated.
			int ret = reader.SetByteContainer(arrayID, ref array);
			// Any negative code goes to the Nortavio handler; otherwise the code is returned, as
			// in the other setters.
			if (ret < 0)
			{
				ExecuteNortavioException(ret, "SetByteContainer");
			}
			return ret;
		}
		#endregion ByteContainer
	}

    //-----------------------------------------------------------------------------
}
//-----------------------------------------------------------------------------

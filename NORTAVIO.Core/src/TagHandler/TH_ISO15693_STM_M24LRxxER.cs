using System;
using LORNEBEX.TagHandler;

namespace NORTAVIO.Core.TagHandler
{
    /// <summary>
    /// Represents an ISO15693 tag handler instance dedicated to SPECIFIC STM tag family.
    /// </summary>
    public class TH_ISO15693_STM_M24LRxxER : TH_ISO15693_STM_M24LR64R
    {
        #region Constructor
        /// <summary>
        /// Passing the M24LRxxER implementation to the M24LR64R base makes the base's cast to the
        /// M24LR64R driver type valid, so the inherited sector-password methods work on this type
        /// too.
        /// </summary>
        internal TH_ISO15693_STM_M24LRxxER(NortavioIscTagHandler_ISO15693_STM_M24LRxxER thImpl)
            : base(thImpl)
        { }
        #endregion

        #region Public methods
        /// <summary>
        /// <b>This method is deprecated and will be removed in the next release.</b>
        /// Please use <see cref="NORTAVIO.Core.FeReader.ReadRegister(byte, uint, out byte[])"/> instead.<br/>
        /// Reads the Configuration byte which is mapped to the ST register TAG_CFG.<br/>
        /// <br/>
        /// - Only applicable to M24LRxxE-R and M24LR64R operated in RFDefault mode.<br/>
        /// - CFG is accessible through the RFCfg area (byte 01 in 0B-RFDefault memory sector)<br/>
        /// <table align="center" width="100%" border="1">
        ///   <tr>
        ///     <th width="5%">bit</th>
        ///     <th width="10%">8</th><th width="10%">7</th><th width="10%">6</th>
        ///     <th width="10%">5</th><th width="10%">4</th><th width="93%">3</th>
        ///     <th width="10%">2</th><th width="10%">1</th>
        ///   </tr>
        ///   <tr>
        ///     <th width="5%">name</th>
        ///     <td width="10%" colspan="2"><div align="center">RFU</div></td>
        ///     <td width="10%"><div align="center">EH_MODE</div></td>
        ///     <td width="10%"><div align="center">EH_CTRL_Dyn</div></td>
        ///     <td width="10%"><div align="center">RF_WPROT</div></td>
        ///     <td width="93%">res</td>
        ///     <td width="10%">DIS_CTRL_Dyn</td>
        ///     <td width="10%">DIS_CTRL_INV</td>
        ///   </tr>
        ///   <tr>
        ///     <th width="5%">value</th>
        ///     <td colspan="2" align="center">-</td><td align="center">1</td>
        ///     <td align="center">1</td><td align="center">0</td><td align="center">0</td>
        ///     <td align="center">0</td><td align="center">0</td>
        /// </tr>
        /// </table>
        /// <br/>
        /// EH_CTRL_Dyn bit is the read-only image of the EH_CTRL bit in M24LRxxE-R memory device. The host has
        /// to write in the RFDefault memory sector to modify the dynamic behaviour of the tag in a RF context.
        /// <br/>
        /// <br/>
        /// Condition:<br/>
        /// - DIS_INV: the A/Invert line is disabled and has the default rest behaviour as defined for
        /// the bit RF_WPROT.<br/>
        /// - DIS_CTRL_DYN: the EH_CTRL bit can only be modified via the 13.56 MHz interface<br/>
        /// - Once EH_MODE = 0, it cannot be restored to 1 by the RF host (in RF mode).<br/>
        /// <br/>
        /// <b>NOTE ON USING TRANSMISSION MODES:</b><br/>
        /// This method works in addressed and nonaddressed modes only!<br/>
        /// </summary>
        /// <param name="data">Data from Configuration byte or error code.<br/>
        /// In case of an error this parameter is <b>0</b>.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal 0) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        [Obsolete("This method is deprecated. Please use \"NORTAVIO.Core.FeReader.ReadRegister(byte, uint, out byte[])\" instead.")]
        public uint ReadCfg(out byte data)
        {
            try
            {
                // The out byte is filled by the driver call; if that call throws, the exception
                // leaves the method and the caller never reads data.
                int ret = ((NortavioIscTagHandler_ISO15693_STM_M24LRxxER)m_THImpl).ReadCfg(out data);
                // The check runs after data has been assigned, so a negative code still throws
                // FeException even though the out value was already set.
                if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                return (uint)ret;
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
        }

        /// <summary>
        /// <b>This method is deprecated and will be removed in the next release.</b>
        /// Please use <see cref="NORTAVIO.Core.FeReader.WriteRegister(byte, uint, byte[])"/> instead.<br/>
        /// Writes the E/H_Mode bit of the Configuration byte (mapped to the ST register CFG).<br/>
        /// <br/>
        /// - Only applicable to two sector tag ICs M24LRxxE-R and one sector tag IC M24LR64R.<br/>
        /// - CFG is accessible through the RFCfg area (byte 01 in sector 0B).<br/>
        /// <font align="center">Description of the Write bits in the configuration
        /// byte (RFCfg)</font><br/>
        /// <table align="center" width="100%" border="1">
        ///   <tr>
        ///     <th width="5%">bit</th>
        ///     <th width="10%">8</th><th width="10%">7</th><th width="10%">6</th>
        ///     <th width="10%">5</th><th width="10%">4</th><th width="10%">3</th>
        ///     <th width="10%">2</th><th width="10%">1</th>
        ///   </tr>
        ///   <tr>
        ///     <th width="5%">name</th>
        ///     <td width="10%">RFU</td>
        ///     <td align="center">RFU</td>
        ///     <td align="center" colspan="2">EH_MODE</td>
        ///     <td align="center">EH_CTRL</td>
        ///     <td align="center">RF_WPROT<a href="#RF_WPROT_Note">(1)</a></td>
        ///     <td align="center">RFU</td>
        ///     <td align="center">DIS_CTRL_INV<a href="#DIS_CTRL_INV_Note">(2)</a></td>
        ///   </tr>
        ///   <tr>
        ///     <th width="5%">default value</th>
        ///     <td align="center">1</td><td align="center">1</td><td colspan="2" align="center">1</td>
        ///     <td align="center">1</td><td align="center">0</td>
        ///     <td align="center">0</td><td align="center">0</td>
        ///   </tr>
        ///   <tr>
        ///     <th width="5%">access</th>
        ///     <td align="center">-</td><td align="center">-</td>
        ///     <td colspan="2" align="center">R,WO and EH_MODE<a href="#EH_MODE_Note">(3)</a></td>
        ///     <td align="center">R,WO</td>
        ///     <td align="center">R,WO and RF_WPROT</td>
        ///     <td align="center">-</td><td align="center">WO</td>
        ///   </tr>
        ///   <tr>
        ///     <th width="5%">function</th>
        ///     <td align="center">-</td><td align="center">-</td>
        ///     <td colspan="2" align="center">Enables/ disables Energy Harvesting</td>
        ///     <td align="center">Turns off Energy Harvesting</td>
        ///     <td align="center">Enables/ disables write access on RF</td>
        ///     <td align="center">-</td>
        ///     <td align="center">Disables EH_MODE modification nvCFG content, except RF_WPROT
        ///     from RF<a href="#MISC_Note">(4)</a></td>
        ///   </tr>
        /// </table>
        /// <br/>
        /// <table width="100%" border="0" cellspacing="2" cellpadding="2">
        ///   <tr>
        ///     <td width="0%"><a name="RF_WPROT_Note"></a>(1)</td>
        ///     <td width="100%">RF_WPROT value zero cannot be restored by the RF host.</td>
        ///   </tr>
        ///   <tr>
        ///     <td><a name="DIS_CTRL_INV_Note"></a>(2)</td>
        ///     <td>When this bit is set to 1, no action is performed on the A/Invert line, the default
        ///     rest behavior of the line is defined by the RF_WPROT bit.</td>
        ///   </tr>
        ///   <tr>
        ///     <td><a name="EH_MODE_Note"></a>(3)</td>
        ///     <td>EH_MODE can be reset to 0 via the RF interface if DIS_CTRL_INV bit = 0, and set to 0 by the RF
        ///     host on A/Invert falling edge detection if RF_WPROT equals to 0.</td>
        ///   </tr>
        ///   <tr>
        ///     <td><a name="MISC_Note"></a>(4)</td>
        ///     <td>
        ///       Prevents from any modification (except for RF_WPROT from one to zero
        ///       transition which is an exception) the second byte of the nvCFG (DIS_ctrl_INV,
        ///       EH_MODE).
        ///       This bit can only be modified by a write on the Dynamic register (MISC_
        ///       cmd= NC):<br/>
        ///       <table width="100%" border="0" cellspacing="2" cellpadding="2">
        ///         <tr>
        ///           <td width="0%">D_DIS_CTRL_INV = 0: no effect.</td>
        ///         </tr>
        ///         <tr>
        ///           <td>D_DIS_CTRL_INV = 1 and D_RF_WPROT = 0:<br/></td>
        ///         </tr>
        ///         <tr>
        ///           <td><ul>
        ///               <li>If the tag is in HF_available or Field_available state this
        ///            prevents from any modification (except for RF_WPROT from one to
        ///            zero transition) of the second byte of the nvCFG.</li>
        ///             </ul></td>
        ///         </tr>
        ///         <tr>
        ///           <td><ul>
        ///             <li> If the tag is in HF_on state this forces the HF_available
        ///             state.</li>
        ///           </ul></td>
        ///         </tr>
        ///       </table>
        ///     </td>
        ///   </tr>
        /// </table>
        /// <br/>
        /// 
        /// <b>NOTE ON USING TRANSMISSION MODES:</b><br/>
        /// This method works in addressed and nonaddressed modes only!<br/>
        /// </summary>
        /// <param name="cfg">Specifies the Configuration byte as defined above.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal 0) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        [Obsolete("This method is deprecated. Please use \"NORTAVIO.Core.FeReader.WriteRegister(byte, uint, byte[])\" instead.")]
        public uint WriteEHCfg(byte cfg)
        {
            try
            {
                // The configuration byte is written exactly as given; neither the bit layout nor
                // any write-once bits are checked here.
                int ret = ((NortavioIscTagHandler_ISO15693_STM_M24LRxxER)m_THImpl).WriteEHCfg(cfg);
                // Negative driver results become FeException; zero or a positive reader status is
                // returned as uint.
                if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                return (uint)ret;
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
        }

        /// <summary>
        /// <b>This method is deprecated and will be removed in the next release.</b>
        /// Please use <see cref="NORTAVIO.Core.FeReader.WriteRegister(byte, uint, byte[])"/> instead.<br/>
        /// Writes the EH_Ctrl_Dyn bit of the Dynamic configuration register of M24LRxxE-R and M24LR64R.<br/>
        /// <br/>
        /// - Only applicable to two sector tag IC M24LRxxE-R and one sector tag IC M24LR64R.<br/>
        /// - This function can not restart Energy Harvesting when the bit EH_MODE = 0.<br/>
        /// - CFG is accessible through the RFCfg area (byte 01 in sector 0B).<br/>
        /// <font align="center">Description of the Dynamic configuration register</font><br/>
        /// <table align="center" width="100%" border="1">
        ///   <tr>
        ///     <th width="5%">bit</th>
        ///     <th width="10%">8</th><th width="10%">7</th><th width="10%">6</th><th width="10%">5</th>
        ///     <th width="10%">4</th><th width="10%">3</th><th width="10%">2</th><th width="10%">1</th>
        ///   </tr>
        ///   <tr>
        ///     <th width="5%">name</th>
        ///     <td width="10%">RFU</td><td width="10%">PING_POST</td><td width="10%">EOF_ WAIT</td>
        ///     <td width="10%">EH_CTRL</td><td width="93%">RFU</td><td width="10%">RFU</td>
        ///     <td width="10%">RF_USER</td><td width="10%">RF_MNGT</td>
        ///   </tr>
        ///   <tr>
        ///     <th width="5%">value</th>
        ///     <td width="10%" align="center">1</td><td align="center">0</td>
        ///     <td align="center">1</td><td align="center">1</td><td align="center">0</td>
        ///     <td align="center">0</td><td align="center">0</td><td align="center">0</td>
        ///   </tr>
        /// </table>
        /// <br/>
        /// <br/>
        /// 
        /// <b>NOTE ON USING TRANSMISSION MODES:</b><br/>
        /// This method works in addressed and nonaddressed modes only!<br/>
        /// </summary>
        /// <param name="cfg">Specifies the Dynamic configuration register as defined above.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal 0) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        [Obsolete("This method is deprecated. Please use \"NORTAVIO.Core.FeReader.WriteRegister(byte, uint, byte[])\" instead.")]
        public uint SetRstEHEn(byte cfg)
        {
            try
            {
                // cfg is forwarded to the driver without masking, so the caller has to supply the
                // full dynamic register value.
                int ret = ((NortavioIscTagHandler_ISO15693_STM_M24LRxxER)m_THImpl).SetRstEHEn(cfg);
                if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                return (uint)ret;
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
        }

        /// <summary>
        /// <b>This method is deprecated and will be removed in the next release.</b>
        /// Please use <see cref="NORTAVIO.Core.FeReader.ReadRegister(byte, uint, out byte[])"/> instead.<br/>
        /// Reads the flag EH_Ctrl_Dyn of the Dynamic configuration register of M24LRxxE-R and M24LR64R.<br/>
        /// <br/>
        /// - Only applicable to two sector tag IC M24LRxxE-R and one sector tag IC M24LR64R.<br/>
        /// - The Configuration byte can be read in the RFCfg area (byte 01 in sector
        /// Reader Ref. LORNEBEX i-scan<sup>&reg;</sup> HF-I 0B).<br/>
        /// <font align="center">
        /// Description of the Dynamic configuration, Read read-only bits in the RF Configuration byte
        /// (RFCfg)
        /// </font><br/>
        /// <table align="center" width="100%" border="1">
        ///   <tr>
        ///     <th width="5%">bit</th>
        ///     <th width="10%">8</th><th width="10%">7</th><th width="10%">6</th>
        ///     <th width="10%">5</th><th width="10%">4</th><th width="93%">3</th>
        ///     <th width="10%">2</th><th width="10%">1</th>
        ///   </tr>
        ///   <tr>
        ///     <th width="5%">name</th>
        ///     <td width="10%">RFU</td><td width="10%">PING_POST</td><td width="10%">EOF_WAIT</td>
        ///     <td width="10%">EH_CTRL_Dyn</td><td width="93%">RFU</td><td width="10%">RFU</td>
        ///     <td width="10%">RF_USER</td><td width="10%">RF_MNGT</td>
        ///   </tr>
        ///   <tr>
        ///     <th width="5%">value</th>
        ///     <td width="10%" align="center">1</td><td align="center">0</td>
        /// <td align="center">1</td><td align="center">1</td><td align="center">0</td>
        /// <td align="center">0</td><td align="center">0</td><td align="center">0</td>
        /// </tr>
        ///   <tr>
        ///     <th width="5%">description</th>
        ///     <td colspan="2" width="10%" align="center">PING/POST status</td>
        ///     <td width="10%">EH_READY</td><td width="10%">EH_CTRL_Dyn</td>
        ///     <td width="93%">-</td><td width="10%">-</td>
        ///     <td width="10%">RF_USER</td><td width="10%">RF_MNGT</td>
        ///   </tr>
        /// </table>
        /// <br/>
        /// <class="subtitle">Note:</font><br/>
        /// <b>PING_POST</b> and <b>EOF_WAIT</b> are not used by M24LRxxE-R and M24LR64R IC. They must read 1.<br/>
        /// EH_CTRL_Dyn bit is the read-only image of the EH_CTRL bit in M24LRxxE-R memory device. The host has
        /// to write in the RFDefault memory sector to modify the dynamic behaviour of the tag in a RF context.<br/>
        /// <br/>
        /// Condition:<br/>
        /// - DIS_INV: the A/Invert line is disabled and has the default rest behaviour
        /// as defined for the bit RF_WPROT.<br/>
        /// - DIS_CTRL_DYN: the EH_CTRL bit can only be modified via the 13.56 MHz interface.<br/>
        /// - Once EH_MODE = 0, it cannot be restored to 1 by the RF host (in RF mode).<br/>
        /// <br/>
        /// <b>NOTE ON USING TRANSMISSION MODES:</b><br/>
        /// This method works in addressed and nonaddressed modes only!<br/>
        /// </summary>
        /// <param name="data">Data from Dynamic configuration register or error code.<br/>
        /// In case of an error this parameter is <b>0</b>.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal 0) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        [Obsolete("This method is deprecated. Please use \"NORTAVIO.Core.FeReader.ReadRegister(byte, uint, out byte[])\" instead.")]
        public uint CheckEHEn(out byte data)
        {
            try
            {
                // As with ReadCfg, the driver fills data directly, and the negative-return check
                // comes after the out value is set.
                int ret = ((NortavioIscTagHandler_ISO15693_STM_M24LRxxER)m_THImpl).CheckEHEn(out data);
                if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                return (uint)ret;
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
        }

        /// <summary>
        /// <b>This method is deprecated and will be removed in the next release.</b>
        /// Please use <see cref="NORTAVIO.Core.FeReader.WriteRegister(byte, uint, byte[])"/> instead.<br/>
        /// Writes the DIS_Ctrl_INV bit of the Configuration byte (mapped to the ST register CFG).<br/>
        /// <br/>
        /// - Only applicable to two sector tag IC M24LRxxE-R and one sector tag IC M24LR64R.<br/>
        /// - CFG is accessible through the RFCfg area (byte 01 in sector 0B).<br/>
        /// - The ASK Data-out-modulation is stopped during the EOF. This is activated by a write in CFG.<br/>
        /// - This command must not be used if you chose M24LRxxE-R second sector (sector 2) operating in a mode
        /// compatible with ISO15693 64-bit data only mode.<br/>
        /// <font align="center">Description of the Configuration byte</font><br/>
        /// <table align="center" width="100%" border="1">
        ///   <tr>
        ///     <th width="5%">bit</th>
        ///     <th width="10%">8</th><th width="10%">7</th><th width="10%">6</th>
        ///     <th width="10%">5</th><th width="10%">4</th><th width="10%">3</th>
        ///     <th width="10%">2</th><th width="10%">1</th>
        ///   </tr>
        ///   <tr>
        ///     <th width="5%">name</th>
        ///     <td width="10%">RFU</td><td width="10%">RFU</td><td width="10%">E/H_Mode</td>
        ///     <td width="10%">E/H_Ctrl</td><td width="10%">RF_WPROT<a href="#RF_WPROT_Note">(1)</a></td>
        ///     <td width="10%">RFU</td><td width="10%">RFU</td>
        ///     <td width="10%">DIS_CTRL_INV<a href="#DIS_CTRL_INV_Note">(2)</a></td>
        ///   </tr>
        ///   <tr>
        ///     <th width="5%">value</th>
        ///     <td width="10%" align="center">1</td><td align="center">1</td><td align="center">1</td>
        ///     <td align="center">1</td><td align="center">0</td><td align="center">0</td>
        ///     <td align="center">0</td><td align="center">0</td>
        ///   </tr>
        /// </table>
        /// <br/>
        /// <table width="100%" border="0" cellspacing="2" cellpadding="2">
        ///   <tr>
        ///     <td width="0%"><a name="RF_WPROT_Note"></a>(1)</td>
        ///     <td width="100%">RF_WPROT value zero cannot be restored by the RF host.</td>
        ///   </tr>
        ///   <tr>
        ///     <td><a name="DIS_CTRL_INV_Note"></a>(2)</td>
        ///     <td>When this bit is set to 1, no action is performed on the A/Invert line, the default rest behaviour
        ///     of the line is defined by the RF_WPROT bit.</td>
        ///   </tr>
        /// </table>
        /// <br/>
        /// 
        /// <b>NOTE ON USING TRANSMISSION MODES:</b><br/>
        /// This method works in addressed and nonaddressed modes only!<br/>
        /// </summary>
        /// <param name="cfg">Specifies the Configuration byte as defined above.</param>
        /// <returns>Returns the error code (<c>int</c> - greater or equal 0) or throws a
        /// <c>FeReaderDriverException</c> in case of an error.</returns>
        /// <exception cref="NORTAVIO.Core.FeReaderDriverException">Thrown when the value sent
        /// by the reader is not equal to zero.</exception>
        [Obsolete("This method is deprecated. Please use \"NORTAVIO.Core.FeReader.WriteRegister(byte, uint, byte[])\" instead.")]
        public uint WriteDOCfg(byte cfg)
        {
            try
            {
                // This writes the same configuration byte area as WriteEHCfg, through a separate
                // driver command; the value is passed through without checks.
                int ret = ((NortavioIscTagHandler_ISO15693_STM_M24LRxxER)m_THImpl).WriteDOCfg(cfg);
                if (0 > ret) throw new FeException(ErrorCode.GetErrorText(ret), ret);
                return (uint)ret;
            }
            catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
            catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }
        }
        #endregion
    }
}

using LORNEBEX.TagHandler;

namespace NORTAVIO.Core.TagHandler
{
    /// <summary>
    /// Represents an ISO15693 tag handler instance dedicated to SPECIFIC STM LRIS64K tags.<br/>
    /// <b>This class is deprecated and will be removed in the next release.</b><br/>
    /// Please use <see cref="NORTAVIO.Core.TagHandler.TH_ISO15693_STM"/> class instead.
    /// </summary>
    public class TH_ISO15693_STM_LRIS64K : TH_ISO15693_STM_M24LR64R
    {
        #region Constructor
        /// <summary>
        /// The wrapped driver object is handed to the M24LR64R base, so every inherited call casts
        /// it to NortavioIscTagHandler_ISO15693_STM_M24LR64R; this works because the LRIS64K
        /// implementation type is passed through unchanged.
        /// </summary>
        internal TH_ISO15693_STM_LRIS64K(NortavioIscTagHandler_ISO15693_STM_LRIS64K thImpl)
            : base(thImpl)
        { }
        #endregion
    }
}

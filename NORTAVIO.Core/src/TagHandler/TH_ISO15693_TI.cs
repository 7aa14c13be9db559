using LORNEBEX.TagHandler;

namespace NORTAVIO.Core.TagHandler
{
    /// <summary>
    /// Represents an ISO15693 tag handler instance dedicated to SPECIFIC TI tag family.
    /// </summary>
    public class TH_ISO15693_TI : TH_ISO15693
    {
        #region Constructor
        /// <summary>
        /// The TI implementation is passed to the ISO15693 base unchanged; this class adds no
        /// members of its own.
        /// </summary>
        internal TH_ISO15693_TI(NortavioIscTagHandler_ISO15693_TI thImpl)
            : base(thImpl)
        { }
        #endregion
    }
}

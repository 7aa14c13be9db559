using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// This class performs tag operations for ISO 15693 : EM.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_EM : NortavioIscTagHandler_ISO15693
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iscReader">LORNEBEX.isc ReaderModul</param>
        /// <param name="tabItem">LORNEBEX.isc TableItem</param>
        public NortavioIscTagHandler_ISO15693_EM(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, (UInt32)NortavioTagHandlerType.ISO15693_EM, tabItem)
        { 
            // Only the tag name differs from the ISO 15693 base, and every command is inherited.
            tagName = "ISO 15693 : EM";
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iscReader">LORNEBEX.isc ReaderModul</param>
        /// <param name="tagHandlerType">LORNEBEX.isc.NortavioIscTagHandlerType</param>
        /// <param name="tabItem">LORNEBEX.isc TableItem</param>
        internal NortavioIscTagHandler_ISO15693_EM(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : EM";
        }
    }
}

using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// This class handles NXP ISO15693 transponders.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_NXP : NortavioIscTagHandler_ISO15693
    {
        public NortavioIscTagHandler_ISO15693_NXP(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, (UInt32)NortavioTagHandlerType.ISO15693_NXP, tabItem)
        { 
            // Only the tag name differs from the ISO 15693 base.
            tagName = "ISO 15693 : NXP";
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iscReader">LORNEBEX.isc ReaderModul</param>
        /// <param name="tagHandlerType">LORNEBEX.isc.NortavioIscTagHandlerType</param>
        /// <param name="tabItem">LORNEBEX.isc TableItem</param>
        internal NortavioIscTagHandler_ISO15693_NXP(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : NXP";
        }
    }
}

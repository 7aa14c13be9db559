using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents the ISO 14443-2 STM SRIxxx
    /// handler for
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_2_STM_SRIxxx:
        NortavioIscTagHandler_ISO14443_2
    {
        /// <summary>
        /// Handler type 33; the name is fixed to Type B regardless of the table item.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_2_STM_SRIxxx(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 33, tabItem)
        {
            tagName = "ISO 14443-2 Type B : STM SRIxxx";
        }//public NortavioIscTagHandler_ISO14443_2_STM_SRIxxx(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_2_STM_SRIxxx(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 14443-2 Type B : STM SRIxxx";
        }//internal NortavioIscTagHandler_ISO14443_2_STM_SRIxxx(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

    }//public class NortavioIscTagHandler_ISO14443_2_STM_SRIxxx: NortavioIscTagHandler_ISO14443_2
}

using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents the ISO 14443-2
    /// handler for
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_2:
        NortavioIscTagHandler_ISO14443
    {
        /// <summary>
        /// Handler type 30 marks this ISO 14443-2 level; subclasses pass their own number through
        /// the internal constructor.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_2(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 30, tabItem)
        {
            // Types other than 4 and 5 keep the name inherited from the ISO 14443 base
            // constructor.
            if (tabItem.transponderType == 4)
            {
                tagName = "ISO 14443-2 Type A";
            }
            else if (tabItem.transponderType == 5)
            {
                tagName = "ISO 14443-2 Type B";
            }
        }//public NortavioIscTagHandler_ISO14443_2(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_2(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            if (tabItem.transponderType == 4)
            {
                tagName = "ISO 14443-2 Type A";
            }
            else if (tabItem.transponderType == 5)
            {
                tagName = "ISO 14443-2 Type B";
            }
        }//internal NortavioIscTagHandler_ISO14443_2(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

    }//public class NortavioIscTagHandler_ISO14443_2: NortavioIscTagHandler_ISO14443
}

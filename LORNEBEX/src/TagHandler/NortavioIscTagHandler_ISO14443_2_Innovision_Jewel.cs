using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents the ISO 14443-2 Innovision Jewel
    /// handler for
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_2_Innovision_Jewel:
        NortavioIscTagHandler_ISO14443_2
    {
        /// <summary>
        /// Handler type 31; the name is fixed to Type A whatever transponder type the table item
        /// holds.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_2_Innovision_Jewel(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 31, tabItem)
        {
            // Overrides the name the base constructors set from the transponder type.
            tagName = "ISO 14443-2 Type A : Innovision Jewel";
        }//public NortavioIscTagHandler_ISO14443_2_Innovision_Jewel(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_2_Innovision_Jewel(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 14443-2 Type A : Innovision Jewel";
        }//internal NortavioIscTagHandler_ISO14443_2_Innovision_Jewel(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

    }//public class NortavioIscTagHandler_ISO14443_2_Innovision_Jewel: NortavioIscTagHandler_ISO14443_2
}

using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents the ISO 14443
    /// handler for
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443:
        NortavioIscTagHandler
    {
        /// <summary>
        /// The base class receives handler type 20; derived classes reach the internal constructor
        /// instead so their own type number is kept.
        /// </summary>
        public NortavioIscTagHandler_ISO14443(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 20, tabItem)
        {
            // Only transponder types 4 and 5 rename the tag; any other type keeps the name set by
            // the base class.
            if (tabItem.transponderType == 4)
            {
                tagName = "ISO 14443 Type A";
            }
            else if (tabItem.transponderType == 5)
            {
                tagName = "ISO 14443 Type B";
            }
        }//public NortavioIscTagHandler_ISO14443(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            // Same naming rule as the public constructor, applied when a subclass supplies its own
            // handler type.
            if (tabItem.transponderType == 4)
            {
                tagName = "ISO 14443 Type A";
            }
            else if (tabItem.transponderType == 5)
            {
                tagName = "ISO 14443 Type B";
            }
        }//internal NortavioIscTagHandler_ISO14443(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

        /// <summary>
        /// Returns manufacturer name
        /// </summary>
        /// <returns>Manufacturer name</returns>
        public string GetManufacturerName()
        {
            // The Type A manufacturer lookup is used whatever the transponder type, including Type
            // B tags.
            return tabItem.GetISO14443AManufacturer();
        }//public string GetManufacturerName()

    }//public class NortavioIscTagHandler_ISO14443: NortavioIscTagHandler
}

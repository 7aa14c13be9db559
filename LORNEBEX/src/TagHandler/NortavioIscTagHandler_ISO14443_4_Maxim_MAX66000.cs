/*
 * Handles the Maxim MAX66000 tag, adding no commands of its own to the base Maxim handler. Its
 * public constructor registers it under reader-table label 61, and both constructors set its tag
 * name.
 */
using System;

namespace LORNEBEX.TagHandler
{
    public class NortavioIscTagHandler_ISO14443_4_Maxim_MAX66000 : NortavioIscTagHandler_ISO14443_4_Maxim
    {
        public NortavioIscTagHandler_ISO14443_4_Maxim_MAX66000
            (
            NortavioIscReader iscReader,
            NortavioIsoTableItem tabItem
            )
            : base(iscReader, LABEL_READER_TABLE_ISO14443_4_MAXIM_MAX66000, tabItem)
        {
            this.tagName = "ISO 14443 Type B : Maxim MAX66000";
        }


        /// <summary>
        /// Lets a further subclass choose its own label while keeping this name.
        /// </summary>
        internal NortavioIscTagHandler_ISO14443_4_Maxim_MAX66000
            (
            NortavioIscReader iscReader,
            uint tagHandlerType,
            NortavioIsoTableItem tabItem
            )
            : base(iscReader, tagHandlerType, tabItem)
        {
            this.tagName = "ISO 14443 Type B : Maxim MAX66000";
        }
    }
}

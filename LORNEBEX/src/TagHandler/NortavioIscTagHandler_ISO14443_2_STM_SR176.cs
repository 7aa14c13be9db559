using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents the ISO 14443-2 STM ST SR176
    /// handler for
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_2_STM_SR176:
        NortavioIscTagHandler_ISO14443_2
    {
        /// <summary>
        /// Handler type 32; the name is fixed to Type B whatever transponder type the table item
        /// holds.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_2_STM_SR176(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 32, tabItem)
        {
            tagName = "ISO 14443-2 Type B : STM SR176";
        }//public NortavioIscTagHandler_ISO14443_2_STM_SR176(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_2_STM_SR176(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 14443-2 Type B : STM SR176";
        }//internal NortavioIscTagHandler_ISO14443_2_STM_SR176(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
    }//public class NortavioIscTagHandler_ISO14443_2_STM_SR176: NortavioIscTagHandler_ISO14443_2
}

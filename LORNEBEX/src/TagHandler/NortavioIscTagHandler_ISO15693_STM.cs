/*
 * Generic STM handler. The constructors register either the type code 0xE0020000 or a
 * caller-supplied code with the ISO 15693 base, and set the display name.
 */
namespace LORNEBEX.TagHandler
{
    public class NortavioIscTagHandler_ISO15693_STM : NortavioIscTagHandler_ISO15693
    {
        #region Constructors
        public NortavioIscTagHandler_ISO15693_STM(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            :
            base(iscReader, 0xE0020000u, tabItem)
        {
            tagName = "ISO 15693 : STM";
        }

        /// <summary>
        /// The STM tag subclasses call this to pass their own type code.
        /// </summary>
        internal NortavioIscTagHandler_ISO15693_STM(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            :
            base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : STM";
        }

        #endregion
    }
}

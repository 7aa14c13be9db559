/*
 * Reuses the M24LR64-R handler unchanged for LRIS64K tags and changes only the display name.
 */
namespace LORNEBEX.TagHandler
{
    public class NortavioIscTagHandler_ISO15693_STM_LRIS64K : NortavioIscTagHandler_ISO15693_STM_M24LR64R
    {
        /// <summary>
        /// Sends 0xE00202C0 through the M24LR64-R internal constructor, which is the same code that
        /// class uses for itself, so the two handlers differ only in tagName.
        /// </summary>
        public NortavioIscTagHandler_ISO15693_STM_LRIS64K(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            :
            base(iscReader, 0xE00202C0u, tabItem)
        {
            tagName = "ISO 15693 : STM LRIS64K";
        }

        internal NortavioIscTagHandler_ISO15693_STM_LRIS64K(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            :
            base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 15693 : STM LRIS64K";
        }
    }
}

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents the ISO 14443-3 ASK CTx
    /// handler for
    /// LORNEBEX xPro-compatible readers
    /// </summary>
    public class NortavioIscTagHandler_ISO14443_3_ASK_CTx:
        NortavioIscTagHandler_ISO14443_3
    {
        /// <summary>
        /// Handler type 47 identifies this tag family.
        /// </summary>
        public NortavioIscTagHandler_ISO14443_3_ASK_CTx(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 47, tabItem)
        {
            tagName = "ISO 14443-3 ASK CTx";
        }//public NortavioIscTagHandler_ISO14443_3_ASK_CTx(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)

        // for internal purposes
        internal NortavioIscTagHandler_ISO14443_3_ASK_CTx(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            tagName = "ISO 14443-3 ASK CTx";
        }//internal NortavioIscTagHandler_ISO14443_3_ASK_CTx(NortavioIscReader iscReader, uint tagHandlerType, NortavioIsoTableItem tabItem)

        /// <summary>
        /// Returns the product code from a transponder.
        /// </summary>
        /// <returns>Product Code</returns>
        public byte GetProductCode()
        {
            // The code getters below only read cached table values and send nothing to the reader.
            return tabItem.productCode;
        }//public byte GetProductCode()

        /// <summary>
        /// Returns the fabrication code from a transponder.
        /// </summary>
        /// <returns>Fabrication Code</returns>
        public byte GetFabCode()
        {
            return tabItem.fabCode;
        }//public byte GetFabCode()

        /// <summary>
        /// Returns the application code from a transponder.
        /// </summary>
        /// <returns>Application Code</returns>
        public byte GetAppCode()
        {
            return tabItem.appCode;
        }//public byte GetAppCode()

        /// <summary>
        /// Returns the embedder code from a transponder.
        /// </summary>
        /// <returns>Embedder Code</returns>
        public byte GetEmbedderCode()
        {
            return tabItem.embedderCode;
        }//public byte GetEmbedderCode()

    }//public class NortavioIscTagHandler_ISO14443_3_ASK_CTx: NortavioIscTagHandler_ISO14443_3
}

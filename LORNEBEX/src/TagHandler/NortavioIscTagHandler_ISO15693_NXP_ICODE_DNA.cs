using System;

namespace LORNEBEX.TagHandler
{
    /// <summary>
    /// Represents a tag handler class for ISO15693 NXP ICODE DNA.
    /// </summary>
    public class NortavioIscTagHandler_ISO15693_NXP_ICODE_DNA : NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iscReader">Reference to an instance of the class <see cref="NortavioIscReader" />.</param>
        /// <param name="tabItem">Reference to an instance of the class <see cref="NortavioIsoTableItem" />.</param>
        public NortavioIscTagHandler_ISO15693_NXP_ICODE_DNA(NortavioIscReader iscReader, NortavioIsoTableItem tabItem)
            : base(iscReader, 0xE0040118, tabItem)
        {
            // The handler type passed to the base is 0xE0040118; derived handlers use the internal
            // constructor to pass their own type instead.
            tagName = "ISO 15693 : NXP I-Code DNA";
        }

        /// <summary>
        /// Constructor for internal use.
        /// </summary>
        /// <param name="iscReader">Reference to an instance of the class <see cref="NortavioIscReader" />.</param>
        /// <param name="tagHandlerType">Handler type of a derived class.</param>
        /// <param name="tabItem">Reference to an instance of the class <see cref="NortavioIsoTableItem" />.</param>
        internal NortavioIscTagHandler_ISO15693_NXP_ICODE_DNA(NortavioIscReader iscReader, 
                                                          uint tagHandlerType, 
                                                          NortavioIsoTableItem tabItem)
            : base(iscReader, tagHandlerType, tabItem)
        {
            // Derived classes that call this constructor overwrite tagName again in their own
            // constructor body, because the base body runs first.
            tagName = "ISO 15693 : NXP I-Code DNA";
        }

		/// <summary>
		/// Enables EAS protection by password.
		/// </summary>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int PasswordProtectEAS()
        { 
            // The base member is protected, so this new public member is what exposes the command
            // on this tag type; it does not override, so a call through a base-typed reference
            // cannot reach it.
            return base.PasswordProtectEAS(); 
        }

        /// <summary>
        /// Enables AFI protection by password.
        /// </summary>
        // <returns>0 if successful, or an error code otherwise.</returns>
        public new int PasswordProtectAFI()
        {
            // PasswordProtectAFI sends the same command byte as PasswordProtectEAS and differs
            // only in the first request byte being 0x10 instead of 0x00.
            return base.PasswordProtectAFI();
        }

        /// <summary>
        /// Protect EAS_ID against any tampering.
        /// </summary>
        /// <param name="EASID">Eight-character string containing the EAS ID.</param>
        /// <returns>0 if successful (Read Fail otherwise).</returns>
        public new int WriteEASID(string EASID)
        {
            return base.WriteEASID(EASID);
        }

        /// <summary>
        /// Identifies the NXP-specific system information of a tag.
        /// </summary>
        /// <param name="pointer">Contains a pointer for the memory configuration.</param>
        /// <param name="cond">Contains a condition byte.</param>
        /// <param name="lockBits">Contains the lock bits.</param>
        /// <param name="featureFlags">Contains the feature flags.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int GetNxpSystemInformation(out byte pointer, out byte cond, out byte lockBits, out int featureFlags)
        {
            // On any non-zero return all four out values stay 0, so callers must check the return
            // code before using them.
            return base.GetNxpSystemInformation(out pointer, out cond, out lockBits, out featureFlags);
        }

        /// <summary>
        /// Requests a 16 bit random number from the tag. 
        /// </summary>
        /// <param name="RandomNo">Buffer for receiving the random number.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int GetRandomNumber(out byte[] RandomNo)
        { 
            // On failure RandomNo is null, not an empty array.
            return base.GetRandomNumber(out RandomNo); 
        }

        /// <summary>
        /// Protects pages from being read.
        /// </summary>
        /// <param name="pageNumber">Number of page to be protected.</param>
        /// <param name="protectionStatus">Indicates protection status for user memory pages.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int ProtectPage(byte pageNumber, byte protectionStatus)
        {
            // Both bytes are sent to the tag unchecked; range rules are left to the tag and
            // reader.
            return base.ProtectPage(pageNumber, protectionStatus);
        }

        /// <summary>
        /// Locks the protection condition.
        /// </summary>
        /// <param name="pageNumber">Number of page whose protection state is to be locked.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int LockPageProtectionCondition(byte pageNumber)
        {
            // The page number goes into the same request field that ProtectPage uses.
            return base.LockPageProtectionCondition(pageNumber);
        }

        /// <summary>
        /// Reads back a 256-bit ECDSA signature.
        /// </summary>
        /// <param name="signature">Buffer for receiving a 256 bit ECDSA signature.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int ReadSignature(out byte[] signature)
        {
            // On success the array is decoded from the first 64 hex characters of the response,
            // which gives 32 bytes; otherwise it is null.
            return base.ReadSignature(out signature); 
        }

        /// <summary>
        /// Returns the content of a configuration block of a tag.
        /// </summary>
        /// <param name="blockAddr">Block address of first block to be returned as configuration data.</param>
        /// <param name="numOfBlocks">Number of blocks to be returned as configuration data.</param>
        /// <param name="data">Buffer for user data with the requested length </param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int ReadConfig(byte blockAddr, byte numOfBlocks, out byte[] data)
        {
            // data stays null on error, and a tag error status leaves it null as well.
            return base.ReadConfig(blockAddr, numOfBlocks, out data); 
        }

        /// <summary>
        /// Writes data to the configuration block of a tag.
        /// </summary>
        /// <param name="blockAddr">Block address of the configuration block to be written.</param>
        /// <param name="data">Pointer to the data to be written to the transparent portion of that tag.</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int WriteConfig(byte blockAddr, byte[] data)
        {
            // Only data[0] to data[3] are sent, so data must hold at least four bytes or the copy
            // loop throws.
            return base.WriteConfig(blockAddr, data);
        }

        /// <summary>
        /// Sets number of random bits used in response to INVENTORY command 'INITIATE' for tag type ICODE DNA. 
        /// </summary>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        public new int PickRandomID()
        {
            // Unlike the SetData-based commands, this path sets ISOErrorCode only when the tag
            // reports an error, so an older value can remain after a success.
            return base.PickRandomID();
        }
    } // class NortavioIscTagHandler_ISO15693_NXP_ICODE_DNA 
} // namespace LORNEBEX.TagHandler

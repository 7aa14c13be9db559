/*
 * Lists the ISO 15693 and Innovatron handler types as a uint enum. Each member is defined by a
 * TYPE_* constant of NortavioIscTagHandler, so casting a member to uint gives exactly that
 * constant's value.
 */
namespace LORNEBEX
{
    /// <summary>
    /// Tag handler types passed by the handler constructors (the TYPE_* values of
    /// NortavioIscTagHandler).
    /// </summary>
    public enum NortavioTagHandlerType : uint
    {
        /// <summary>
        /// Members carry no numbers of their own, so if two constants share a value, their members
        /// become aliases of each other.
        /// </summary>
        ISO14443_Innovatron       = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_INNOVATRON,
        ISO15693                  = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693,
        ISO15693_EM               = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_EM,
        ISO15693_EM_4034          = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_EM_4034,
        ISO15693_Fujitsu          = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_Fujitsu,
        ISO15693_Fujitsu_MB89R1xx = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_Fujitsu_MB89R1xx,
        ISO15693_Infineon         = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_Infineon,
        ISO15693_Infineon_my_d    = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_Infineon_my_d,
        ISO15693_NXP              = LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_NXP
    }
}

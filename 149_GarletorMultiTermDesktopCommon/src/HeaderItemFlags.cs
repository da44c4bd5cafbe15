namespace Garletor.MultiTerm.Desktop.Common
{
    public enum HeaderItemFlags : int
    {
        /// <summary>
        /// HDI_WIDTH and HDI_HEIGHT share the value 0x0001, so a mask cannot tell them apart. The
        /// members are bits combined into the HDITEM mask.
        /// </summary>
        HDI_WIDTH = 0x0001,
        HDI_HEIGHT = 0x0001,
        HDI_TEXT = 0x0002,
        HDI_FORMAT = 0x0004, // used to specify header justification, type, and order
        HDI_LPARAM = 0x0008,
        HDI_BITMAP = 0x0010, // used to specify an icon in the header
        HDI_IMAGE = (0x0020),
        HDI_DI_SETITEM = (0x0040), // if set, image is updated. if not set, image request is made using HDN_DISPINFO notifications
        HDI_ORDER = (0x0080),
    }
}

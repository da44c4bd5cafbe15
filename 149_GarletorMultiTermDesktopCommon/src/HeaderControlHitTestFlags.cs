/*
 * Bits reported in HD_HITTESTINFO.flags for a header hit test.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    //<URL>
    //See <see href="http://msdn.microsoft.com/library/en-us/shellcc/platform/commctls/header/structures/hd_hittestinfo.asp?frame=true">MSDN Documentation</see>
    //</URL> for the flags
    public enum HeaderControlHitTestFlags : uint
    {
        HHT_NOWHERE = 0x0001,
        HHT_ONHEADER = 0x0002,
        HHT_ONDIVIDER = 0x0004,
        HHT_ONDIVOPEN = 0x0008,

        /// <summary>
        /// Outside-the-control bits can combine, e.g. 0x0900 means above and to the left.
        /// </summary>
        HHT_ABOVE = 0x0100,
        HHT_BELOW = 0x0200,
        HHT_TORIGHT = 0x0400,
        HHT_TOLEFT = 0x0800,
    }
}

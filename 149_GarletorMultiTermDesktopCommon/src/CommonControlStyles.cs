/*
 * Win32 common-control style bits for alignment and resizing.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum CommonControlStyles : int
    {
        CCS_TOP = 0x00000001,
        CCS_NOMOVEY = 0x00000002,
        CCS_BOTTOM = 0x00000003,
        CCS_NORESIZE = 0x00000004,
        CCS_NOPARENTALIGN = 0x00000008,
        CCS_ADJUSTABLE = 0x00000020,
        CCS_NODIVIDER = 0x00000040,
        CCS_VERT = 0x00000080,
        /// <summary>
        /// Vertical variants OR CCS_VERT (0x80) onto a horizontal style, e.g. CCS_LEFT = 0x80 | 0x1
        /// = 0x81.
        /// </summary>
        CCS_LEFT = (0x00000080 | CCS_TOP),
        CCS_RIGHT = (0x00000080 | CCS_BOTTOM),
        CCS_NOMOVEX = (0x00000080 | CCS_NOMOVEY),
    }
}

/*
 * LVITEM mask bits naming which list-view item fields are valid, combinable by OR.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum ListViewItemFlags : int
    {
        LVIF_TEXT = 0x0001,
        LVIF_IMAGE = 0x0002,
        LVIF_PARAM = 0x0004,
        LVIF_STATE = 0x0008,
        LVIF_INDENT = 0x0010,
        LVIF_NORECOMPUTE = 0x0800,
    }
}

/*
 * List-view message numbers offset from LVM_FIRST; e.g. LVM_GETITEMTEXTW is 0x1073.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum ListViewMessages : int
    {
        LVM_FIRST = 0x1000,
        LVM_GETSUBITEMRECT = (LVM_FIRST + 56),
        LVM_GETITEMSTATE = (LVM_FIRST + 44),
        LVM_GETITEMTEXTW = (LVM_FIRST + 115),
    }
}

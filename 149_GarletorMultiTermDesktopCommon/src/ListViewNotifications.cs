/*
 * List-view notification codes below LVN_FIRST; LVN_GETDISPINFOW is -177.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum ListViewNotifications : int
    {
        LVN_FIRST = 0 - 100,
        LVN_GETDISPINFOW = (LVN_FIRST - 77),
        LVN_SETDISPINFOA = (LVN_FIRST - 51),
    }
}

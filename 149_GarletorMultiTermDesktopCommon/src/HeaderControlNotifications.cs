/*
 * Header notification codes count down from HDN_FIRST; e.g. HDN_ITEMCLICKW is -322.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum HeaderControlNotifications : int
    {
        HDN_FIRST = 0 - 300,
        HDN_BEGINTRACKW = (HDN_FIRST - 26),
        HDN_ENDTRACKW = (HDN_FIRST - 27),
        HDN_ITEMCLICKW = (HDN_FIRST - 22),
    }
}

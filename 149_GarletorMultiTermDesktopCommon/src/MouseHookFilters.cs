/*
 * Win32 message-filter hook codes.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum MouseHookFilters : int
    {
        MSGF_DIALOGBOX = 0,
        /// <summary>
        /// Implicit value 1; MSGF_MENU follows as 2.
        /// </summary>
        MSGF_MESSAGEBOX,
        MSGF_MENU,
        MSGF_SCROLLBAR = 5,
        MSGF_NEXTWINDOW = 6,
    }
}

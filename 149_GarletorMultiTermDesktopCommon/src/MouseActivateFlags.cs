/*
 * Replies to WM_MOUSEACTIVATE: activate or not, optionally discarding the click.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum MouseActivateFlags : int
    {
        MA_ACTIVATE = 1,
        MA_ACTIVATEANDEAT = 2,
        MA_NOACTIVATE = 3,
        MA_NOACTIVATEANDEAT = 4,
    }
}

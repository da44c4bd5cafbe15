/*
 * Identifiers of Win32 predefined system cursors, stored as unsigned values.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum CursorType : uint
    {
        IDC_ARROW = 32512,
        IDC_IBEAM = 32513,
        IDC_WAIT = 32514,
        IDC_CROSS = 32515,
        IDC_UPARROW = 32516,
        IDC_SIZE = 32640,
        IDC_ICON = 32641,
        IDC_SIZENWSE = 32642,
        IDC_SIZENESW = 32643,
        IDC_SIZEWE = 32644,
        IDC_SIZENS = 32645,
        IDC_SIZEALL = 32646,
        /// <summary>
        /// The sequence skips 32647, so values are not contiguous; don't iterate by incrementing.
        /// </summary>
        IDC_NO = 32648,
        IDC_HAND = 32649,
        IDC_APPSTARTING = 32650,
        IDC_HELP = 32651,
    }
}

using System;
using System.Runtime.InteropServices;

namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// Windows messages the list's controls send to each other.
    /// </summary>
    public enum Msg
    {
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202
    }

    /// <summary>
    /// The Windows calls the list's controls make.
    /// </summary>
    public static class WindowsAPI
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, Msg msg, int wParam, int lParam);
    }
}

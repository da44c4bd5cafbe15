using System;
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Behaviors
{
    /// <summary>
    /// Platform Invocation (P-Invoke) family of methods to interface with unmanaged code.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Used to access the Window's system menu.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// Track the menu items.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern int TrackPopupMenuEx(IntPtr hmenu, uint fuFlags, int x, int y, IntPtr hwnd, IntPtr lptpm);

        /// <summary>
        /// User to post a message.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern IntPtr PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Used to enable a menu item.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        /// <summary>
        /// Modifies an attribute of the specified window.
        /// The function also sets a value at the specified offset in the extra window memory.
        /// </summary>
        /// <param name="hWnd">
        /// Handle to the window and, indirectly, the class to which the window belongs.
        /// </param>
        /// <param name="nIndex">
        /// Specifies the zero-based offset to the value to be set.
        /// </param>
        /// <param name="dwNewLong">
        /// Specifies the replacement value.
        /// </param>
        /// <returns>
        /// If the function succeeds, the return value is the previous value of the specified 32-bit
        /// integer.
        /// If the function fails, the return value is zero. To get extended error information
        /// , call GetLastError.
        /// </returns>
        [DllImport("user32.dll")]
        internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}

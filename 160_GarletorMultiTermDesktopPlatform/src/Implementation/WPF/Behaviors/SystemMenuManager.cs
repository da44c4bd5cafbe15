using System;
using System.Windows;
using System.Windows.Interop;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Behaviors
{
    public static class SystemMenuManager
    {
        /// <summary>
        /// Shows the window's system menu with size, minimize, maximize and restore greyed, then
        /// forwards any chosen command as WM_SYSCOMMAND. The location is in screen coordinates.
        /// </summary>
        public static void ShowMenu(Window targetWindow, Point menuLocation)
        {
            if (targetWindow == null) throw new ArgumentNullException("targetWindow");

            // Get the window coordinates.
            int x, y;

            try
            {
                // Rounds to nearest with ties to even, e.g. 12.5 becomes 12; NaN or values beyond
                // the Int32 range throw OverflowException.
                x = Convert.ToInt32(menuLocation.X);
                y = Convert.ToInt32(menuLocation.Y);
            }
            catch (OverflowException)
            {
                // Default to top-left corner.
                x = 0;
                // Both coordinates are reset even if only one overflowed.
                y = 0;
            }

            const UInt32 WM_SYSCOMMAND = 0x112;
            // The menu returns the chosen command id instead of sending it, so zero means it was
            // dismissed.
            const UInt32 TPM_RETURNCMD = 0x0100;
            const UInt32 TPM_LEFTALIGN = 0x0000;
            const UInt32 SC_SIZE = 0xF000;
            const UInt32 SC_MAXIMIZE = 0xF030;
            const UInt32 SC_MINIMIZE = 0xF020;
            const UInt32 SC_RESTORE = 0xF120;
            const UInt32 MF_BYCOMMAND = 0x00000000;
            const UInt32 MF_GRAYED = 0x00000002;

            // Get the handle to the window.
            var windowInteropHelper = new WindowInteropHelper(targetWindow);
            // The window must already be shown; before its source exists the handle is
            // IntPtr.Zero.
            IntPtr windowHandle = windowInteropHelper.Handle;

            // Get the Menu handle of the window.
            IntPtr systemMenu = NativeMethods.GetSystemMenu(windowHandle, false);

            // Greying applies to the window's own system menu, not just this popup.
            NativeMethods.EnableMenuItem(systemMenu, SC_MAXIMIZE, MF_BYCOMMAND | MF_GRAYED);
            NativeMethods.EnableMenuItem(systemMenu, SC_MINIMIZE, MF_BYCOMMAND | MF_GRAYED);
            NativeMethods.EnableMenuItem(systemMenu, SC_RESTORE, MF_BYCOMMAND | MF_GRAYED);
            NativeMethods.EnableMenuItem(systemMenu, SC_SIZE, MF_BYCOMMAND | MF_GRAYED);

            // Show the system menu.
            int menuItem = NativeMethods.TrackPopupMenuEx(systemMenu, TPM_RETURNCMD | TPM_LEFTALIGN, x, y, windowHandle, IntPtr.Zero);

            // Check if any menu item was selected.
            if (menuItem == 0) return;

            // If a menu item was selected, sent a WM_SYSCOMMAND message to the window.
            NativeMethods.PostMessage(windowHandle, WM_SYSCOMMAND, new IntPtr(menuItem), IntPtr.Zero);
        }
    }
}

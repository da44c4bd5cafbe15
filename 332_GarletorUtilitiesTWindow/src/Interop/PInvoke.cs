/*
 * Declares the Win32 functions TWindow calls directly, with the enums their parameters take. The
 * foreground, thread-input, show-window and system-parameter calls serve bringing a window to the
 * front. GetWindowTextLength and GetWindowText read a window title. The two clipboard calls
 * register and unregister a window for WM_CLIPBOARDUPDATE.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Garletor.Utilities.TWindow.Interop
{
    /// <summary>
    /// The user32 and kernel32 calls TWindow brings itself to the front with, reads the foreground
    /// window's title with and listens to the clipboard through.
    /// </summary>
    internal static class PInvoke
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// The process ID pointer is optional in Win32, so callers may pass IntPtr.Zero and use
        /// only the returned thread ID.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr processId);

        [DllImport("kernel32.dll")]
        public static extern uint GetCurrentThreadId();

        /// <summary>
        /// Win32 expects each attach with attach true to be undone later by the same call with
        /// attach false.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, [MarshalAs(UnmanagedType.Bool)] bool attach);

        /// <summary>
        /// SetLastError lets a false result be explained through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SystemParametersInfo(SPI action, uint param, uint vparam, SPIF winIni);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ShowWindow(IntPtr hWnd, ShowWindowCommands command);

        /// <summary>
        /// Posts the command to the window's own thread and returns without waiting, unlike
        /// ShowWindow.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ShowWindowAsync(IntPtr hWnd, ShowWindowCommands command);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        /// <summary>
        /// maxCount includes the terminating null, so the builder should hold GetWindowTextLength
        /// plus one characters. The return is the number of characters copied, 0 for an empty title
        /// or a failure.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);

        /// <summary>
        /// The window handle must stay valid until RemoveClipboardFormatListener is called for it;
        /// failures set the last Win32 error.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool AddClipboardFormatListener(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool RemoveClipboardFormatListener(IntPtr hWnd);
    }

    /// <summary>
    /// SystemParametersInfo actions.
    /// </summary>
    internal enum SPI : uint
    {
        SPI_SETFOREGROUNDLOCKTIMEOUT = 0x2001
    }

    /// <summary>
    /// SystemParametersInfo flags: write the setting to the user profile, tell the other windows.
    /// </summary>
    [Flags]
    internal enum SPIF : uint
    {
        /// <summary>
        /// Flags combine; None applies the change without writing it to the profile or notifying
        /// other windows.
        /// </summary>
        None = 0,
        SPIF_UPDATEINIFILE = 0x01,
        SPIF_SENDCHANGE = 0x02
    }

    /// <summary>
    /// ShowWindow commands.
    /// </summary>
    internal enum ShowWindowCommands
    {
        Hide = 0,
        Normal = 1
    }
}

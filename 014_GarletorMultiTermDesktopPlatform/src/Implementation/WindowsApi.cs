using System;
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    /// <summary>
    /// The Windows calls the platform makes. Where the system has no user32 (Mono on Linux) a call
    /// does nothing and reports that no message was posted.
    /// </summary>
    internal static class WindowsApi
    {
        public const int WM_KEYDOWN = 0x0100;

        [DllImport("user32.dll", EntryPoint = "PostMessage", SetLastError = true)]
        private static extern bool PostMessageNative(IntPtr hWnd, int msg, int wParam, int lParam);

        public static bool PostMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            try
            {
                return PostMessageNative(hWnd, msg, wParam, lParam);
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }
    }
}

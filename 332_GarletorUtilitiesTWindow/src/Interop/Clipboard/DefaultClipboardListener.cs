using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace Garletor.Utilities.TWindow.Interop.Clipboard
{
    /// <summary>
    /// Listens to the clipboard through a message-only window that Windows tells of each change
    /// (WM_CLIPBOARDUPDATE), and raises <see cref="ClipboardContentChanged"/> with the new content.
    /// </summary>
    public class DefaultClipboardListener : IDisposable
    {
        private const int WM_CLIPBOARDUPDATE = 0x031D;
        private static readonly IntPtr HWND_MESSAGE = new IntPtr(-3);

        private readonly HwndSource _window;

        public DefaultClipboardListener()
        {
            _window = new HwndSource(new HwndSourceParameters("TWindowClipboardListener") { ParentWindow = HWND_MESSAGE });
            _window.AddHook(WndProc);
            PInvoke.AddClipboardFormatListener(_window.Handle);
        }

        public event EventHandler<ClipboardEventArgs> ClipboardContentChanged;

        public void Dispose()
        {
            PInvoke.RemoveClipboardFormatListener(_window.Handle);
            _window.RemoveHook(WndProc);
            _window.Dispose();
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_CLIPBOARDUPDATE)
            {
                ClipboardContentChanged?.Invoke(this, new ClipboardEventArgs(ReadClipboard()));
                handled = true;
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// The program that changed the clipboard may still hold it open; reading then fails.
        /// </summary>
        private static System.Windows.IDataObject ReadClipboard()
        {
            try
            {
                return System.Windows.Clipboard.GetDataObject();
            }
            catch (COMException)
            {
                return null;
            }
        }
    }
}

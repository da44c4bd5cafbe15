using System.Windows;
using System.Windows.Interop;
using Garletor.Platform.UI.Dialogs;

namespace Garletor.Platform.UI.Helpers
{
    /// <summary>
    /// A WPF window as the owner of Windows Forms dialogs: its handle wrapped in a window the caller owns (no window
    /// before the WPF window has a handle).
    /// </summary>
    public class WpfOwnerAdapter
    {
        private readonly Window _window;

        public WpfOwnerAdapter(Window window)
        {
            _window = window;
        }

        public IDisposableWin32Window Get()
        {
            var owner = new DisposableNativeWindow();
            owner.AssignHandle(new WindowInteropHelper(_window).Handle);
            return owner;
        }
    }
}

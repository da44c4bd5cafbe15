/*
 * A WPF dialog window that takes its owner from the given parent, or from the handle returned by
 * ApplicationInstance.GetActiveForm() when the parent is null. Once its native handle exists, it
 * removes the minimize and maximize buttons, and a button click sets DialogResult to true.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace OpenAI.Provider.View
{
    public partial class AppendModelWindow : Window
    {
        private const int GWL_STYLE = -16;
        private const int WS_MAXIMIZEBOX = 0x10000;
        private const int WS_MINIMIZEBOX = 0x20000;

        private IntPtr _windowHandle;

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        public AppendModelWindow(Window parentWindow)
        {
            InitializeComponent();

            if (parentWindow == null)
            {
                var interopHelper = new WindowInteropHelper(this);
                // WindowInteropHelper.Owner lets a native window handle own this WPF window when
                // there is no WPF parent to assign.
                interopHelper.Owner = ApplicationInstance.GetActiveForm().Handle;
            }
            else
            {
                Owner = parentWindow;
            }

            // The native handle exists only from SourceInitialized onward, so the style change
            // waits for this event.
            SourceInitialized += MainWindow_SourceInitialized;
        }

        private void MainWindow_SourceInitialized(object sender, EventArgs e)
        {
            _windowHandle = new WindowInteropHelper(this).Handle;
            DisableWindowButtons();
        }

        protected void DisableWindowButtons()
        {
            // Guards against being called before SourceInitialized, when there is still no handle
            // to change.
            if (_windowHandle == IntPtr.Zero)
            {
                throw new InvalidOperationException("The window has not yet been completely initialized");
            }

            // Clears only the two button bits and keeps every other style bit; for example, a
            // style of 0x30000 becomes 0.
            SetWindowLong(_windowHandle, GWL_STYLE, GetWindowLong(_windowHandle, GWL_STYLE) & ~WS_MAXIMIZEBOX & ~WS_MINIMIZEBOX);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog, and ShowDialog then
            // returns true.
            DialogResult = true;
        }
    }
}

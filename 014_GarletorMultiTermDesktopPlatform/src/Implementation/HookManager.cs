/*
 * Turns the key messages of the message loop into KeyDown and KeyUp events on one shared instance.
 * The first read of Instance creates that instance and registers it with
 * Application.AddMessageFilter, which attaches it to the calling thread's message loop.
 * Subscribers see both plain and system key presses.
 */
using System;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    /// <summary>
    /// Reports the keys pressed and released anywhere in the application's windows, by filtering the
    /// messages of the application's message loop. The messages always go on to their window.
    /// </summary>
    internal sealed class HookManager : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;

        private static readonly Lazy<HookManager> _instance = new Lazy<HookManager>(() =>
        {
            var manager = new HookManager();
            Application.AddMessageFilter(manager);
            return manager;
        });

        private HookManager()
        {
        }

        public static HookManager Instance
        {
            get { return _instance.Value; }
        }

        public event KeyEventHandler KeyDown;

        public event KeyEventHandler KeyUp;

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                case WM_SYSKEYDOWN:
                    KeyDown?.Invoke(this, new KeyEventArgs(KeyData(m)));
                    break;
                case WM_KEYUP:
                case WM_SYSKEYUP:
                    KeyUp?.Invoke(this, new KeyEventArgs(KeyData(m)));
                    break;
            }

            // Returning false passes every message on to its window, so setting Handled on the
            // event args has no effect.
            return false;
        }

        private static Keys KeyData(Message m)
        {
            // Combines the virtual-key code in WParam with the modifiers held when the message is
            // filtered. For example, S pressed with Ctrl held gives Keys.Control | Keys.S.
            return (Keys)(int)m.WParam.ToInt64() | Control.ModifierKeys;
        }
    }
}

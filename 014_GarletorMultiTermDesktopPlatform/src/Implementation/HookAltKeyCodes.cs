/*
 * Raises AltKeyCodes when Alt is released after a numeric keypad digit was the last key pressed
 * while it was held, as when typing an Alt code. Key events come from HookManager, subscribed once
 * when the lazily created singleton is built. Three flags track one Alt press from its first key
 * down until release.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    public sealed class HookAltKeyCodes
    {
        private static readonly Lazy<HookAltKeyCodes> _instance = new Lazy<HookAltKeyCodes>(() => new HookAltKeyCodes());

        public static HookAltKeyCodes Instance { get { return _instance.Value; } }

        bool _altDown;
        bool _altUp;
        bool _isAltKeyCode;

        private HookAltKeyCodes()
        {
            Reset();

            HookManager.Instance.KeyDown += OnKeyDown;
            HookManager.Instance.KeyUp += OnKeyUp;
        }

        public event EventHandler AltKeyCodes;

        private void OnKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // KeyDown is also called when the ALT key remains pressed, 
            // therefore we have to explicitly check if it is really pressed 
            // for the first time and continues to be pressed to assure a 
            // correct timing:

            if (keyEventArgs.Alt && !_altDown)
            {
                Reset();
                _altDown = true;
                AltKeyPressed();
            }
            else
            {
                // Only the most recent key down counts: KeyValue 96 to 105 are Keys.NumPad0 to
                // Keys.NumPad9, and any other key clears the flag.
                _isAltKeyCode = (keyEventArgs.KeyValue >= 96 && keyEventArgs.KeyValue <= 105);
            }
        }

        private void OnKeyUp(object sender, KeyEventArgs keyEventArgs)
        {
            // Fires once per press: the Alt modifier is gone, a press was seen, and its release is
            // not yet handled.
            if (!keyEventArgs.Alt && _altDown && !_altUp)
            {
                _altUp = true;

                AltKeyReleased();

                Reset();
            }
        }

        private void AltKeyPressed()
        {
            _isAltKeyCode = false;
        }

        private void AltKeyReleased()
        {
            if (_isAltKeyCode == true)
            {
                EventHandler handlers = AltKeyCodes;
                if (handlers != null)
                {
                    foreach (EventHandler handler in handlers.GetInvocationList())
                    {
                        // Each handler runs on its own thread pool work item with a null sender,
                        // so subscribers must not assume the UI thread.
                        ThreadPool.QueueUserWorkItem(state => handler(null, EventArgs.Empty));
                    }
                }
            }
        }

        private void Reset()
        {
            _altDown = false;
            _altUp = false;
            _isAltKeyCode = false;
        }
    }
}

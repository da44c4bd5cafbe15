/*
 * Drives one status bar label through static state shared by every caller: a persistent message
 * that empty messages fall back to, and temporary messages that a background thread replaces after
 * a delay. InitStatusBar must run first, because until then every message call returns without
 * effect.
 */
using System.Threading;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Client.UI
{
    public class Notify
    {
        private static ICommandBarLabel _StatusLabel = null;
        private static Thread _Thread = null;
        private static string _FixedMessage = null;
        private static int _DefaultWaitTime = 1500;
        /// <summary>
        /// Delay used by the next clear. A custom delay lasts for one temporary message only,
        /// because the clear resets it to the default.
        /// </summary>
        private static int _WaitTime = _DefaultWaitTime;


        public static void InitStatusBar(ICommandBarLabel statusLabel)
        {
            _StatusLabel = statusLabel;
        }

        public static string CurrentMessage
        {
            get { return _StatusLabel?.Text; }
        }

        public static void Message ( string message )
        {
            if ( _StatusLabel == null )
            {
                return;
            }

            if (string.IsNullOrEmpty(message))
            {
                // A null or empty message shows the persistent message instead, so Message("")
                // restores it rather than blanking the label.
                message = !string.IsNullOrEmpty(_FixedMessage) ? _FixedMessage : string.Empty;
            }

            try
            {
                // Any exception thrown while setting the label text is swallowed.
                _StatusLabel.Text = message;
            }
            catch { }
        }

        public static void PersistentMessage(string message)
        {
            if (_StatusLabel == null)
            {
                return;
            }
            _FixedMessage = message;
            Message(message);
        }

        public static void TemporaryMessage ( string message )
        {
            if ( _StatusLabel == null )
            {
                return;
            }

            Message(message);

            _Thread = new Thread(ClearTemporaryMessage);
            _Thread.IsBackground = true;
            _Thread.SetApartmentState(ApartmentState.STA);
            _Thread.Start();
        }

        public static void TemporaryMessage ( string message, int milliseconds )
        {
            // For example, TemporaryMessage("Saved", 3000) shows Saved and waits 3000 ms. It then
            // shows the persistent message, or nothing if none is set, and the wait returns to
            // 1500.
            _WaitTime = milliseconds;
            TemporaryMessage ( message );
        }
        
        private static void ClearTemporaryMessage ()
        {
            Thread.Sleep(_WaitTime);

            if (_FixedMessage != null)
            {
                Message(_FixedMessage);
            }
            else
            {
                Message("");
            }
            _WaitTime = _DefaultWaitTime;
        }

    }
}

/*
 * Shows status-bar text through one shared static label set by InitStatusBar; every other call
 * does nothing until that has happened. A persistent message is remembered and becomes the
 * fallback whenever an empty message is shown. A temporary message is shown at once, then a
 * background thread sleeps and restores the persistent message or blanks the label.
 */
using System.Windows.Forms;
using System.Threading;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI
{
    public class Notify
    {
        public static void InitStatusBar(ICommandBarLabel statusLabel)
        {
            _StatusLabel = statusLabel;
        }

        public static string CurrentMessage
        {
            get { return (null == _StatusLabel ? null : _StatusLabel.Text); }
        }

        public static void Message(string message)
        {
            if (null == _StatusLabel)
            {
                return;
            }

            if (string.IsNullOrEmpty(message))
            {
                // A null or empty message falls back to the persistent text, so "clearing" the
                // label restores it.
                message = ((!string.IsNullOrEmpty(_FixedMessage)) ? (_FixedMessage) : (string.Empty));
            }

            try
            {
                // Any exception while setting the label text is ignored, so callers never see it.
                _StatusLabel.Text = message;
            }
            catch
            {
            }
        }

        public static void PersistentMessage(string message)
        {
            if (null == _StatusLabel)
            {
                return;
            }

            _FixedMessage = message;
            Message(message);
        }

        public static void TemporaryMessage(string message)
        {
            if (null == _StatusLabel)
            {
                return;
            }

            Message(message);
            // Each call starts a new thread and _Thread keeps only the latest; earlier threads are
            // not stopped and still restore the label after their own wait.
            _Thread = new Thread(new ThreadStart(ClearTemporaryMessage));
            _Thread.IsBackground = true;
            _Thread.SetApartmentState(ApartmentState.STA);
            _Thread.Start();
        }

        public static void TemporaryMessage(string message, int milliseconds)
        {
            // The custom wait lasts for one clearing only: TemporaryMessage("Saved", 3000) clears
            // after 3 s, and ClearTemporaryMessage then resets the wait to 1500 ms.
            _WaitTime = milliseconds;
            TemporaryMessage(message);
        }

        static void ClearTemporaryMessage()
        {
            Thread.Sleep(_WaitTime);
            if (null != _FixedMessage)
                Message(_FixedMessage);
            else
                Message("");
            _WaitTime = _DefaultWaitTime;
        }

        static ICommandBarLabel _StatusLabel = null;
        static Thread _Thread = null;
        static string _FixedMessage = null;
        static int _DefaultWaitTime = 1500; //1.5 seconds
        static int _WaitTime = _DefaultWaitTime;
    }
}

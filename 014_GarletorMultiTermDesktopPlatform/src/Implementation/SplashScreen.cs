/*
 * Shows a borderless, centred 480×240 window with the product name at the top and a status line at
 * the bottom. The form is built on the first use of Form, Message or Show, and Hide does nothing
 * before then.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    /// <summary>
    /// The window shown while the application starts: the product's name and what is being done.
    /// </summary>
    internal class SplashScreen : ISplashScreen
    {
        private Form _form;
        private Label _message;

        public Form Form
        {
            get
            {
                EnsureForm();
                return _form;
            }
        }

        public string Message
        {
            // Reading the message before the form exists returns an empty string and does not
            // build the form.
            get { return _message != null ? _message.Text : string.Empty; }
            set
            {
                EnsureForm();
                _message.Text = value;
                if (_form.Visible)
                {
                    // Refresh paints at once, so the new status shows even while the calling
                    // thread is busy with start-up and not handling messages.
                    _form.Refresh();
                }
            }
        }

        public void Show()
        {
            EnsureForm();
            _form.Show();
            _form.Refresh();
        }

        public void Hide()
        {
            if (_form != null && _form.Visible)
            {
                _form.Hide();
            }
        }

        private void EnsureForm()
        {
            if (_form != null)
            {
                return;
            }

            _form = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                Size = new Size(480, 240),
                BackColor = Color.White,
                Text = Application.ProductName
            };
            var title = new Label
            {
                Text = Application.ProductName,
                Font = new Font(FontFamily.GenericSansSerif, 16f, FontStyle.Bold),
                Dock = DockStyle.Top,
                Height = 120,
                TextAlign = ContentAlignment.MiddleCenter
            };
            _message = new Label
            {
                Dock = DockStyle.Bottom,
                Height = 40,
                TextAlign = ContentAlignment.MiddleLeft,
                Padding = new Padding(12, 0, 12, 0)
            };
            _form.Controls.Add(_message);
            _form.Controls.Add(title);
        }
    }
}

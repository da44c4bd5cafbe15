/*
 * A form built in code for IConsoleDialog: a read-only, unwrapped, scrollable monospace text box
 * fills the window above a bottom-docked OK button. Title and Message pass straight through to the
 * form caption and the box's text.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.InternalUI;

namespace Garletor.Desktop.Platform.WinForms
{
    /// <summary>
    /// Shows console output (the command line's help and messages) as read-only text, closed with OK.
    /// </summary>
    internal class ConsoleDialog : Form, IConsoleDialog
    {
        private readonly TextBox _messageTextBox;

        public ConsoleDialog()
        {
            var okButton = new Button { Text = Garletor.Platform.UI.StringResources.ButtonPanel_OkButton, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            _messageTextBox = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                WordWrap = false,
                ScrollBars = ScrollBars.Both,
                Dock = DockStyle.Fill,
                Font = new Font(FontFamily.GenericMonospace, 9f)
            };
            // WinForms docks controls from the last added back to the first, so the bottom button
            // takes its strip before the Fill text box claims the rest; swapping these adds would
            // let the box cover the button.
            Controls.Add(_messageTextBox);
            Controls.Add(okButton);
            // The same button serves as both accept and cancel button, so Enter and Esc both close
            // the dialog with DialogResult.OK.
            AcceptButton = okButton;
            CancelButton = okButton;
            ClientSize = new Size(640, 400);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Message
        {
            get { return _messageTextBox.Text; }
            set { _messageTextBox.Text = value; }
        }

        public bool IsVisible => Visible;

        public IWin32Window NativeWindow => this;
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Controls
{
    /// <summary>
    /// Asks what becomes of the local changes of files a check-out or an undone check-out would overwrite.
    /// Checking out: Yes keeps the local changes, No overwrites them. Undoing a check-out: Yes discards them,
    /// No keeps them. Cancel stops the action.
    /// </summary>
    public class KeepLocalChangesDialog : Form
    {
        public KeepLocalChangesDialog(bool cancelCheckOut, bool multipleFiles)
        {
            Text = StringResources.KeepLocalChangesDialog_Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 130);

            Message = cancelCheckOut
                ? (multipleFiles ? StringResources.KeepLocalChangesDialog_CancelCheckOutMessageFiles : StringResources.KeepLocalChangesDialog_CancelCheckOutMessage)
                : (multipleFiles ? StringResources.KeepLocalChangesDialog_CheckOutMessageFiles : StringResources.KeepLocalChangesDialog_CheckOutMessage);

            var label = new Label { Text = Message, Location = new Point(12, 12), Size = new Size(396, 64) };
            var yes = new Button { Text = StringResources.KeepLocalChangesDialog_Yes, DialogResult = DialogResult.Yes, Location = new Point(168, 92), Size = new Size(75, 25) };
            var no = new Button { Text = StringResources.KeepLocalChangesDialog_No, DialogResult = DialogResult.No, Location = new Point(250, 92), Size = new Size(75, 25) };
            var cancel = new Button { Text = StringResources.KeepLocalChangesDialog_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(332, 92), Size = new Size(75, 25) };
            Controls.AddRange(new Control[] { label, yes, no, cancel });
            AcceptButton = yes;
            CancelButton = cancel;
        }

        /// <summary>
        /// The question the dialog asks.
        /// </summary>
        public string Message { get; }
    }
}

/*
 * Asks for the current password and a new one typed twice, and on OK has the server change it. The
 * change runs from OnFormClosing. A failed check or a server error shows a message and cancels the
 * close, so the dialog stays open with what was typed. A successful change writes the new password
 * to the user of the connector's ServerInfo and sets PasswordChanged, which the caller reads after
 * the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.UI
{
    /// <summary>
    /// Changes the password of the user a server connector is signed in as: the current password and the new one
    /// twice are asked for, and on OK the server is asked to change it (signed in with the current password). The
    /// connector's credentials then carry the new password.
    /// </summary>
    public class ChangePasswordDialog : Form
    {
        private readonly ITermbaseConnector _Connector;
        private readonly TextBox _OldPassword = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Fill, Name = "_OldPassword" };
        private readonly TextBox _NewPassword = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Fill, Name = "_NewPassword" };
        private readonly TextBox _ConfirmPassword = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Fill, Name = "_ConfirmPassword" };

        public ChangePasswordDialog(ITermbaseConnector connector)
        {
            _Connector = connector;
            Text = ResourceLibrary.GetString("Password_Change_Remote_Dialog_Text");
            var fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            AddRow(fields, PluginResources.ChangePasswordDialog_OldPassword, _OldPassword);
            AddRow(fields, PluginResources.ChangePasswordDialog_NewPassword, _NewPassword);
            AddRow(fields, PluginResources.ChangePasswordDialog_ConfirmPassword, _ConfirmPassword);
            var ok = new Button { Text = PluginResources.ChangePasswordDialog_OK, DialogResult = DialogResult.OK, Name = "_OK" };
            var cancel = new Button { Text = PluginResources.ChangePasswordDialog_Cancel, DialogResult = DialogResult.Cancel, Name = "_Cancel" };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(8, 0, 8, 8) };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(fields);
            // Added after the fields panel, so the Bottom-docked button row is laid out first and
            // the Fill panel takes only the space left above it.
            Controls.Add(buttons);
            // Enter presses OK and Escape presses Cancel. Each sets DialogResult, which closes the
            // dialog through OnFormClosing.
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 150);
        }

        /// <summary>Whether the server changed the password.</summary>
        public bool PasswordChanged { get; private set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only an OK close tries the change. When it fails, e.Cancel keeps the dialog open so
            // the user can correct the fields or choose Cancel.
            if (DialogResult == DialogResult.OK && !ChangePassword())
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private bool ChangePassword()
        {
            ServerInfo server = _Connector.ServerInfo;
            // Users with a Windows token get a notice instead, and the dialog stays open.
            if (server.User != null && server.User.UserType == TerminologyUserManagerTokenType.Windows)
            {
                GlobalServices.MessageService.ShowInformation(this, ResourceLibrary.GetString("Cannot_Change_Password_In_Team"));
                return false;
            }
            // Rejects an empty new password and any difference from the confirmation, case
            // included, since != compares ordinally: 'Abc' against 'abc' fails.
            if (_NewPassword.Text.Length == 0 || _NewPassword.Text != _ConfirmPassword.Text)
            {
                GlobalServices.MessageService.ShowError(this, ResourceLibrary.GetString("Password_Match_Error_Text"));
                return false;
            }

            try
            {
                using (var terminology = new TerminologyConnector())
                {
                    // A separate connector signs in with the old password at the server's business
                    // server address, sets the new password and signs out. The using block
                    // disposes it on every path, and any exception from these calls is shown and
                    // keeps the dialog open.
                    terminology.Server.LogIn(server.BusinessServerConnection.AbsoluteUri, server.GetUser(), _OldPassword.Text, false, false, PersistOption.NONE);
                    terminology.Server.SetPassword(_OldPassword.Text, _NewPassword.Text);
                    terminology.Server.LogOut();
                }
            }
            catch (Exception exception)
            {
                GlobalServices.MessageService.ShowError(this, exception, ResourceLibrary.GetString("Change_Remote_Password_Failed_Message"));
                return false;
            }

            // Without a user object the change still counts as done; only the stored password is
            // left unchanged.
            if (server.User != null)
            {
                server.User.Password = _NewPassword.Text;
            }
            PasswordChanged = true;
            return true;
        }

        private static void AddRow(TableLayoutPanel fields, string label, Control field)
        {
            // RowCount serves as the next free row: the first call fills row 0 and raises it to 1,
            // so rows appear in call order.
            fields.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, fields.RowCount);
            fields.Controls.Add(field, 1, fields.RowCount);
            fields.RowCount++;
        }
    }
}

/*
 * Shows the given servers' absolute URIs in an editable combo box, the first one preselected. When
 * the user confirms, the typed or chosen text is parsed into Server. Text that is not an absolute
 * URI shows an error and keeps the dialog open, so a caller that gets OK from ShowDialog always
 * finds Server set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Core.Common.Utilities
{
    /// <summary>
    /// Asks for the server to sign in to: one of the servers signed in to before, or another address typed in.
    /// </summary>
    internal class ServerLoginDialog : Form
    {
        private readonly ComboBox _server = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDown, Name = "_server" };

        public ServerLoginDialog(IEnumerable<Uri> servers)
        {
            Text = PluginResources.ServerLoginDialog_Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(380, 96);
            // The items are plain strings, so Server is always parsed from the box's text rather
            // than taken from the Uri objects passed in.
            _server.Items.AddRange(servers.Select(server => (object)server.AbsoluteUri).ToArray());
            if (_server.Items.Count > 0)
            {
                _server.SelectedIndex = 0;
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Name = "_okButton" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Name = "_cancelButton" };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            // With right-to-left flow the first control added sits rightmost, so Cancel ends up to
            // the right of OK.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            var layout = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            layout.Controls.Add(_server);
            // The label is added after the box, so docking places it above the box.
            layout.Controls.Add(new Label { Text = PluginResources.ServerLoginDialog_Server, Dock = DockStyle.Top, AutoSize = true });
            Controls.Add(layout);
            Controls.Add(buttons);
            // Enter and Escape press these buttons, whose DialogResult values close the form.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The server chosen or typed in; set when the dialog is confirmed.
        /// </summary>
        public Uri Server { get; private set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing with Cancel or the window's close box needs no check.
            if (DialogResult == DialogResult.OK)
            {
                if (Uri.TryCreate(_server.Text.Trim(), UriKind.Absolute, out Uri server))
                {
                    Server = server;
                }
                else
                {
                    GlobalServices.MessageService.ShowError(this, string.Format(PluginResources.ServerLoginDialog_InvalidServer, _server.Text));
                    // Cancelling the close keeps the dialog open for a correction.
                    e.Cancel = true;
                }
            }
            base.OnFormClosing(e);
        }
    }
}

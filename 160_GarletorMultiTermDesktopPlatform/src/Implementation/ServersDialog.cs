/*
 * Shows one row per entry of the shared identity cache and never edits the rows directly: every
 * add, edit, removal or clearing writes to the cache, and then ReloadServerList rebuilds all rows
 * from it. Each row carries its cache key in Tag, and the edit, remove and selection code works
 * with that key, not with the shown address. After every rebuild the selection is restored by key,
 * and UpdateButtons recomputes which buttons are enabled.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation
{
    /// <summary>
    /// Lists the terminology servers in the identity cache with the state of their connection, and lets the user
    /// add, edit and remove them (with the server connection wizard) and clear the credentials kept for them.
    /// </summary>
    internal class ServersDialog : Form
    {
        /// <summary>
        /// Single selection of full rows, so SelectedServerKey only ever looks at one item; with
        /// HideSelection off, the selected row stays marked when the list loses focus.
        /// </summary>
        private readonly ListView _servers = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Name = "_servers" };
        private readonly ToolStripButton _addButton = new ToolStripButton(StringResources.AddEditServerDialog_AddServer, ImageResources.server_add) { Name = "_addButton" };
        private readonly ToolStripButton _editButton = new ToolStripButton(StringResources.AddEditServerDialog_EditServer, ImageResources.server_edit) { Name = "_editButton" };
        private readonly ToolStripButton _deleteButton = new ToolStripButton(ImageResources.server_delete) { Name = "_deleteButton" };
        private readonly ToolStripButton _clearCredentialsButton = new ToolStripButton(StringResources.ServersDialog_ClearCredentials, ImageResources.ClearCredentials) { DisplayStyle = ToolStripItemDisplayStyle.Image, Name = "_clearCredentialsButton" };

        public ServersDialog()
        {
            Text = StringResources.ServersDialog_Title_Setup;
            _servers.Columns.Add(StringResources.ServersDialog_ServerColumn, 300);
            _servers.Columns.Add(StringResources.ServersDialog_StatusColumn, 180);
            // Filled by ReloadServerList with one status image per row.
            _servers.SmallImageList = new ImageList();
            _servers.SelectedIndexChanged += (sender, e) => UpdateButtons();
            _servers.DoubleClick += (sender, e) => EditServer();
            _addButton.Click += (sender, e) => AddServer();
            _editButton.Click += (sender, e) => EditServer();
            _deleteButton.Click += (sender, e) => RemoveServer();
            _clearCredentialsButton.Click += (sender, e) => ClearCredentials();
            var toolStrip = new ToolStrip(_addButton, _editButton, _deleteButton, _clearCredentialsButton) { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            var close = new Button { Text = StringResources.ServersDialog_OkButtonText, DialogResult = DialogResult.OK, AutoSize = true, Name = "_closeButton" };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(8) };
            buttons.Controls.Add(close);
            // The filling list is added before the toolbar and the button row. WinForms docks
            // controls from the last added to the first, so the two edge bars take their space
            // first and the list fills what remains instead of running under them.
            Controls.Add(_servers);
            Controls.Add(toolStrip);
            Controls.Add(buttons);
            // The one button is both accept and cancel, so Enter and Escape both close with OK;
            // there is nothing to undo, since every change is already in the cache.
            AcceptButton = close;
            CancelButton = close;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 320);
            // Fills the list before the dialog is shown and selects the first server, if there is
            // one.
            ReloadServerList(null);
        }

        private string SelectedServerKey
        {
            // Tag holds the cache key set in ReloadServerList, which can differ from the text
            // shown in the row.
            get { return _servers.SelectedItems.Count == 0 ? null : (string)_servers.SelectedItems[0].Tag; }
        }

        private void ReloadServerList(string selectKey)
        {
            _servers.BeginUpdate();
            _servers.Items.Clear();
            // Images are cleared along with the rows and added one per row. A row's image index is
            // therefore the image count just after its own image was added, minus one: for the
            // third key that is 3 − 1 = 2.
            _servers.SmallImageList.Images.Clear();
            foreach (string key in IdentityInfoCache.Default.Keys)
            {
                GetServerInfo(key, out string status, out Image statusImage);
                _servers.SmallImageList.Images.Add(statusImage);
                // The row shows the key's base address when the cache has one, otherwise the key
                // itself.
                var item = new ListViewItem(IdentityInfoCache.Default.GetBaseAddress(key) ?? key, _servers.SmallImageList.Images.Count - 1) { Tag = key };
                item.SubItems.Add(status);
                _servers.Items.Add(item);
            }
            // The server just added or edited stays selected, otherwise the first one.
            ListViewItem selected = _servers.Items.Cast<ListViewItem>().FirstOrDefault(item => string.Equals((string)item.Tag, selectKey, StringComparison.OrdinalIgnoreCase))
                ?? _servers.Items.Cast<ListViewItem>().FirstOrDefault();
            // An empty cache leaves nothing selected, which disables edit and delete.
            if (selected != null)
            {
                selected.Selected = true;
            }
            _servers.EndUpdate();
            UpdateButtons();
        }

        /// <summary>
        /// The checks run in order and the first that holds wins: a working connection with valid
        /// credentials is available; otherwise any last error shows as a communication error, even
        /// when the credentials are also invalid; then invalid credentials; then an entry without
        /// credentials; anything else counts as not connected.
        /// </summary>
        private static void GetServerInfo(string serverKey, out string status, out Image statusImage)
        {
            ConnectionInfo connectionInfo = IdentityInfoCache.Default.GetConnectionInfo(serverKey);
            if (connectionInfo.ConnectionStatus == ConnectionState.Connected && connectionInfo.AuthenticationStatus == CredentialState.Valid)
            {
                status = StringResources.ServersDialog_Available;
                statusImage = ImageResources.ServerStatus_Connected;
            }
            else if (connectionInfo.LastError != null)
            {
                status = StringResources.ServersDialog_CommunicationError;
                statusImage = ImageResources.ServerStatus_FailedToConnect;
            }
            else if (connectionInfo.AuthenticationStatus == CredentialState.Invalid)
            {
                status = StringResources.ServersDialog_InvalidCredentials;
                statusImage = ImageResources.ServerStatus_FailedToConnect;
            }
            else if (IdentityInfoCache.Default.GetUserCredentials(serverKey) == null)
            {
                status = StringResources.ServersDialog_NoUser;
                statusImage = ImageResources.ServerStatus_NotConnected;
            }
            else
            {
                status = StringResources.ServersDialog_NotConnected;
                statusImage = ImageResources.ServerStatus_NotConnected;
            }
        }

        private void UpdateButtons()
        {
            _editButton.Enabled = _deleteButton.Enabled = SelectedServerKey != null;
            // Clear is enabled by the cache, not by the selection: it stays on while any entry
            // still has credentials.
            _clearCredentialsButton.Enabled = IdentityInfoCache.Default.Keys.Any(key => IdentityInfoCache.Default.GetUserCredentials(key) != null);
        }

        private void AddServer()
        {
            using (var wizard = new ServerConnectionWizard { WizardMode = AddEditServerWizardMode.AddServer, ShowRememberCredential = true })
            {
                if (wizard.ShowWizard())
                {
                    // The new server is keyed by its address as entered and is selected after the
                    // reload.
                    IdentityInfoCache.Default.Add(wizard.Server.OriginalString, wizard.Server.AbsoluteUri, wizard.UserCredentials, wizard.RememberCredentials);
                    ReloadServerList(wizard.Server.OriginalString);
                }
            }
        }

        private void EditServer()
        {
            string key = SelectedServerKey;
            if (key == null)
            {
                return;
            }
            // The wizard opens on the selected entry, whose address is built from its key.
            using (var wizard = new ServerConnectionWizard { WizardMode = AddEditServerWizardMode.EditServer, Server = new Uri(key), ShowRememberCredential = true })
            {
                if (wizard.ShowWizard())
                {
                    // A changed address replaces the old server, so the list does not keep both.
                    if (!string.Equals(wizard.Server.OriginalString, key, StringComparison.OrdinalIgnoreCase))
                    {
                        // The comparison ignores case, so a change in case alone does not remove
                        // the old key before the add.
                        IdentityInfoCache.Default.Remove(key);
                    }
                    IdentityInfoCache.Default.Add(wizard.Server.OriginalString, wizard.Server.AbsoluteUri, wizard.UserCredentials, wizard.RememberCredentials);
                    ReloadServerList(wizard.Server.OriginalString);
                }
            }
        }

        private void RemoveServer()
        {
            string key = SelectedServerKey;
            if (key != null && GlobalServices.MessageService.AskYesNoQuestion(this, StringResources.ServersDialog_Questions_ReallyDeleteServer) == DialogResult.Yes)
            {
                IdentityInfoCache.Default.Remove(key);
                // Passing no key selects the first remaining server.
                ReloadServerList(null);
            }
        }

        private void ClearCredentials()
        {
            if (GlobalServices.MessageService.AskYesNoQuestion(this, StringResources.ServersDialog_ClearCredentials) == DialogResult.Yes)
            {
                // The servers stay in the list; signing in to one asks for its credentials again.
                foreach (string key in IdentityInfoCache.Default.Keys)
                {
                    // Each entry is written back with its base address, no credentials and
                    // remembering off.
                    IdentityInfoCache.Default.Add(key, IdentityInfoCache.Default.GetBaseAddress(key), null, false);
                }
                // The selected key is read before the reload clears the rows, so the same server
                // stays selected.
                ReloadServerList(SelectedServerKey);
            }
        }
    }
}

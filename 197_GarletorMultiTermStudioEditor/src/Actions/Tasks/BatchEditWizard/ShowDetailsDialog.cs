/*
 * Shows the references a batch edit skipped in a read-only three-column grid, with a message label
 * above it and a single OK button below. The grid stays empty until PopulateEditActionGrid is
 * called. That method reads ReferencesSkipped from the wizard data given to the constructor and
 * replaces the rows on each call. Message and TitleIcon let the caller set the label text and the
 * form icon before showing the dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    /// <summary>
    /// The changes a batch edit left out: the entry, the value left as it was and why.
    /// </summary>
    internal class ShowDetailsDialog : Form
    {
        private readonly BatchEditWizardData _wizardData;
        private readonly Label _messageLabel = new Label { Dock = DockStyle.Top, Height = 36, Padding = new Padding(8) };
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            Name = "_grid",
        };

        public ShowDetailsDialog(BatchEditWizardData wizardData)
        {
            _wizardData = wizardData;
            _grid.Columns.Add("entry", PluginResources.BatchEditJobPreviewProgress_Entry);
            _grid.Columns.Add("value", PluginResources.ShowDetailsDialog_Value);
            _grid.Columns.Add("reason", PluginResources.ShowDetailsDialog_Reason);
            // OK is both the accept and the cancel button, so the dialog offers no separate way to
            // cancel.
            var buttonPanel = new ButtonPanel { Buttons = Buttons.OK, AcceptButton = Buttons.OK, CancelButton = Buttons.OK, Dock = DockStyle.Bottom, Height = 39 };

            Text = PluginResources.Menu_Batch_Edit_Name;
            ClientSize = new Size(560, 320);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // Docking lays out the last-added control first, so the button panel and the label
            // take their edges and the grid, added first, fills what is left.
            Controls.Add(_grid);
            Controls.Add(_messageLabel);
            Controls.Add(buttonPanel);
        }

        public string Message
        {
            get { return _messageLabel.Text; }
            set { _messageLabel.Text = value; }
        }

        public Icon TitleIcon
        {
            get { return Icon; }
            set
            {
                Icon = value;
                // ShowIcon follows the value, so a null icon hides the title-bar icon rather than
                // showing the default one.
                ShowIcon = value != null;
            }
        }

        public void PopulateEditActionGrid()
        {
            // Clearing first lets repeated calls replace the rows instead of appending duplicates.
            _grid.Rows.Clear();
            foreach (EntrySkip skip in _wizardData.ReferencesSkipped)
            {
                // The values go in the order of the entry, value and reason columns added in the
                // constructor.
                _grid.Rows.Add(skip.EntryId, skip.Value, skip.Reason);
            }
        }
    }
}

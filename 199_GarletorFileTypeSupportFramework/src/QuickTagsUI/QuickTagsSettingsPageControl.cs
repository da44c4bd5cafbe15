/*
 * Shows a file type's quick inserts in a checkable list, one row each, and edits the settings
 * object in place. Checking a row sets that insert's toolbar flag, and the Delete button removes
 * the selected rows after a yes/no question. Assigning Settings rebuilds the list through
 * UpdateControl. Each row's Tag holds its quick insert, which is how the check handler and the
 * delete find the object to change. AllowEdit is only read when the list is rebuilt or the
 * selection changes, so a new value takes effect at the next of those.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI.QuickTagsUI
{
    /// <summary>
    /// Lists the quick inserts of a file type: which are on the toolbar (checked), and removes those no longer wanted.
    /// </summary>
    public class QuickTagsSettingsPageControl : UserControl, IFileTypeSettingsAware<QuickInsertsSettings>
    {
        private readonly ListView _list;
        private readonly Button _deleteButton;
        private QuickInsertsSettings _settings;
        /// <summary>
        /// True while UpdateControl fills the list: adding items whose Checked is set can raise
        /// ItemChecked, and that must not be written back as a user's change.
        /// </summary>
        private bool _updating;

        public QuickTagsSettingsPageControl()
        {
            _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, CheckBoxes = true, HideSelection = false };
            _list.Columns.Add(StringResources.QuickTagsSettingsPageControl_ShowOnToolBarHeaderCaption, 80);
            _list.Columns.Add(StringResources.QuickTagsSettingsPageControl_CommandIdHeaderCaption, 120);
            _list.Columns.Add(StringResources.QuickTagsSettingsPageControl_NameHeaderCaption, 160);
            _list.Columns.Add(StringResources.QuickTagsSettingsPageControl_DescriptionHeaderCaption, 240);
            _list.ItemChecked += List_ItemChecked;
            // The handler reads _deleteButton, which is assigned on the next line; it only runs on
            // a selection change, after the constructor has finished.
            _list.SelectedIndexChanged += (sender, e) => _deleteButton.Enabled = AllowEdit && _list.SelectedItems.Count > 0;
            _deleteButton = new Button { Text = "Delete", Dock = DockStyle.Bottom, Enabled = false };
            _deleteButton.Click += (sender, e) => DeleteSelected();
            // The fill-docked list is added before the bottom-docked button, so the button takes
            // its strip and the list fills the rest.
            Controls.Add(_list);
            Controls.Add(_deleteButton);
        }

        /// <summary>
        /// The elements the file type's quick tags may be made of.
        /// </summary>
        public IElementInfo[] Elements { get; set; }

        /// <summary>
        /// Whether the tags of the quick inserts are shown.
        /// </summary>
        public bool ShowTags { get; set; }

        /// <summary>
        /// True by default; when false, the list is disabled at the next rebuild and the Delete
        /// button stays disabled.
        /// </summary>
        public bool AllowEdit { get; set; } = true;

        public QuickInsertsSettings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                // Any assignment, null included, rebuilds the list; null gives an empty list.
                UpdateControl();
            }
        }

        /// <summary>
        /// Shows the settings again.
        /// </summary>
        public void UpdateControl()
        {
            _updating = true;
            try
            {
                _list.BeginUpdate();
                _list.Items.Clear();
                // With no settings the list is simply left empty.
                foreach (var quickInsert in _settings?.QuickInserts ?? Enumerable.Empty<QuickInsertSettings>())
                {
                    // The first column holds only the check box, so its text is empty; the Tag is
                    // the object both handlers change.
                    var item = new ListViewItem(string.Empty) { Checked = quickInsert.DisplayOnToolbar, Tag = quickInsert };
                    item.SubItems.Add(quickInsert.CommandId ?? string.Empty);
                    item.SubItems.Add(quickInsert.CommandName ?? string.Empty);
                    item.SubItems.Add(quickInsert.Description ?? string.Empty);
                    _list.Items.Add(item);
                }
                _list.EndUpdate();
                _list.Enabled = AllowEdit;
            }
            finally
            {
                // Cleared in finally, so an exception during the rebuild cannot leave later check
                // changes ignored.
                _updating = false;
            }
        }

        private void List_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Check changes raised by the rebuild itself are skipped.
            if (!_updating && e.Item.Tag is QuickInsertSettings quickInsert)
            {
                quickInsert.DisplayOnToolbar = e.Item.Checked;
            }
        }

        private void DeleteSelected()
        {
            var selected = _list.SelectedItems.Cast<ListViewItem>().ToList();
            // With nothing selected or no settings there is nothing to remove.
            if (selected.Count == 0 || _settings == null)
            {
                return;
            }
            // One row is named by its command name; several are given by their count.
            var question = selected.Count == 1
                ? string.Format(StringResources.QuickTagsSettingsPageControl_DeleteConfirmation, ((QuickInsertSettings)selected[0].Tag).CommandName)
                : string.Format(StringResources.QuickTagsSettingsPageControl_DeleteConfirmation_Multiple, selected.Count);
            if (MessageBox.Show(this, question, StringResources.QuickTagsSettingsPageControl_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            foreach (var item in selected)
            {
                // Removes the very objects the rows hold in their Tags.
                _settings.QuickInserts.Remove((QuickInsertSettings)item.Tag);
            }
            // Rebuilds the list so the removed rows go; the selection is cleared with it.
            UpdateControl();
        }
    }
}

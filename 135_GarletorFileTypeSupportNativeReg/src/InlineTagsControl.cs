/*
 * Shows the InlineRules of an InlineTagsSettings object in a ListView and changes that list
 * directly. Adding, editing and removing each update the settings list, then rebuild all items
 * through UpdateControl. Editing works on a copy of the rule, so cancelling the dialog leaves the
 * stored rule unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.RegEx.WinUI
{
    /// <summary>
    /// Lists the inline patterns of the regular expression file type, one <see cref="InlineRuleListItem"/> each, and
    /// adds, edits and removes them through <see cref="AddInlineRuleDlg"/>.
    /// </summary>
    public class InlineTagsControl : UserControl, IFileTypeSettingsAware<InlineTagsSettings>
    {
        private InlineTagsSettings _settings;
        private ListView _rulesListView;
        private FlowLayoutPanel _buttonPanel;
        private Button _addButton;
        private Button _editButton;
        private Button _removeButton;

        public InlineTagsControl()
        {
            InitializeComponent();
        }

        public InlineTagsSettings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// Lists the patterns of the settings again.
        /// </summary>
        public void UpdateControl()
        {
            // Items are cleared before the null check, so assigning null settings empties the
            // list.
            _rulesListView.Items.Clear();
            if (_settings == null)
            {
                return;
            }
            foreach (var rule in _settings.InlineRules)
            {
                _rulesListView.Items.Add(new InlineRuleListItem(rule));
            }
            UpdateButtons();
        }

        /// <summary>
        /// MultiSelect is off, so at most one item is selected; null when none is.
        /// </summary>
        private InlineRuleListItem SelectedItem =>
            _rulesListView.SelectedItems.Count > 0 ? (InlineRuleListItem)_rulesListView.SelectedItems[0] : null;

        private void UpdateButtons()
        {
            // Edit and remove need a selection; add stays enabled.
            _editButton.Enabled = _removeButton.Enabled = SelectedItem != null;
        }

        private void AddRule(object sender, EventArgs e)
        {
            if (_settings == null)
            {
                return;
            }
            var rule = new InlineRule();
            // The new rule is added only if the dialog is accepted.
            if (AddInlineRuleDlg.Edit(this, rule, true))
            {
                _settings.InlineRules.Add(rule);
                UpdateControl();
            }
        }

        private void EditRule(object sender, EventArgs e)
        {
            var item = SelectedItem;
            if (item == null || _settings == null)
            {
                return;
            }
            var rule = item.EmbeddInlineRule;
            // The dialog writes into this copy, not into the stored rule.
            var copy = new InlineRule
            {
                TagType = rule.TagType,
                OpeningDef = rule.OpeningDef,
                ClosingDef = rule.ClosingDef,
                IsContentTranslatable = rule.IsContentTranslatable
            };
            if (AddInlineRuleDlg.Edit(this, copy, false))
            {
                // Accepting puts the copy at the original's position, which keeps the order of the
                // rules.
                _settings.InlineRules[_settings.InlineRules.IndexOf(rule)] = copy;
                UpdateControl();
            }
        }

        private void RemoveRule(object sender, EventArgs e)
        {
            var item = SelectedItem;
            if (item == null || _settings == null)
            {
                return;
            }
            // Removes the rule held by the selected item from the settings list.
            _settings.InlineRules.Remove(item.EmbeddInlineRule);
            UpdateControl();
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(InlineTagsControl));
            _rulesListView = new ListView { Name = "_rulesListView", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
            foreach (var column in new[] { "_openingPatternColumn", "_closingPatternColumn", "_tagTypeColumn", "_translatableColumn" })
            {
                _rulesListView.Columns.Add(resources.GetString(column + ".Text"), 150);
            }
            _rulesListView.SelectedIndexChanged += (sender, e) => UpdateButtons();
            _rulesListView.DoubleClick += EditRule;

            _addButton = CreateButton(resources, "_addButton", AddRule);
            _editButton = CreateButton(resources, "_editButton", EditRule);
            _removeButton = CreateButton(resources, "_removeButton", RemoveRule);
            _buttonPanel = new FlowLayoutPanel { Name = "_buttonPanel", Dock = DockStyle.Bottom, AutoSize = true, WrapContents = false };
            _buttonPanel.Controls.AddRange(new Control[] { _addButton, _editButton, _removeButton });

            Controls.Add(_rulesListView);
            Controls.Add(_buttonPanel);
            Name = "InlineTagsControl";
            Size = new System.Drawing.Size(620, 300);
            UpdateButtons();
        }

        private static Button CreateButton(ComponentResourceManager resources, string name, EventHandler click)
        {
            var button = new Button { Name = name, AutoSize = true };
            resources.ApplyResources(button, name);
            button.Click += click;
            return button;
        }
    }
}

/*
 * Edits the list of non-translatable style rules held in a UserSettingsNonTranslatableStyles
 * object. The list view shows one row per rule, with the style name and the tag kind. The text box
 * and drop-down describe a new rule. Add and Remove change the settings object directly and then
 * rebuild the list with UpdateControl. Assigning Settings also rebuilds the list. Button states
 * follow the text box contents and the list selection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Odf.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Odf.WinUI
{
    /// <summary>
    /// Lists the styles whose text is not translated, with the tag each becomes; a style is added by
    /// name and tag kind and removed by selecting it. Changes go into the settings at once, so the
    /// page saves them.
    /// </summary>
    public class NonTranslatableStyles : UserControl, IFileTypeSettingsAware<UserSettingsNonTranslatableStyles>
    {
        /// <summary>
        /// Null until Settings is assigned; UpdateControl, OnAdd and OnRemove do nothing while it
        /// is null.
        /// </summary>
        private UserSettingsNonTranslatableStyles _settings;
        private ListView _stylesList;
        private TextBox _styleNameText;
        private ComboBox _tagPropertyCombo;
        private Button _addButton;
        private Button _removeButton;

        public NonTranslatableStyles()
        {
            InitializeComponent();
        }

        public UserSettingsNonTranslatableStyles Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// Shows the settings' rules.
        /// </summary>
        public void UpdateControl()
        {
            // The list is cleared first, so null settings leave it empty.
            _stylesList.Items.Clear();
            if (_settings == null)
            {
                return;
            }
            foreach (var rule in _settings.NonTranslatableStyleMappingRules)
            {
                // Each row keeps its rule object in Tag, which is how OnRemove finds the rules
                // behind the selected rows.
                _stylesList.Items.Add(new ListViewItem(new[] { rule.StyleName, rule.TagProperty.ToString() }) { Tag = rule });
            }
            UpdateButtons();
        }

        private void OnAdd(object sender, EventArgs e)
        {
            var styleName = _styleNameText.Text.Trim();
            // The name is trimmed, so "  Body  " is stored as "Body". A blank name, missing
            // settings or no tag kind selected adds nothing.
            if (_settings == null || styleName.Length == 0 || !(_tagPropertyCombo.SelectedItem is ComboboxItem<TagProperty> tagProperty))
            {
                return;
            }
            _settings.AddStyleMappingRule(styleName, tagProperty.Value);
            // Clearing the text raises TextChanged, which disables Add again.
            _styleNameText.Text = string.Empty;
            UpdateControl();
        }

        private void OnRemove(object sender, EventArgs e)
        {
            if (_settings == null)
            {
                return;
            }
            // The selected rules are gathered into a list before any is removed, and the list view
            // is rebuilt once afterwards; rows whose Tag is not a rule are skipped.
            foreach (var rule in _stylesList.SelectedItems.Cast<ListViewItem>().Select(item => item.Tag).OfType<NonTranslatableStyleMappingRule>().ToList())
            {
                _settings.RemoveStyleMappingRule(rule);
            }
            UpdateControl();
        }

        private void UpdateButtons()
        {
            // Add uses the same trimmed-name test that OnAdd applies.
            _addButton.Enabled = _styleNameText.Text.Trim().Length > 0;
            _removeButton.Enabled = _stylesList.SelectedItems.Count > 0;
        }

        private void InitializeComponent()
        {
            _stylesList = new ListView();
            _styleNameText = new TextBox();
            _tagPropertyCombo = new ComboBox();
            _addButton = new Button();
            _removeButton = new Button();
            SuspendLayout();

            _stylesList.View = View.Details;
            _stylesList.FullRowSelect = true;
            _stylesList.HideSelection = false;
            _stylesList.Location = new System.Drawing.Point(12, 12);
            _stylesList.Size = new System.Drawing.Size(320, 200);
            _stylesList.Columns.Add("Style", 200);
            _stylesList.Columns.Add("Tag", 100);
            _stylesList.SelectedIndexChanged += (sender, e) => UpdateButtons();

            _styleNameText.Location = new System.Drawing.Point(12, 222);
            _styleNameText.Size = new System.Drawing.Size(200, 20);
            _styleNameText.TextChanged += (sender, e) => UpdateButtons();

            _tagPropertyCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            _tagPropertyCombo.Location = new System.Drawing.Point(222, 222);
            _tagPropertyCombo.Size = new System.Drawing.Size(110, 21);
            _tagPropertyCombo.Items.AddRange(new object[]
            {
                ComboboxItem<TagProperty>.Create(TagProperty.Inline, "Inline"),
                ComboboxItem<TagProperty>.Create(TagProperty.Structure, "Structure")
            });
            _tagPropertyCombo.SelectedIndex = 0;

            _addButton.Location = new System.Drawing.Point(342, 220);
            _addButton.Size = new System.Drawing.Size(80, 23);
            _addButton.Text = "Add";
            _addButton.Click += OnAdd;

            _removeButton.Location = new System.Drawing.Point(342, 12);
            _removeButton.Size = new System.Drawing.Size(80, 23);
            _removeButton.Text = "Remove";
            _removeButton.Click += OnRemove;

            Controls.AddRange(new Control[] { _stylesList, _styleNameText, _tagPropertyCombo, _addButton, _removeButton });
            Name = "NonTranslatableStyles";
            Size = new System.Drawing.Size(440, 260);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

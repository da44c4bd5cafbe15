/*
 * Shows an EmbeddedContentRegexSettings object in a set of WinForms controls and writes each user
 * change straight into that same object. Assigning Settings or calling UpdateControl rebuilds the
 * controls from the settings. The check boxes write their changes through Edit. The add, edit and
 * remove buttons change the settings' lists and then call UpdateControl, so the lists and their
 * item tags match the settings again. The _updating flag keeps these two directions apart, so
 * redrawing the controls does not feed back into the settings. Rules are edited in
 * MatchRuleDialog, which uses the tag type texts and button helpers defined here.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Processors.WinUI
{
    /// <summary>
    /// Edits the embedded content settings: whether the processor runs, the structure contexts it processes and its
    /// rules.
    /// </summary>
    public class EmbeddedContentSettingsControl : UserControl, IFileTypeSettingsAware<EmbeddedContentRegexSettings>
    {
        private readonly CheckBox _enabledCheckBox;
        private readonly CheckBox _filterCheckBox;
        private readonly ListBox _structureInfoList;
        private readonly TextBox _structureInfoTextBox;
        private readonly ListView _rulesList;
        private readonly GroupBox _structureGroup;
        private EmbeddedContentRegexSettings _settings;
        /// <summary>
        /// True only while UpdateControl copies the settings into the controls; Edit ignores change
        /// events during that time.
        /// </summary>
        private bool _updating;

        public EmbeddedContentSettingsControl() : this(true)
        {
        }

        /// <summary>
        /// When showStructureInfos is false, the whole structure context group is hidden. It then
        /// takes no docked space, so the rules group sits right under the enable box.
        /// </summary>
        protected EmbeddedContentSettingsControl(bool showStructureInfos)
        {
            _enabledCheckBox = new CheckBox { Text = StringResources.EmbeddedContent_Enable, AutoSize = true, Dock = DockStyle.Top };
            // Setting Checked in UpdateControl raises this event too. The write goes through Edit,
            // which drops it while _updating is set.
            _enabledCheckBox.CheckedChanged += (sender, e) => Edit(settings => settings.Enabled = _enabledCheckBox.Checked);

            _filterCheckBox = new CheckBox { Text = StringResources.EmbeddedContent_FilterByStructureInfo, AutoSize = true, Dock = DockStyle.Top };
            _filterCheckBox.CheckedChanged += (sender, e) => Edit(settings => settings.FilterByStructureInfo = _filterCheckBox.Checked);
            _structureInfoList = new ListBox { Dock = DockStyle.Fill };
            _structureInfoTextBox = new TextBox { Dock = DockStyle.Fill };
            var structureButtons = CreateButtonRow(
                CreateButton(StringResources.Button_Add, AddStructureInfo),
                CreateButton(StringResources.Button_Remove, RemoveStructureInfo));
            var structureEntry = new TableLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, ColumnCount = 2 };
            structureEntry.Controls.Add(_structureInfoTextBox, 0, 0);
            structureEntry.Controls.Add(structureButtons, 1, 0);
            _structureGroup = new GroupBox { Text = StringResources.EmbeddedContent_StructureInfos, Dock = DockStyle.Top, Height = 160, Visible = showStructureInfos };
            _structureGroup.Controls.Add(_structureInfoList);
            _structureGroup.Controls.Add(structureEntry);
            // Docked controls are laid out from the last added to the first. The filter box
            // therefore sits at the top, the entry row at the bottom, and the list fills what
            // remains.
            _structureGroup.Controls.Add(_filterCheckBox);

            _rulesList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
            _rulesList.Columns.Add(StringResources.Column_TagType, 100);
            _rulesList.Columns.Add(StringResources.Column_StartTag, 180);
            _rulesList.Columns.Add(StringResources.Column_EndTag, 180);
            _rulesList.Columns.Add(StringResources.Column_Translate, 100);
            // Double-clicking a row does the same as the Edit button.
            _rulesList.DoubleClick += (sender, e) => EditRule();
            var ruleButtons = CreateButtonRow(
                CreateButton(StringResources.Button_Add, AddRule),
                CreateButton(StringResources.Button_Edit, EditRule),
                CreateButton(StringResources.Button_Remove, RemoveRule));
            ruleButtons.Dock = DockStyle.Bottom;
            var rulesGroup = new GroupBox { Text = StringResources.EmbeddedContent_Rules, Dock = DockStyle.Fill };
            rulesGroup.Controls.Add(_rulesList);
            rulesGroup.Controls.Add(ruleButtons);

            // The same docking order applies here: the enable box is docked first at the top, the
            // structure group goes under it, and the rules group, added first, fills the rest.
            Controls.Add(rulesGroup);
            Controls.Add(_structureGroup);
            Controls.Add(_enabledCheckBox);
        }

        public EmbeddedContentRegexSettings Settings
        {
            get => _settings;
            set
            {
                // Assigning null leaves the controls showing their previous values, because
                // UpdateControl returns at once.
                _settings = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// Shows the settings again.
        /// </summary>
        public void UpdateControl()
        {
            if (_settings == null)
            {
                return;
            }
            _updating = true;
            try
            {
                _enabledCheckBox.Checked = _settings.Enabled;
                _filterCheckBox.Checked = _settings.FilterByStructureInfo;
                _structureInfoList.Items.Clear();
                // The cast is needed because the ListBox takes an object array. The strings
                // themselves become the items, and RemoveStructureInfo reads them back as strings.
                _structureInfoList.Items.AddRange(_settings.StructureInfos.Cast<object>().ToArray());
                // The rows are rebuilt from scratch after every change, so each row's Tag refers
                // to a rule that is currently in MatchRules.
                _rulesList.Items.Clear();
                foreach (var rule in _settings.MatchRules)
                {
                    _rulesList.Items.Add(CreateRuleItem(rule));
                }
            }
            finally
            {
                _updating = false;
            }
        }

        internal static string GetTagTypeText(MatchRule.TagTypeOption tagType)
        {
            // Any value other than TagPair and Content is shown with the placeholder text.
            switch (tagType)
            {
                case MatchRule.TagTypeOption.TagPair:
                    return StringResources.TagType_TagPair;
                case MatchRule.TagTypeOption.Content:
                    return StringResources.TagType_Content;
                default:
                    return StringResources.TagType_Placeholder;
            }
        }

        private static ListViewItem CreateRuleItem(MatchRule rule)
        {
            var isPair = rule.TagType == MatchRule.TagTypeOption.TagPair;
            // The rule itself is kept in Tag, so EditRule and RemoveRule can find it in MatchRules
            // by reference.
            var item = new ListViewItem(GetTagTypeText(rule.TagType)) { Tag = rule };
            item.SubItems.Add(rule.StartTagRegexValue ?? string.Empty);
            // The end tag and translate columns stay blank for rules that are not tag pairs. For
            // example, a Content rule with the start pattern "<b>" shows only its type text and
            // "<b>".
            item.SubItems.Add(isPair ? rule.EndTagRegexValue ?? string.Empty : string.Empty);
            item.SubItems.Add(isPair ? (rule.ContentTranslatable ? StringResources.Translatable_Translate : StringResources.Translatable_NotTranslate) : string.Empty);
            return item;
        }

        private void Edit(Action<EmbeddedContentRegexSettings> change)
        {
            // Changes that arrive before any settings are assigned are dropped.
            if (!_updating && _settings != null)
            {
                change(_settings);
            }
        }

        private void AddStructureInfo()
        {
            // The text is trimmed, so "  para " is stored as "para". Empty input, or a context
            // that is already listed, adds nothing and leaves the typed text in the box.
            var structureInfo = _structureInfoTextBox.Text.Trim();
            if (structureInfo.Length == 0 || _settings == null || _settings.StructureInfos.Contains(structureInfo))
            {
                return;
            }
            _settings.StructureInfos.Add(structureInfo);
            _structureInfoTextBox.Clear();
            UpdateControl();
        }

        private void RemoveStructureInfo()
        {
            if (_structureInfoList.SelectedItem is string structureInfo && _settings != null)
            {
                _settings.StructureInfos.Remove(structureInfo);
                UpdateControl();
            }
        }

        private void AddRule()
        {
            if (_settings == null)
            {
                return;
            }
            var rule = new MatchRule();
            // The dialog fills in the new rule. The rule is added only if the user accepts; on
            // cancel it is discarded and the list stays unchanged.
            if (MatchRuleDialog.Edit(this, rule, true))
            {
                _settings.MatchRules.Add(rule);
                UpdateControl();
            }
        }

        private void EditRule()
        {
            if (_rulesList.SelectedItems.Count == 0 || _settings == null)
            {
                return;
            }
            var rule = (MatchRule)_rulesList.SelectedItems[0].Tag;
            // The dialog edits a clone, so cancelling leaves the stored rule as it was, including
            // any changes made in the advanced tag properties. On OK the clone takes the
            // original's place at the same index.
            var copy = (MatchRule)rule.Clone();
            if (MatchRuleDialog.Edit(this, copy, false))
            {
                _settings.MatchRules[_settings.MatchRules.IndexOf(rule)] = copy;
                UpdateControl();
            }
        }

        private void RemoveRule()
        {
            if (_rulesList.SelectedItems.Count == 0 || _settings == null)
            {
                return;
            }
            // Only the first selected row is used; the list allows a single selection.
            _settings.MatchRules.Remove((MatchRule)_rulesList.SelectedItems[0].Tag);
            UpdateControl();
        }

        internal static Button CreateButton(string text, Action click)
        {
            var button = new Button { Text = text, AutoSize = true };
            // Wraps a parameterless action as a click handler, so callers need not deal with event
            // arguments.
            button.Click += (sender, e) => click();
            return button;
        }

        internal static FlowLayoutPanel CreateButtonRow(params Button[] buttons)
        {
            // A single row that grows with its buttons and never wraps.
            var row = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.LeftToRight, WrapContents = false };
            row.Controls.AddRange(buttons);
            return row;
        }
    }
}

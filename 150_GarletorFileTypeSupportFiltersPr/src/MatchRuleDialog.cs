/*
 * A modal form that edits one MatchRule in place. Edit builds the dialog from the rule's values,
 * shows it and reports whether the user accepted it. Only when OK is pressed does Ok_Click check
 * the patterns and, if they are valid, copy the main fields into the rule. The advanced tag
 * properties are written into the rule as soon as their own form is accepted. Callers therefore
 * pass in a fresh or cloned rule that they can throw away on cancel, as
 * EmbeddedContentSettingsControl does.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.Processors.WinUI
{
    /// <summary>
    /// Edits one embedded content rule; the tag properties are edited in <see cref="AdvancedTagPropertiesForm"/>.
    /// </summary>
    internal class MatchRuleDialog : Form
    {
        private readonly MatchRule _rule;
        private readonly ComboBox _tagTypeComboBox;
        private readonly TextBox _startTextBox;
        private readonly TextBox _endTextBox;
        private readonly CheckBox _translatableCheckBox;
        private readonly CheckBox _ignoreCaseCheckBox;

        private MatchRuleDialog(MatchRule rule, bool isNew)
        {
            _rule = rule;
            Text = isNew ? StringResources.RuleDialog_TitleAdd : StringResources.RuleDialog_TitleEdit;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            _tagTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            // Items are added in Enum.GetValues order, and the selected index is cast to and from
            // TagTypeOption. The index and the type agree only while the enum values run from zero
            // in that same order.
            foreach (MatchRule.TagTypeOption tagType in Enum.GetValues(typeof(MatchRule.TagTypeOption)))
            {
                _tagTypeComboBox.Items.Add(EmbeddedContentSettingsControl.GetTagTypeText(tagType));
            }
            _tagTypeComboBox.SelectedIndex = (int)rule.TagType;
            // Switching the type at once enables or disables the end tag box and the translatable
            // box.
            _tagTypeComboBox.SelectedIndexChanged += (sender, e) => UpdateEnabled();
            _startTextBox = new TextBox { Text = rule.StartTagRegexValue, Width = 300 };
            _endTextBox = new TextBox { Text = rule.EndTagRegexValue, Width = 300 };
            _translatableCheckBox = new CheckBox { Text = StringResources.Translatable_Translate, Checked = rule.ContentTranslatable, AutoSize = true };
            _ignoreCaseCheckBox = new CheckBox { Text = StringResources.RuleDialog_IgnoreCase, Checked = rule.IgnoreCase, AutoSize = true };

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // The OK button closes the dialog with OK by itself. Ok_Click keeps the dialog open by
            // setting DialogResult back to None.
            ok.Click += Ok_Click;
            AcceptButton = ok;
            CancelButton = cancel;

            var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Dock = DockStyle.Fill, Padding = new Padding(8) };
            AddRow(layout, StringResources.Column_TagType, _tagTypeComboBox);
            AddRow(layout, StringResources.Column_StartTag, _startTextBox);
            AddRow(layout, StringResources.Column_EndTag, _endTextBox);
            AddRow(layout, string.Empty, _translatableCheckBox);
            AddRow(layout, string.Empty, _ignoreCaseCheckBox);
            AddRow(layout, string.Empty, EmbeddedContentSettingsControl.CreateButtonRow(
                EmbeddedContentSettingsControl.CreateButton(StringResources.Button_Advanced, EditAdvanced), ok, cancel));
            Controls.Add(layout);
            // Called once here so the enabled state matches the rule's type before the dialog is
            // shown.
            UpdateEnabled();
        }

        /// <summary>
        /// Shows the dialog; true when the user accepted the changes (made to the rule).
        /// </summary>
        public static bool Edit(IWin32Window owner, MatchRule rule, bool isNew)
        {
            // The form is disposed as soon as it closes; by then the rule has already received any
            // accepted values.
            using (var dialog = new MatchRuleDialog(rule, isNew))
            {
                return dialog.ShowDialog(owner) == DialogResult.OK;
            }
        }

        private static void AddRow(TableLayoutPanel layout, string label, Control control)
        {
            layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(control);
        }

        private MatchRule.TagTypeOption SelectedTagType => (MatchRule.TagTypeOption)_tagTypeComboBox.SelectedIndex;

        private void UpdateEnabled()
        {
            var isPair = SelectedTagType == MatchRule.TagTypeOption.TagPair;
            _endTextBox.Enabled = isPair;
            _translatableCheckBox.Enabled = isPair;
        }

        private void EditAdvanced()
        {
            // The advanced form gets the type selected at this moment, which may differ from the
            // type stored in the rule.
            using (var form = new AdvancedTagPropertiesForm(_rule) { TagType = SelectedTagType })
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // These values are written to the rule right away, even if this dialog is later
                // cancelled.
                _rule.IsSoftBreak = form.IsSoftBreak;
                _rule.IsWordStop = form.IsWordStop;
                _rule.CanHide = form.CanHide;
                _rule.TextEquivalent = form.TextEquivalent;
                _rule.SegmentationHint = form.SegmentationHint;
            }
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            var isPair = SelectedTagType == MatchRule.TagTypeOption.TagPair;
            if (!IsValidRegex(_startTextBox.Text, true) || (isPair && !IsValidRegex(_endTextBox.Text, true)))
            {
                // None keeps the dialog open so the user can correct the pattern; the rule is left
                // untouched.
                DialogResult = DialogResult.None;
                return;
            }
            _rule.TagType = SelectedTagType;
            _rule.StartTagRegexValue = _startTextBox.Text;
            // For a type other than a tag pair, the end pattern is cleared and the content counts
            // as translatable, whatever the disabled controls hold.
            _rule.EndTagRegexValue = isPair ? _endTextBox.Text : string.Empty;
            _rule.ContentTranslatable = !isPair || _translatableCheckBox.Checked;
            _rule.IgnoreCase = _ignoreCaseCheckBox.Checked;
        }

        private bool IsValidRegex(string pattern, bool showMessage)
        {
            try
            {
                // A null or empty pattern counts as invalid. A rule therefore always needs a start
                // pattern, and a tag pair needs an end pattern as well.
                if (!string.IsNullOrEmpty(pattern))
                {
                    // Constructing the Regex parses the pattern and throws ArgumentException on
                    // bad syntax; the object itself is not kept.
                    new Regex(pattern);
                    return true;
                }
            }
            catch (ArgumentException)
            {
            }
            if (showMessage)
            {
                // The refused pattern is passed as the format argument of the error text.
                MessageBox.Show(this, string.Format(StringResources.Error_IncorrectRegex, pattern), StringResources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }
    }
}

/*
 * Shows a modal dialog for one XPath parser rule, filled from the rule given, or with defaults
 * when that is null. The two radio buttons choose the kind of rule: the translate choice yields a
 * translate rule and the tag type choice a within-text rule, each with the value from its combo
 * box. Rule is read after the dialog closes and builds a new rule from the controls on every read.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Parser
{
    /// <summary>
    /// Adds or edits one parser rule: its XPath, and either whether what it selects is translated or whether it is
    /// inline. <see cref="Rule"/> is the rule as the form leaves it.
    /// </summary>
    public class ParserRuleForm : Form
    {
        /// <summary>
        /// These match the items of the translate combo box index for index, so SelectedIndex maps
        /// straight to the stored value and back.
        /// </summary>
        private static readonly string[] TranslateValues = { "yes", "no", "inherit" };
        private readonly TextBox _xPathTextBox = new TextBox { Name = "xPathTextBox", Dock = DockStyle.Top };
        private readonly RadioButton _translateRadioButton = new RadioButton { Name = "translateRadioButton", Dock = DockStyle.Top, Text = WinUIResources.ParserRulesTranslateColumn, Checked = true };
        private readonly ComboBox _translateComboBox = new ComboBox { Name = "translateComboBox", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly RadioButton _tagTypeRadioButton = new RadioButton { Name = "tagTypeRadioButton", Dock = DockStyle.Top, Text = WinUIResources.ParserRulesTagTypeColumn };
        private readonly ComboBox _tagTypeComboBox = new ComboBox { Name = "tagTypeComboBox", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly XmlParserRule _original;

        public ParserRuleForm(XmlParserRule rule)
        {
            _original = rule;
            Text = rule == null ? WinUIResources.XPathRuleDialogAddCaption : WinUIResources.XPathRuleDialogEditCaption;
            Width = 480;
            Height = 240;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            _translateComboBox.Items.AddRange(new object[] { WinUIResources.TranslateRuleYes, WinUIResources.TranslateRuleNo, WinUIResources.TranslateRuleInherit });
            _tagTypeComboBox.Items.AddRange(new object[] { WinUIResources.TagTypeInline, WinUIResources.TagTypeStructure });
            // Both combo boxes start at index 0, so either kind of rule has a value even when a
            // rule of the other kind is being edited.
            _translateComboBox.SelectedIndex = 0;
            _tagTypeComboBox.SelectedIndex = 0;
            if (rule != null)
            {
                _xPathTextBox.Text = rule.XPathSelector;
                if (rule is XmlParserWithinTextRule withinTextRule)
                {
                    // The two radio buttons share the form as their container, so checking this
                    // one unchecks the translate button.
                    _tagTypeRadioButton.Checked = true;
                    // Only "yes" shows as inline; any other WithinText value shows as structure
                    // and is saved back as "no".
                    _tagTypeComboBox.SelectedIndex = withinTextRule.WithinText == "yes" ? 0 : 1;
                }
                else
                {
                    var index = System.Array.IndexOf(TranslateValues, ((XmlParserTranslateRule)rule).Translate);
                    // A Translate value outside the three known ones, null included, shows as
                    // inherit (index 2) and is saved back as "inherit".
                    _translateComboBox.SelectedIndex = index < 0 ? 2 : index;
                }
            }
            var okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.Add(okButton);
            buttons.Controls.Add(cancelButton);
            // The OK and Cancel buttons close the dialog with their DialogResult, and these lines
            // also map Enter and Escape to them.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.Add(_tagTypeComboBox);
            Controls.Add(_tagTypeRadioButton);
            Controls.Add(_translateComboBox);
            Controls.Add(_translateRadioButton);
            Controls.Add(_xPathTextBox);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = "XPath" });
            Controls.Add(buttons);
        }

        /// <summary>
        /// The rule as entered; it keeps the context and tag properties of the rule it edits.
        /// </summary>
        public XmlParserRule Rule
        {
            get
            {
                // The checked radio button decides the kind, so editing can turn a translate rule
                // into a within-text rule or the other way round.
                XmlParserRule rule = _tagTypeRadioButton.Checked
                    ? new XmlParserWithinTextRule { WithinText = _tagTypeComboBox.SelectedIndex == 0 ? "yes" : "no" }
                    : new XmlParserTranslateRule { Translate = TranslateValues[_translateComboBox.SelectedIndex] };
                rule.XPathSelector = _xPathTextBox.Text.Trim();
                // When editing, the context and tag properties of the old rule are set on the new
                // one because the form does not show them; a rule being added gets none here.
                if (_original != null)
                {
                    rule.XmlContextProperties = _original.XmlContextProperties;
                    rule.AdvancedTagProperties = _original.AdvancedTagProperties;
                }
                return rule;
            }
        }
    }
}

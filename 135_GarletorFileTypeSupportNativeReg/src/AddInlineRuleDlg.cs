/*
 * Edits an InlineRule in place. Edit opens the dialog over the rule, the constructor copies the
 * rule into the controls, and the controls are written back only when OK passes Validate. Cancel
 * leaves the rule unchanged. The tag-type choice decides which other fields are enabled. Validate
 * is static and needs no dialog instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Native.RegEx.WinUI
{
    /// <summary>
    /// Adds or edits one inline pattern. The patterns are checked when the dialog is accepted: a placeholder has an
    /// opening pattern only, a pair both; each must be a valid regular expression without a line break.
    /// </summary>
    internal class AddInlineRuleDlg : Form
    {
        /// <summary>
        /// The rule passed to Edit; OkButton_Click is the only place that changes it.
        /// </summary>
        private readonly InlineRule _rule;
        private ComboBox _tagTypeComboBox;
        private TextBox _openingTextBox;
        private TextBox _closingTextBox;
        private ComboBox _translatableComboBox;

        private AddInlineRuleDlg(InlineRule rule, bool isNew)
        {
            _rule = rule;
            InitializeComponent();
            Text = isNew ? StringResources.AddInlineRuleDlgTitle_Add : StringResources.AddInlineRuleDlgTitle_Edit;
            // Index 0 is Placeholder and 1 is Pair, matching the order of the items added in
            // InitializeComponent.
            _tagTypeComboBox.SelectedIndex = rule.TagType == InlineRule.TagTypeOption.Pair ? 1 : 0;
            _openingTextBox.Text = rule.OpeningDef;
            _closingTextBox.Text = rule.ClosingDef;
            // Index 0 means translatable, 1 not translatable.
            _translatableComboBox.SelectedIndex = rule.IsContentTranslatable ? 0 : 1;
            // For a placeholder this disables the closing pattern and the translatable choice.
            UpdateEnabled();
        }

        /// <summary>
        /// Shows the dialog; true when the user accepted it, and the rule holds what was entered.
        /// </summary>
        public static bool Edit(IWin32Window owner, InlineRule rule, bool isNew)
        {
            using (var dialog = new AddInlineRuleDlg(rule, isNew))
            {
                // The using block disposes the form after ShowDialog returns, because a modal form
                // is not disposed when it closes.
                return dialog.ShowDialog(owner) == DialogResult.OK;
            }
        }

        /// <summary>
        /// The message that tells what is wrong with the patterns, or null when they are right.
        /// </summary>
        internal static string Validate(InlineRule.TagTypeOption tagType, string opening, string closing)
        {
            // A placeholder needs an opening pattern and no closing one; for example, opening
            // "<br/>" with closing "x" fails here.
            if (tagType == InlineRule.TagTypeOption.Placeholder && (opening.Length == 0 || closing.Length > 0))
            {
                return StringResources.Error_InlineTagCompleteOpen;
            }
            if (tagType == InlineRule.TagTypeOption.Pair && (opening.Length == 0 || closing.Length == 0))
            {
                return StringResources.Error_InlineTagCompleteBoth;
            }
            // Each non-empty pattern is checked for a line break first and then as a regex. The
            // first failure is reported, opening before closing.
            foreach (var pattern in new[] { opening, closing })
            {
                if (pattern.Length == 0)
                {
                    continue;
                }
                if (!RegexPatternValidation.ValidateAbsenceOfLineBreakCharacter(pattern))
                {
                    return StringResources.Error_StartHasLineBreak;
                }
                try
                {
                    RegexPatternValidation.ValidateRegex(pattern);
                }
                catch (ArgumentException)
                {
                    // Only an ArgumentException counts as an invalid expression; other exceptions
                    // propagate.
                    return StringResources.Error_IncorrectRX;
                }
            }
            return null;
        }

        private InlineRule.TagTypeOption SelectedTagType =>
            _tagTypeComboBox.SelectedIndex == 1 ? InlineRule.TagTypeOption.Pair : InlineRule.TagTypeOption.Placeholder;

        private void UpdateEnabled()
        {
            var isPair = SelectedTagType == InlineRule.TagTypeOption.Pair;
            _closingTextBox.Enabled = isPair;
            _translatableComboBox.Enabled = isPair;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // For a placeholder, an empty closing is validated and stored even if text remains in
            // the disabled box.
            var closing = SelectedTagType == InlineRule.TagTypeOption.Pair ? _closingTextBox.Text : string.Empty;
            var error = Validate(SelectedTagType, _openingTextBox.Text, closing);
            if (error != null)
            {
                MessageBox.Show(this, error, StringResources.AddItem_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting DialogResult to None cancels the OK result the button carries, so the
                // dialog stays open for correction.
                DialogResult = DialogResult.None;
                return;
            }
            _rule.TagType = SelectedTagType;
            _rule.OpeningDef = _openingTextBox.Text;
            _rule.ClosingDef = closing;
            // A placeholder is always stored as translatable, whatever the disabled combo shows.
            _rule.IsContentTranslatable = SelectedTagType == InlineRule.TagTypeOption.Placeholder || _translatableComboBox.SelectedIndex == 0;
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(AddInlineRuleDlg));
            _tagTypeComboBox = new ComboBox { Name = "_tagTypeComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            _tagTypeComboBox.Items.AddRange(new object[] { StringResources.TagTypePlaceholder, StringResources.TagTypePair });
            _tagTypeComboBox.SelectedIndexChanged += (sender, e) => UpdateEnabled();
            _openingTextBox = new TextBox { Name = "_openingTextBox", Width = 300 };
            _closingTextBox = new TextBox { Name = "_closingTextBox", Width = 300 };
            _translatableComboBox = new ComboBox { Name = "_translatableComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            _translatableComboBox.Items.AddRange(new object[] { StringResources.Translatable_Translate, StringResources.Translatable_NotTranslate });

            var okButton = new Button { Name = "_okButton", DialogResult = DialogResult.OK };
            resources.ApplyResources(okButton, "_okButton");
            okButton.Click += OkButton_Click;
            var cancelButton = new Button { Name = "_cancelButton", DialogResult = DialogResult.Cancel };
            resources.ApplyResources(cancelButton, "_cancelButton");
            var buttons = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            buttons.Controls.AddRange(new Control[] { okButton, cancelButton });

            var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Dock = DockStyle.Fill, Padding = new Padding(8) };
            AddRow(layout, resources, "_tagTypeLabel", _tagTypeComboBox);
            AddRow(layout, resources, "_openingLabel", _openingTextBox);
            AddRow(layout, resources, "_closingLabel", _closingTextBox);
            AddRow(layout, resources, "_translatableLabel", _translatableComboBox);
            layout.Controls.Add(new Label());
            layout.Controls.Add(buttons);
            Controls.Add(layout);

            AcceptButton = okButton;
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Name = "AddInlineRuleDlg";
        }

        /// <summary>
        /// Adds a label and then its control, which fills one row of the two-column table.
        /// </summary>
        private static void AddRow(TableLayoutPanel layout, ComponentResourceManager resources, string labelName, Control control)
        {
            var label = new Label { Name = labelName, AutoSize = true, Anchor = AnchorStyles.Left };
            resources.ApplyResources(label, labelName);
            layout.Controls.Add(label);
            layout.Controls.Add(control);
        }
    }
}

/*
 * A WinForms user control that edits a GeneralSettings object for delimited bilingual files: the
 * delimiter, the source, target and comment columns, which lines to skip, and how existing
 * translations are handled. Assigning Settings copies the object's values into the controls
 * through LoadSettings. Most values go back into the object only when UpdateSettings runs, after
 * ValidateInput has checked the column fields; the file-not-matching box is the exception and
 * writes through at once. UpdateUI enables the dependent controls only while the option they rely
 * on is chosen.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.WinUI
{
    public class GenericDelimitedBilingualFileTypeOptionsControl : UserControl, IFileTypeSettingsAware<GeneralSettings>
    {
        /// <summary>
        /// The object being edited. It is null until Settings is assigned, so LoadSettings and
        /// UpdateSettings must not run before then.
        /// </summary>
        private GeneralSettings _settings;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label1;
        private Label label2;
        private NumericUpDown numericUpDownSourceCol;
        private NumericUpDown numericUpDownTranslCol;
        private TextBox textBoxOtherDelim;
        private RadioButton radioButtonOther;
        private RadioButton radioButtonComma;
        private RadioButton radioButtonTab;
        private Label labelDelimiter;
        private CheckBox checkBoxFirstColHead;
        private CheckBox checkBoxCommentExist;
        private NumericUpDown numericUpDownCommentCol;
        private Label label4;
        private CheckBox checkBoxExtractComments;
        private Label label6;
        private Label label7;
        private CheckBox lockExistingTransCheckBox;
        private CheckBox confirmExistingTransCheckBox;
        private CheckBox checkBoxLinesWithoutDelimiter;
        private Label label5;
        private CheckBox filesNotMatchingCheckBox;

        public GenericDelimitedBilingualFileTypeOptionsControl()
        {
            InitializeComponent();
        }

        [SuppressMessage("Microsoft.Globalization", "CA1300:SpecifyMessageBoxOptions", MessageId = "System.Windows.Forms.MessageBox.Show(System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
        private void UpdateUI()
        {
            if (checkBoxExtractComments.Checked)
            {
                checkBoxCommentExist.Enabled = true;
                numericUpDownCommentCol.Enabled = true;
            }
            else
            {
                checkBoxCommentExist.Enabled = false;
                numericUpDownCommentCol.Enabled = false;
            }
            if(radioButtonOther.Checked)
            {
                textBoxOtherDelim.Enabled = true;
            }
            else
            {
                textBoxOtherDelim.Enabled = false;
            }
        }

        public void LoadSettings()
        {
            // Setting one radio button's Checked clears the others in the same panel, so one
            // delimiter shows as selected; an unknown DelimiterType falls back to Comma.
            switch (_settings.DelimiterType)
            {
                case DelimiterType.Tab:
                    radioButtonTab.Checked = true;
                    break;
                case DelimiterType.Comma:
                    radioButtonComma.Checked = true;
                    break;
                case DelimiterType.Other:
                    radioButtonOther.Checked = true;
                    break;
                default :
                    radioButtonComma.Checked = true;
                    break;
            }
            textBoxOtherDelim.Text = _settings.OtherDelimiter;
            checkBoxFirstColHead.Checked = _settings.ExcludeFirstLine;
            checkBoxLinesWithoutDelimiter.Checked = _settings.ExcludeLinesWithoutDelimiter;
            // SourceColumn and TargetColumn must be at least 1, the Minimum set in
            // InitializeComponent, or assigning Value throws ArgumentOutOfRangeException.
            numericUpDownSourceCol.Value = _settings.SourceColumn;
            numericUpDownTranslCol.Value = _settings.TargetColumn;
            numericUpDownCommentCol.Value = _settings.CommentColumn;
            checkBoxExtractComments.Checked = _settings.ExtractComments;
            checkBoxCommentExist.Checked = _settings.ExcludeLinesWithoutComments;
            lockExistingTransCheckBox.Checked = _settings.LockExistingTranslations;
            confirmExistingTransCheckBox.Checked = _settings.ConfirmExistingTranslations;
            filesNotMatchingCheckBox.Checked = _settings.FileNotMatchingFormattingRequirements;
            // Called explicitly because CheckedChanged fires only on an actual change, so a loaded
            // state equal to the current one would leave enabled states stale.
            UpdateUI();
        }

        /// <summary>
        /// Checks that the source and target fields parse as integers and are at least 1; the
        /// comment column is not checked. Text is parsed rather than Value, so whatever sits in the
        /// box, e.g. "abc", fails here. On failure it shows a warning box and returns false.
        /// </summary>
        public bool ValidateInput()
        {
            int temp;
            var valLaunchPath = true;
            valLaunchPath &= Int32.TryParse(numericUpDownSourceCol.Text, out temp);
            valLaunchPath &= Int32.TryParse(numericUpDownTranslCol.Text, out temp);
            if (valLaunchPath)
            {
                if (numericUpDownSourceCol.Value < 1)
                    valLaunchPath = false;

                if (numericUpDownTranslCol.Value < 1)
                    valLaunchPath = false;
            }
            if (!valLaunchPath)
            {
                MessageBox.Show(Resources.MessageValidationFailure,
                Resources.MessageValidationFailureTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Call only after ValidateInput returns true. If no delimiter button is checked,
        /// DelimiterType keeps its previous value, and the custom delimiter text is saved even when
        /// Tab or Comma is chosen.
        /// </summary>
        public void UpdateSettings()
        {
            if (radioButtonTab.Checked) _settings.DelimiterType = DelimiterType.Tab;
            if (radioButtonComma.Checked) _settings.DelimiterType = DelimiterType.Comma;
            if (radioButtonOther.Checked) _settings.DelimiterType = DelimiterType.Other;
            _settings.OtherDelimiter = textBoxOtherDelim.Text;
            _settings.ExcludeFirstLine = checkBoxFirstColHead.Checked;
            _settings.ExcludeLinesWithoutDelimiter = checkBoxLinesWithoutDelimiter.Checked;
            _settings.SourceColumn = (int) numericUpDownSourceCol.Value;
            _settings.TargetColumn = (int) numericUpDownTranslCol.Value;
            _settings.CommentColumn = (int)numericUpDownCommentCol.Value;
            _settings.ExtractComments = checkBoxExtractComments.Checked;
            _settings.ExcludeLinesWithoutComments = checkBoxCommentExist.Checked;
            _settings.LockExistingTranslations = lockExistingTransCheckBox.Checked;
            _settings.ConfirmExistingTranslations = confirmExistingTransCheckBox.Checked;
            _settings.FileNotMatchingFormattingRequirements = filesNotMatchingCheckBox.Checked;
        }

        private void checkBoxCommentExist_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Wired to the Other button, and it also fires when Other is unchecked by picking Tab or
        /// Comma, which disables the text box.
        /// </summary>
        private void radioButtonOther_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void checkBoxExtractComments_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Wired to the extract-comments box, so toggling that box switches the comment options on
        /// or off.
        /// </summary>
        private void checkBoxExtractComments_CheckedChanged_1(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void checkBoxExcludeNumberCol_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void filesNotMatchingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Writes straight into the settings object instead of waiting for UpdateSettings;
            // during LoadSettings it only writes back the value that was just read.
            _settings.FileNotMatchingFormattingRequirements = filesNotMatchingCheckBox.Checked;
        }

        /// <summary>
        /// Gets and sets settings.
        /// </summary>
        public GeneralSettings Settings
        {
            get { return _settings; }
            set
            {
                // Assigning runs LoadSettings at once, so the value must not be null, because
                // LoadSettings reads its DelimiterType first.
                _settings = value;
                LoadSettings();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a single table: the delimiter heading and the Tab, Comma and Other buttons fill
        /// rows 0–3, with the custom text box beside Other. Source and target columns are in rows
        /// 4–5, the comment options in 7–9 and the line exclusions in 12–13. The
        /// existing-translation options are in 16–17 and the file-not-matching box is in row 19.
        /// Text and sizes come from the resource file, and both column fields get Minimum 1 and
        /// start at 1.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(GenericDelimitedBilingualFileTypeOptionsControl));
            tableLayoutPanel3 = new TableLayoutPanel();
            lockExistingTransCheckBox = new CheckBox();
            confirmExistingTransCheckBox = new CheckBox();
            label7 = new Label();
            label6 = new Label();
            labelDelimiter = new Label();
            checkBoxFirstColHead = new CheckBox();
            checkBoxCommentExist = new CheckBox();
            numericUpDownCommentCol = new NumericUpDown();
            label4 = new Label();
            checkBoxExtractComments = new CheckBox();
            textBoxOtherDelim = new TextBox();
            radioButtonOther = new RadioButton();
            radioButtonComma = new RadioButton();
            radioButtonTab = new RadioButton();
            label1 = new Label();
            label2 = new Label();
            numericUpDownSourceCol = new NumericUpDown();
            numericUpDownTranslCol = new NumericUpDown();
            checkBoxLinesWithoutDelimiter = new CheckBox();
            label5 = new Label();
            filesNotMatchingCheckBox = new CheckBox();
            tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize)numericUpDownCommentCol).BeginInit();
            ((ISupportInitialize)numericUpDownSourceCol).BeginInit();
            ((ISupportInitialize)numericUpDownTranslCol).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(lockExistingTransCheckBox, 0, 17);
            tableLayoutPanel3.Controls.Add(confirmExistingTransCheckBox, 0, 16);
            tableLayoutPanel3.Controls.Add(label7, 0, 15);
            tableLayoutPanel3.Controls.Add(label6, 0, 11);
            tableLayoutPanel3.Controls.Add(labelDelimiter, 0, 0);
            tableLayoutPanel3.Controls.Add(checkBoxFirstColHead, 0, 13);
            tableLayoutPanel3.Controls.Add(checkBoxCommentExist, 1, 9);
            tableLayoutPanel3.Controls.Add(numericUpDownCommentCol, 2, 8);
            tableLayoutPanel3.Controls.Add(label4, 1, 8);
            tableLayoutPanel3.Controls.Add(checkBoxExtractComments, 0, 7);
            tableLayoutPanel3.Controls.Add(textBoxOtherDelim, 2, 3);
            tableLayoutPanel3.Controls.Add(radioButtonOther, 0, 3);
            tableLayoutPanel3.Controls.Add(radioButtonComma, 0, 2);
            tableLayoutPanel3.Controls.Add(radioButtonTab, 0, 1);
            tableLayoutPanel3.Controls.Add(label1, 0, 4);
            tableLayoutPanel3.Controls.Add(label2, 0, 5);
            tableLayoutPanel3.Controls.Add(numericUpDownSourceCol, 2, 4);
            tableLayoutPanel3.Controls.Add(numericUpDownTranslCol, 2, 5);
            tableLayoutPanel3.Controls.Add(checkBoxLinesWithoutDelimiter, 0, 12);
            tableLayoutPanel3.Controls.Add(label5, 0, 18);
            tableLayoutPanel3.Controls.Add(filesNotMatchingCheckBox, 0, 19);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lockExistingTransCheckBox
            // 
            resources.ApplyResources(lockExistingTransCheckBox, "lockExistingTransCheckBox");
            tableLayoutPanel3.SetColumnSpan(lockExistingTransCheckBox, 2);
            lockExistingTransCheckBox.Name = "lockExistingTransCheckBox";
            lockExistingTransCheckBox.UseVisualStyleBackColor = true;
            // 
            // confirmExistingTransCheckBox
            // 
            resources.ApplyResources(confirmExistingTransCheckBox, "confirmExistingTransCheckBox");
            tableLayoutPanel3.SetColumnSpan(confirmExistingTransCheckBox, 2);
            confirmExistingTransCheckBox.Name = "confirmExistingTransCheckBox";
            confirmExistingTransCheckBox.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            tableLayoutPanel3.SetColumnSpan(label7, 2);
            label7.ForeColor = SystemColors.Highlight;
            label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            tableLayoutPanel3.SetColumnSpan(label6, 2);
            label6.ForeColor = SystemColors.Highlight;
            label6.Name = "label6";
            // 
            // labelDelimiter
            // 
            resources.ApplyResources(labelDelimiter, "labelDelimiter");
            tableLayoutPanel3.SetColumnSpan(labelDelimiter, 2);
            labelDelimiter.ForeColor = SystemColors.Highlight;
            labelDelimiter.Name = "labelDelimiter";
            // 
            // checkBoxFirstColHead
            // 
            resources.ApplyResources(checkBoxFirstColHead, "checkBoxFirstColHead");
            tableLayoutPanel3.SetColumnSpan(checkBoxFirstColHead, 2);
            checkBoxFirstColHead.Name = "checkBoxFirstColHead";
            checkBoxFirstColHead.UseVisualStyleBackColor = true;
            // 
            // checkBoxCommentExist
            // 
            resources.ApplyResources(checkBoxCommentExist, "checkBoxCommentExist");
            checkBoxCommentExist.Name = "checkBoxCommentExist";
            checkBoxCommentExist.UseVisualStyleBackColor = true;
            // 
            // numericUpDownCommentCol
            // 
            resources.ApplyResources(numericUpDownCommentCol, "numericUpDownCommentCol");
            numericUpDownCommentCol.Name = "numericUpDownCommentCol";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // checkBoxExtractComments
            // 
            resources.ApplyResources(checkBoxExtractComments, "checkBoxExtractComments");
            tableLayoutPanel3.SetColumnSpan(checkBoxExtractComments, 2);
            checkBoxExtractComments.Name = "checkBoxExtractComments";
            checkBoxExtractComments.UseVisualStyleBackColor = true;
            checkBoxExtractComments.CheckedChanged += checkBoxExtractComments_CheckedChanged_1;
            // 
            // textBoxOtherDelim
            // 
            resources.ApplyResources(textBoxOtherDelim, "textBoxOtherDelim");
            textBoxOtherDelim.Name = "textBoxOtherDelim";
            // 
            // radioButtonOther
            // 
            resources.ApplyResources(radioButtonOther, "radioButtonOther");
            tableLayoutPanel3.SetColumnSpan(radioButtonOther, 2);
            radioButtonOther.Name = "radioButtonOther";
            radioButtonOther.TabStop = true;
            radioButtonOther.Tag = "2";
            radioButtonOther.UseVisualStyleBackColor = true;
            radioButtonOther.CheckedChanged += radioButtonOther_CheckedChanged;
            // 
            // radioButtonComma
            // 
            resources.ApplyResources(radioButtonComma, "radioButtonComma");
            tableLayoutPanel3.SetColumnSpan(radioButtonComma, 2);
            radioButtonComma.Name = "radioButtonComma";
            radioButtonComma.TabStop = true;
            radioButtonComma.Tag = "1";
            radioButtonComma.UseVisualStyleBackColor = true;
            // 
            // radioButtonTab
            // 
            resources.ApplyResources(radioButtonTab, "radioButtonTab");
            tableLayoutPanel3.SetColumnSpan(radioButtonTab, 2);
            radioButtonTab.Name = "radioButtonTab";
            radioButtonTab.TabStop = true;
            radioButtonTab.Tag = "0";
            radioButtonTab.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            tableLayoutPanel3.SetColumnSpan(label1, 2);
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            tableLayoutPanel3.SetColumnSpan(label2, 2);
            label2.Name = "label2";
            // 
            // numericUpDownSourceCol
            // 
            resources.ApplyResources(numericUpDownSourceCol, "numericUpDownSourceCol");
            numericUpDownSourceCol.Minimum = new decimal(1);
            numericUpDownSourceCol.Name = "numericUpDownSourceCol";
            numericUpDownSourceCol.Value = new decimal(1);
            // 
            // numericUpDownTranslCol
            // 
            resources.ApplyResources(numericUpDownTranslCol, "numericUpDownTranslCol");
            numericUpDownTranslCol.Minimum = new decimal(1);
            numericUpDownTranslCol.Name = "numericUpDownTranslCol";
            numericUpDownTranslCol.Value = new decimal(1);
            // 
            // checkBoxLinesWithoutDelimiter
            // 
            resources.ApplyResources(checkBoxLinesWithoutDelimiter, "checkBoxLinesWithoutDelimiter");
            tableLayoutPanel3.SetColumnSpan(checkBoxLinesWithoutDelimiter, 2);
            checkBoxLinesWithoutDelimiter.Name = "checkBoxLinesWithoutDelimiter";
            checkBoxLinesWithoutDelimiter.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            tableLayoutPanel3.SetColumnSpan(label5, 2);
            label5.ForeColor = SystemColors.Highlight;
            label5.Name = "label5";
            // 
            // filesNotMatchingCheckBox
            // 
            resources.ApplyResources(filesNotMatchingCheckBox, "filesNotMatchingCheckBox");
            tableLayoutPanel3.SetColumnSpan(filesNotMatchingCheckBox, 2);
            filesNotMatchingCheckBox.Name = "filesNotMatchingCheckBox";
            filesNotMatchingCheckBox.UseVisualStyleBackColor = true;
            filesNotMatchingCheckBox.CheckedChanged += filesNotMatchingCheckBox_CheckedChanged;
            // 
            // GenericDelimitedBilingualFileTypeOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel3);
            Name = "GenericDelimitedBilingualFileTypeOptionsControl";
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ((ISupportInitialize)numericUpDownCommentCol).EndInit();
            ((ISupportInitialize)numericUpDownSourceCol).EndInit();
            ((ISupportInitialize)numericUpDownTranslCol).EndInit();
            ResumeLayout(false);
        }
    }
}

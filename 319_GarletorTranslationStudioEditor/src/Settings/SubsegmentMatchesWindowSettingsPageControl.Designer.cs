namespace Garletor.TranslationStudio.Editor.Settings
{
    partial class SubsegmentMatchesWindowSettingsPageControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubsegmentMatchesWindowSettingsPageControl));
            this._concordanceSearchGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.switchToFragmentMatchesWindowAutomaticallyCheckBox = new System.Windows.Forms.CheckBox();
            this._displayGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.searchFragmentHighlightingColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.searchFragmentHighlightingColorLabel = new System.Windows.Forms.Label();
            this.fragmentMatchesHighlightingColorLabel = new System.Windows.Forms.Label();
            this.fragmentMatchesHighlightingColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.fontSizeGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.fontSizeDescriptionLabel = new System.Windows.Forms.Label();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.minimumSourceFontSizeLabel = new System.Windows.Forms.Label();
            this.minimumSourceFontSizeComboBox = new System.Windows.Forms.ComboBox();
            this.minimumTargetFontSizeLabel = new System.Windows.Forms.Label();
            this.minimumTargetFontSizeComboBox = new System.Windows.Forms.ComboBox();
            this._concordanceSearchGroupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this._displayGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchFragmentHighlightingColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fragmentMatchesHighlightingColorPicker)).BeginInit();
            this.fontSizeGroupBox.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _concordanceSearchGroupBox
            // 
            resources.ApplyResources(this._concordanceSearchGroupBox, "_concordanceSearchGroupBox");
            this._concordanceSearchGroupBox.Controls.Add(this.tableLayoutPanel2);
            this._concordanceSearchGroupBox.Name = "_concordanceSearchGroupBox";
            this._concordanceSearchGroupBox.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.switchToFragmentMatchesWindowAutomaticallyCheckBox, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // switchToFragmentMatchesWindowAutomaticallyCheckBox
            // 
            resources.ApplyResources(this.switchToFragmentMatchesWindowAutomaticallyCheckBox, "switchToFragmentMatchesWindowAutomaticallyCheckBox");
            this.switchToFragmentMatchesWindowAutomaticallyCheckBox.Name = "switchToFragmentMatchesWindowAutomaticallyCheckBox";
            this.switchToFragmentMatchesWindowAutomaticallyCheckBox.UseVisualStyleBackColor = true;
            // 
            // _displayGroupBox
            // 
            resources.ApplyResources(this._displayGroupBox, "_displayGroupBox");
            this._displayGroupBox.Controls.Add(this.tableLayoutPanel1);
            this._displayGroupBox.Name = "_displayGroupBox";
            this._displayGroupBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.searchFragmentHighlightingColorPicker, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.searchFragmentHighlightingColorLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.fragmentMatchesHighlightingColorLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.fragmentMatchesHighlightingColorPicker, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // searchFragmentHighlightingColorPicker
            // 
            resources.ApplyResources(this.searchFragmentHighlightingColorPicker, "searchFragmentHighlightingColorPicker");
            this.searchFragmentHighlightingColorPicker.Name = "searchFragmentHighlightingColorPicker";
            // 
            // searchFragmentHighlightingColorLabel
            // 
            resources.ApplyResources(this.searchFragmentHighlightingColorLabel, "searchFragmentHighlightingColorLabel");
            this.searchFragmentHighlightingColorLabel.Name = "searchFragmentHighlightingColorLabel";
            // 
            // fragmentMatchesHighlightingColorLabel
            // 
            resources.ApplyResources(this.fragmentMatchesHighlightingColorLabel, "fragmentMatchesHighlightingColorLabel");
            this.fragmentMatchesHighlightingColorLabel.Name = "fragmentMatchesHighlightingColorLabel";
            // 
            // fragmentMatchesHighlightingColorPicker
            // 
            resources.ApplyResources(this.fragmentMatchesHighlightingColorPicker, "fragmentMatchesHighlightingColorPicker");
            this.fragmentMatchesHighlightingColorPicker.Name = "fragmentMatchesHighlightingColorPicker";
            // 
            // fontSizeGroupBox
            // 
            resources.ApplyResources(this.fontSizeGroupBox, "fontSizeGroupBox");
            this.fontSizeGroupBox.Controls.Add(this.tableLayoutPanel3);
            this.fontSizeGroupBox.Name = "fontSizeGroupBox";
            this.fontSizeGroupBox.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.fontSizeDescriptionLabel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._tableLayoutPanel, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // fontSizeDescriptionLabel
            // 
            resources.ApplyResources(this.fontSizeDescriptionLabel, "fontSizeDescriptionLabel");
            this.tableLayoutPanel3.SetColumnSpan(this.fontSizeDescriptionLabel, 4);
            this.fontSizeDescriptionLabel.Name = "fontSizeDescriptionLabel";
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this.minimumSourceFontSizeLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this.minimumSourceFontSizeComboBox, 1, 0);
            this._tableLayoutPanel.Controls.Add(this.minimumTargetFontSizeLabel, 2, 0);
            this._tableLayoutPanel.Controls.Add(this.minimumTargetFontSizeComboBox, 3, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // minimumSourceFontSizeLabel
            // 
            resources.ApplyResources(this.minimumSourceFontSizeLabel, "minimumSourceFontSizeLabel");
            this.minimumSourceFontSizeLabel.Name = "minimumSourceFontSizeLabel";
            // 
            // minimumSourceFontSizeComboBox
            // 
            this.minimumSourceFontSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.minimumSourceFontSizeComboBox.Items.AddRange(new object[] {
            resources.GetString("minimumSourceFontSizeComboBox.Items"),
            resources.GetString("minimumSourceFontSizeComboBox.Items1"),
            resources.GetString("minimumSourceFontSizeComboBox.Items2"),
            resources.GetString("minimumSourceFontSizeComboBox.Items3"),
            resources.GetString("minimumSourceFontSizeComboBox.Items4"),
            resources.GetString("minimumSourceFontSizeComboBox.Items5"),
            resources.GetString("minimumSourceFontSizeComboBox.Items6"),
            resources.GetString("minimumSourceFontSizeComboBox.Items7"),
            resources.GetString("minimumSourceFontSizeComboBox.Items8"),
            resources.GetString("minimumSourceFontSizeComboBox.Items9"),
            resources.GetString("minimumSourceFontSizeComboBox.Items10"),
            resources.GetString("minimumSourceFontSizeComboBox.Items11"),
            resources.GetString("minimumSourceFontSizeComboBox.Items12"),
            resources.GetString("minimumSourceFontSizeComboBox.Items13"),
            resources.GetString("minimumSourceFontSizeComboBox.Items14"),
            resources.GetString("minimumSourceFontSizeComboBox.Items15"),
            resources.GetString("minimumSourceFontSizeComboBox.Items16")});
            resources.ApplyResources(this.minimumSourceFontSizeComboBox, "minimumSourceFontSizeComboBox");
            this.minimumSourceFontSizeComboBox.Name = "minimumSourceFontSizeComboBox";
            // 
            // minimumTargetFontSizeLabel
            // 
            resources.ApplyResources(this.minimumTargetFontSizeLabel, "minimumTargetFontSizeLabel");
            this.minimumTargetFontSizeLabel.Name = "minimumTargetFontSizeLabel";
            // 
            // minimumTargetFontSizeComboBox
            // 
            this.minimumTargetFontSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.minimumTargetFontSizeComboBox.Items.AddRange(new object[] {
            resources.GetString("minimumTargetFontSizeComboBox.Items"),
            resources.GetString("minimumTargetFontSizeComboBox.Items1"),
            resources.GetString("minimumTargetFontSizeComboBox.Items2"),
            resources.GetString("minimumTargetFontSizeComboBox.Items3"),
            resources.GetString("minimumTargetFontSizeComboBox.Items4"),
            resources.GetString("minimumTargetFontSizeComboBox.Items5"),
            resources.GetString("minimumTargetFontSizeComboBox.Items6"),
            resources.GetString("minimumTargetFontSizeComboBox.Items7"),
            resources.GetString("minimumTargetFontSizeComboBox.Items8"),
            resources.GetString("minimumTargetFontSizeComboBox.Items9"),
            resources.GetString("minimumTargetFontSizeComboBox.Items10"),
            resources.GetString("minimumTargetFontSizeComboBox.Items11"),
            resources.GetString("minimumTargetFontSizeComboBox.Items12"),
            resources.GetString("minimumTargetFontSizeComboBox.Items13"),
            resources.GetString("minimumTargetFontSizeComboBox.Items14"),
            resources.GetString("minimumTargetFontSizeComboBox.Items15"),
            resources.GetString("minimumTargetFontSizeComboBox.Items16")});
            resources.ApplyResources(this.minimumTargetFontSizeComboBox, "minimumTargetFontSizeComboBox");
            this.minimumTargetFontSizeComboBox.Name = "minimumTargetFontSizeComboBox";
            // 
            // SubsegmentMatchesWindowSettingsPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fontSizeGroupBox);
            this.Controls.Add(this._displayGroupBox);
            this.Controls.Add(this._concordanceSearchGroupBox);
            this.Name = "SubsegmentMatchesWindowSettingsPageControl";
            this._concordanceSearchGroupBox.ResumeLayout(false);
            this._concordanceSearchGroupBox.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this._displayGroupBox.ResumeLayout(false);
            this._displayGroupBox.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchFragmentHighlightingColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fragmentMatchesHighlightingColorPicker)).EndInit();
            this.fontSizeGroupBox.ResumeLayout(false);
            this.fontSizeGroupBox.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox _concordanceSearchGroupBox;
        private System.Windows.Forms.CheckBox switchToFragmentMatchesWindowAutomaticallyCheckBox;
        private System.Windows.Forms.GroupBox _displayGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker searchFragmentHighlightingColorPicker;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker fragmentMatchesHighlightingColorPicker;
        private System.Windows.Forms.Label searchFragmentHighlightingColorLabel;
        private System.Windows.Forms.Label fragmentMatchesHighlightingColorLabel;
        private System.Windows.Forms.GroupBox fontSizeGroupBox;
        private System.Windows.Forms.Label minimumSourceFontSizeLabel;
        private System.Windows.Forms.ComboBox minimumSourceFontSizeComboBox;
        private System.Windows.Forms.Label minimumTargetFontSizeLabel;
        private System.Windows.Forms.ComboBox minimumTargetFontSizeComboBox;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label fontSizeDescriptionLabel;

    }
}

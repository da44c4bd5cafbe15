namespace Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest.Preferences
{
    public partial class AnyAutoSuggestPreferencePageControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.TextBox _machineTranslationCreatedByUsersTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox _enableExactTranslationMemoryMatchCheckBox;
        private System.Windows.Forms.CheckBox _enableFuzzyTranslationMemoryMatchCheckBox;
        private System.Windows.Forms.CheckBox _enableMachineTranslationCheckBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown _minTokenLengthNumericUpDown;
        private System.Windows.Forms.TextBox _chunkTagNamesTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown _minPrefixLengthNumericUpDown;
        private System.Windows.Forms.GroupBox _anyAutoSuggestGroupBox;
        private System.Windows.Forms.CheckBox _enableConcordanceCheckBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnyAutoSuggestPreferencePageControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._machineTranslationCreatedByUsersTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._enableExactTranslationMemoryMatchCheckBox = new System.Windows.Forms.CheckBox();
            this._enableFuzzyTranslationMemoryMatchCheckBox = new System.Windows.Forms.CheckBox();
            this._enableMachineTranslationCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._minTokenLengthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._chunkTagNamesTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._minPrefixLengthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._enableConcordanceCheckBox = new System.Windows.Forms.CheckBox();
            this._anyAutoSuggestGroupBox = new System.Windows.Forms.GroupBox();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._minTokenLengthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._minPrefixLengthNumericUpDown)).BeginInit();
            this._anyAutoSuggestGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._machineTranslationCreatedByUsersTextBox, 0, 10);
            this._tableLayoutPanel.Controls.Add(this.label2, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._enableExactTranslationMemoryMatchCheckBox, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._enableFuzzyTranslationMemoryMatchCheckBox, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._enableMachineTranslationCheckBox, 0, 3);
            this._tableLayoutPanel.Controls.Add(this.label3, 0, 5);
            this._tableLayoutPanel.Controls.Add(this.label4, 0, 11);
            this._tableLayoutPanel.Controls.Add(this._minTokenLengthNumericUpDown, 0, 6);
            this._tableLayoutPanel.Controls.Add(this._chunkTagNamesTextBox, 0, 12);
            this._tableLayoutPanel.Controls.Add(this.label5, 0, 9);
            this._tableLayoutPanel.Controls.Add(this.label1, 0, 7);
            this._tableLayoutPanel.Controls.Add(this._minPrefixLengthNumericUpDown, 0, 8);
            this._tableLayoutPanel.Controls.Add(this._enableConcordanceCheckBox, 0, 4);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _machineTranslationCreatedByUsersTextBox
            // 
            resources.ApplyResources(this._machineTranslationCreatedByUsersTextBox, "_machineTranslationCreatedByUsersTextBox");
            this._machineTranslationCreatedByUsersTextBox.Name = "_machineTranslationCreatedByUsersTextBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _enableExactTranslationMemoryMatchCheckBox
            // 
            resources.ApplyResources(this._enableExactTranslationMemoryMatchCheckBox, "_enableExactTranslationMemoryMatchCheckBox");
            this._enableExactTranslationMemoryMatchCheckBox.Name = "_enableExactTranslationMemoryMatchCheckBox";
            this._enableExactTranslationMemoryMatchCheckBox.UseVisualStyleBackColor = true;
            // 
            // _enableFuzzyTranslationMemoryMatchCheckBox
            // 
            resources.ApplyResources(this._enableFuzzyTranslationMemoryMatchCheckBox, "_enableFuzzyTranslationMemoryMatchCheckBox");
            this._enableFuzzyTranslationMemoryMatchCheckBox.Name = "_enableFuzzyTranslationMemoryMatchCheckBox";
            this._enableFuzzyTranslationMemoryMatchCheckBox.UseVisualStyleBackColor = true;
            // 
            // _enableMachineTranslationCheckBox
            // 
            resources.ApplyResources(this._enableMachineTranslationCheckBox, "_enableMachineTranslationCheckBox");
            this._enableMachineTranslationCheckBox.Name = "_enableMachineTranslationCheckBox";
            this._enableMachineTranslationCheckBox.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // _minTokenLengthNumericUpDown
            // 
            resources.ApplyResources(this._minTokenLengthNumericUpDown, "_minTokenLengthNumericUpDown");
            this._minTokenLengthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._minTokenLengthNumericUpDown.Name = "_minTokenLengthNumericUpDown";
            this._minTokenLengthNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _chunkTagNamesTextBox
            // 
            resources.ApplyResources(this._chunkTagNamesTextBox, "_chunkTagNamesTextBox");
            this._chunkTagNamesTextBox.Name = "_chunkTagNamesTextBox";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _minPrefixLengthNumericUpDown
            // 
            resources.ApplyResources(this._minPrefixLengthNumericUpDown, "_minPrefixLengthNumericUpDown");
            this._minPrefixLengthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._minPrefixLengthNumericUpDown.Name = "_minPrefixLengthNumericUpDown";
            this._minPrefixLengthNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _enableConcordanceCheckBox
            // 
            resources.ApplyResources(this._enableConcordanceCheckBox, "_enableConcordanceCheckBox");
            this._enableConcordanceCheckBox.Name = "_enableConcordanceCheckBox";
            this._enableConcordanceCheckBox.UseVisualStyleBackColor = true;
            // 
            // _anyAutoSuggestGroupBox
            // 
            resources.ApplyResources(this._anyAutoSuggestGroupBox, "_anyAutoSuggestGroupBox");
            this._anyAutoSuggestGroupBox.Controls.Add(this._tableLayoutPanel);
            this._anyAutoSuggestGroupBox.Name = "_anyAutoSuggestGroupBox";
            this._anyAutoSuggestGroupBox.TabStop = false;
            // 
            // AnyAutoSuggestPreferencePageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._anyAutoSuggestGroupBox);
            this.Name = "AnyAutoSuggestPreferencePageControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._minTokenLengthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._minPrefixLengthNumericUpDown)).EndInit();
            this._anyAutoSuggestGroupBox.ResumeLayout(false);
            this._anyAutoSuggestGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

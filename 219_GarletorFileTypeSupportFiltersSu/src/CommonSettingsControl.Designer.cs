namespace Garletor.FileTypeSupport.Filters.Subtitles.WinUI
{
    partial class CommonSettingsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
            this.commonSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.processLineBreaksCheckBox = new System.Windows.Forms.CheckBox();
            this.lineWrappingControlsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lineLengthInput = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.commonSettingsGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.lineWrappingControlsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineLengthInput)).BeginInit();
            this.SuspendLayout();
            // 
            // commonSettingsGroupBox
            // 
            resources.ApplyResources(this.commonSettingsGroupBox, "commonSettingsGroupBox");
            this.commonSettingsGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.commonSettingsGroupBox.Name = "commonSettingsGroupBox";
            this.commonSettingsGroupBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.processLineBreaksCheckBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lineWrappingControlsPanel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // processLineBreaksCheckBox
            // 
            resources.ApplyResources(this.processLineBreaksCheckBox, "processLineBreaksCheckBox");
            this.processLineBreaksCheckBox.Name = "processLineBreaksCheckBox";
            this.processLineBreaksCheckBox.UseVisualStyleBackColor = true;
            this.processLineBreaksCheckBox.CheckedChanged += new System.EventHandler(this.processLineBreaksCheckBox_CheckedChanged);
            // 
            // lineWrappingControlsPanel
            // 
            this.lineWrappingControlsPanel.Controls.Add(this.label1);
            this.lineWrappingControlsPanel.Controls.Add(this.lineLengthInput);
            this.lineWrappingControlsPanel.Controls.Add(this.label2);
            resources.ApplyResources(this.lineWrappingControlsPanel, "lineWrappingControlsPanel");
            this.lineWrappingControlsPanel.Name = "lineWrappingControlsPanel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lineLengthInput
            // 
            resources.ApplyResources(this.lineLengthInput, "lineLengthInput");
            this.lineLengthInput.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.lineLengthInput.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.lineLengthInput.Name = "lineLengthInput";
            this.lineLengthInput.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.lineLengthInput.ValueChanged += new System.EventHandler(this.lineLengthInput_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // CommonSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.commonSettingsGroupBox);
            this.Name = "CommonSettingsControl";
            this.commonSettingsGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.lineWrappingControlsPanel.ResumeLayout(false);
            this.lineWrappingControlsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineLengthInput)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox commonSettingsGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox processLineBreaksCheckBox;
        private System.Windows.Forms.FlowLayoutPanel lineWrappingControlsPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown lineLengthInput;
        private System.Windows.Forms.Label label2;
    }
}

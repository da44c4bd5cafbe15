using System.ComponentModel;

namespace Garletor.TranslationStudio.Common.Settings
{
	partial class EditorFontSizeControl
	{
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
         System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(EditorFontSizeControl));
            this._adaptFontSizesCheckBox = new System.Windows.Forms.CheckBox();
            this._minimumSourceFontSizeLabel = new System.Windows.Forms.Label();
            this._minimumTargetFontSizeLabel = new System.Windows.Forms.Label();
            this._minimumSourceFontSizeComboBox = new System.Windows.Forms.ComboBox();
            this._maximumSourceFontSizeComboBox = new System.Windows.Forms.ComboBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._maximumSourceFontSizeLabel = new System.Windows.Forms.Label();
            this._maximumTargetFontSizeLabel = new System.Windows.Forms.Label();
            this._minimumTargetFontSizeComboBox = new System.Windows.Forms.ComboBox();
            this._maximumTargetFontSizeComboBox = new System.Windows.Forms.ComboBox();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _adaptFontSizesCheckBox
            // 
            resources.ApplyResources(this._adaptFontSizesCheckBox, "_adaptFontSizesCheckBox");
            this._adaptFontSizesCheckBox.Name = "_adaptFontSizesCheckBox";
            this._adaptFontSizesCheckBox.UseVisualStyleBackColor = true;
            this._adaptFontSizesCheckBox.CheckedChanged += new System.EventHandler(this._adaptFontSizesCheckBox_CheckedChanged);
            // 
            // _minimumSourceFontSizeLabel
            // 
            resources.ApplyResources(this._minimumSourceFontSizeLabel, "_minimumSourceFontSizeLabel");
            this._minimumSourceFontSizeLabel.Name = "_minimumSourceFontSizeLabel";
            // 
            // _minimumTargetFontSizeLabel
            // 
            resources.ApplyResources(this._minimumTargetFontSizeLabel, "_minimumTargetFontSizeLabel");
            this._minimumTargetFontSizeLabel.Name = "_minimumTargetFontSizeLabel";
            // 
            // _minimumSourceFontSizeComboBox
            // 
            this._minimumSourceFontSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._minimumSourceFontSizeComboBox.Items.AddRange(new object[] {
                resources.GetString("_minimumSourceFontSizeComboBox.Items"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items1"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items2"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items3"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items4"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items5"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items6"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items7"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items8"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items9"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items10"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items11"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items12"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items13"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items14"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items15"),
                resources.GetString("_minimumSourceFontSizeComboBox.Items16")});
            resources.ApplyResources(this._minimumSourceFontSizeComboBox, "_minimumSourceFontSizeComboBox");
            this._minimumSourceFontSizeComboBox.Name = "_minimumSourceFontSizeComboBox";
            // 
            // _maximumSourceFontSizeComboBox
            // 
            this._maximumSourceFontSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._maximumSourceFontSizeComboBox.Items.AddRange(new object[] {
                resources.GetString("_maximumSourceFontSizeComboBox.Items"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items1"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items2"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items3"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items4"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items5"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items6"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items7"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items8"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items9"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items10"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items11"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items12"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items13"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items14"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items15"),
                resources.GetString("_maximumSourceFontSizeComboBox.Items16")});
            resources.ApplyResources(this._maximumSourceFontSizeComboBox, "_maximumSourceFontSizeComboBox");
            this._maximumSourceFontSizeComboBox.Name = "_maximumSourceFontSizeComboBox";
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._maximumSourceFontSizeLabel, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._adaptFontSizesCheckBox, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._maximumSourceFontSizeComboBox, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._minimumSourceFontSizeLabel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._minimumSourceFontSizeComboBox, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._minimumTargetFontSizeLabel, 2, 1);
            this._tableLayoutPanel.Controls.Add(this._maximumTargetFontSizeLabel, 2, 2);
            this._tableLayoutPanel.Controls.Add(this._minimumTargetFontSizeComboBox, 3, 1);
            this._tableLayoutPanel.Controls.Add(this._maximumTargetFontSizeComboBox, 3, 2);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _maximumSourceFontSizeLabel
            // 
            resources.ApplyResources(this._maximumSourceFontSizeLabel, "_maximumSourceFontSizeLabel");
            this._maximumSourceFontSizeLabel.Name = "_maximumSourceFontSizeLabel";
            // 
            // _maximumTargetFontSizeLabel
            // 
            resources.ApplyResources(this._maximumTargetFontSizeLabel, "_maximumTargetFontSizeLabel");
            this._maximumTargetFontSizeLabel.Name = "_maximumTargetFontSizeLabel";
            // 
            // _minimumTargetFontSizeComboBox
            // 
            this._minimumTargetFontSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._minimumTargetFontSizeComboBox.Items.AddRange(new object[] {
                resources.GetString("_minimumTargetFontSizeComboBox.Items"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items1"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items2"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items3"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items4"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items5"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items6"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items7"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items8"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items9"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items10"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items11"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items12"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items13"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items14"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items15"),
                resources.GetString("_minimumTargetFontSizeComboBox.Items16")});
            resources.ApplyResources(this._minimumTargetFontSizeComboBox, "_minimumTargetFontSizeComboBox");
            this._minimumTargetFontSizeComboBox.Name = "_minimumTargetFontSizeComboBox";
            // 
            // _maximumTargetFontSizeComboBox
            // 
            this._maximumTargetFontSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._maximumTargetFontSizeComboBox.Items.AddRange(new object[] {
                resources.GetString("_maximumTargetFontSizeComboBox.Items"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items1"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items2"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items3"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items4"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items5"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items6"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items7"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items8"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items9"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items10"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items11"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items12"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items13"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items14"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items15"),
                resources.GetString("_maximumTargetFontSizeComboBox.Items16")});
            resources.ApplyResources(this._maximumTargetFontSizeComboBox, "_maximumTargetFontSizeComboBox");
            this._maximumTargetFontSizeComboBox.Name = "_maximumTargetFontSizeComboBox";
            // 
            // EditorFontSizeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "EditorFontSizeControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

        private System.Windows.Forms.CheckBox _adaptFontSizesCheckBox;
        private System.Windows.Forms.Label _minimumSourceFontSizeLabel;
        private System.Windows.Forms.Label _minimumTargetFontSizeLabel;
        private System.Windows.Forms.ComboBox _minimumSourceFontSizeComboBox;
        private System.Windows.Forms.ComboBox _maximumSourceFontSizeComboBox;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Label _maximumSourceFontSizeLabel;
        private System.Windows.Forms.Label _maximumTargetFontSizeLabel;
        private System.Windows.Forms.ComboBox _minimumTargetFontSizeComboBox;
        private System.Windows.Forms.ComboBox _maximumTargetFontSizeComboBox;

		#endregion
	}
}

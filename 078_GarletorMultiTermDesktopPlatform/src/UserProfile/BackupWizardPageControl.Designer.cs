namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
    partial class BackupWizardPageControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupWizardPageControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._backupRadioButton = new System.Windows.Forms.RadioButton();
            this._backupFilePathTextBox = new System.Windows.Forms.TextBox();
            this._browseButton = new System.Windows.Forms.Button();
            this._overwriteRadioButton = new System.Windows.Forms.RadioButton();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._backupRadioButton, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._backupFilePathTextBox, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._browseButton, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._overwriteRadioButton, 0, 2);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _backupRadioButton
            // 
            resources.ApplyResources(this._backupRadioButton, "_backupRadioButton");
            this._tableLayoutPanel.SetColumnSpan(this._backupRadioButton, 2);
            this._backupRadioButton.Name = "_backupRadioButton";
            this._backupRadioButton.TabStop = true;
            this._backupRadioButton.UseVisualStyleBackColor = true;
            this._backupRadioButton.CheckedChanged += new System.EventHandler(this._backupRadioButton_CheckedChanged);
            // 
            // _backupFilePathTextBox
            // 
            resources.ApplyResources(this._backupFilePathTextBox, "_backupFilePathTextBox");
            this._backupFilePathTextBox.Name = "_backupFilePathTextBox";
            // 
            // _browseButton
            // 
            resources.ApplyResources(this._browseButton, "_browseButton");
            this._browseButton.Name = "_browseButton";
            this._browseButton.UseVisualStyleBackColor = true;
            this._browseButton.Click += new System.EventHandler(this._browseButton_Click);
            // 
            // _overwriteRadioButton
            // 
            resources.ApplyResources(this._overwriteRadioButton, "_overwriteRadioButton");
            this._tableLayoutPanel.SetColumnSpan(this._overwriteRadioButton, 2);
            this._overwriteRadioButton.Name = "_overwriteRadioButton";
            this._overwriteRadioButton.TabStop = true;
            this._overwriteRadioButton.UseVisualStyleBackColor = true;
            // 
            // BackupWizardPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "BackupWizardPageControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.RadioButton _backupRadioButton;
        private System.Windows.Forms.TextBox _backupFilePathTextBox;
        private System.Windows.Forms.Button _browseButton;
        private System.Windows.Forms.RadioButton _overwriteRadioButton;
    }
}

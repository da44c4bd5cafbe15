namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
    partial class ChooseActionWizardPageControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseActionWizardPageControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._currentProfileLabel = new System.Windows.Forms.Label();
            this._currentProfileNameLabel = new System.Windows.Forms.Label();
            this._exportSettingsRadioButton = new System.Windows.Forms.RadioButton();
            this._changeProfileRadioButton = new System.Windows.Forms.RadioButton();
            this._resetRadioButton = new System.Windows.Forms.RadioButton();
            this._whatLabel = new System.Windows.Forms.Label();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._currentProfileLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._currentProfileNameLabel, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._exportSettingsRadioButton, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._changeProfileRadioButton, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._resetRadioButton, 0, 4);
            this._tableLayoutPanel.Controls.Add(this._whatLabel, 0, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _currentProfileLabel
            // 
            resources.ApplyResources(this._currentProfileLabel, "_currentProfileLabel");
            this._currentProfileLabel.Name = "_currentProfileLabel";
            // 
            // _currentProfileNameLabel
            // 
            resources.ApplyResources(this._currentProfileNameLabel, "_currentProfileNameLabel");
            this._currentProfileNameLabel.Name = "_currentProfileNameLabel";
            // 
            // _exportSettingsRadioButton
            // 
            resources.ApplyResources(this._exportSettingsRadioButton, "_exportSettingsRadioButton");
            this._exportSettingsRadioButton.Checked = true;
            this._tableLayoutPanel.SetColumnSpan(this._exportSettingsRadioButton, 2);
            this._exportSettingsRadioButton.Name = "_exportSettingsRadioButton";
            this._exportSettingsRadioButton.TabStop = true;
            this._exportSettingsRadioButton.UseVisualStyleBackColor = true;
            // 
            // _changeProfileRadioButton
            // 
            resources.ApplyResources(this._changeProfileRadioButton, "_changeProfileRadioButton");
            this._tableLayoutPanel.SetColumnSpan(this._changeProfileRadioButton, 2);
            this._changeProfileRadioButton.Name = "_changeProfileRadioButton";
            this._changeProfileRadioButton.UseVisualStyleBackColor = true;
            // 
            // _resetRadioButton
            // 
            resources.ApplyResources(this._resetRadioButton, "_resetRadioButton");
            this._tableLayoutPanel.SetColumnSpan(this._resetRadioButton, 2);
            this._resetRadioButton.Name = "_resetRadioButton";
            this._resetRadioButton.UseVisualStyleBackColor = true;
            // 
            // _whatLabel
            // 
            resources.ApplyResources(this._whatLabel, "_whatLabel");
            this._tableLayoutPanel.SetColumnSpan(this._whatLabel, 2);
            this._whatLabel.Name = "_whatLabel";
            // 
            // ChooseActionWizardPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "ChooseActionWizardPageControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Label _currentProfileLabel;
        private System.Windows.Forms.Label _currentProfileNameLabel;
        private System.Windows.Forms.RadioButton _exportSettingsRadioButton;
        private System.Windows.Forms.RadioButton _changeProfileRadioButton;
        private System.Windows.Forms.RadioButton _resetRadioButton;
        private System.Windows.Forms.Label _whatLabel;
    }
}

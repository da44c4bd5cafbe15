using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Settings
{
    partial class UpdateSettingsPageControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateSettingsPageControl));
        	this._updateSettingsGroupBox = new System.Windows.Forms.GroupBox();
        	this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        	this._automaticUpdatesDescription = new System.Windows.Forms.Label();
        	this._pictureBox = new System.Windows.Forms.PictureBox();
        	this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        	this._manuallyCheckForUpdatesOption = new System.Windows.Forms.RadioButton();
        	this._automaticallyCheckForUpdatesOption = new System.Windows.Forms.RadioButton();
        	this._automaticallyDownloadUpdatesOption = new System.Windows.Forms.RadioButton();
            this._updateSettingsGroupBox.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _updateSettingsGroupBox
            // 
            resources.ApplyResources(this._updateSettingsGroupBox, "_updateSettingsGroupBox");
            this._updateSettingsGroupBox.Controls.Add(this._tableLayoutPanel);
            this._updateSettingsGroupBox.Name = "_updateSettingsGroupBox";
            this._updateSettingsGroupBox.TabStop = false;
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._automaticUpdatesDescription, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 0);
            this._tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 1, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _automaticUpdatesDescription
            // 
            resources.ApplyResources(this._automaticUpdatesDescription, "_automaticUpdatesDescription");
            this._automaticUpdatesDescription.Name = "_automaticUpdatesDescription";
            // 
            // _pictureBox
            // 
            resources.ApplyResources(this._pictureBox, "_pictureBox");
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._manuallyCheckForUpdatesOption, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._automaticallyCheckForUpdatesOption, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._automaticallyDownloadUpdatesOption, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _manuallyCheckForUpdatesOption
            // 
            resources.ApplyResources(this._manuallyCheckForUpdatesOption, "_manuallyCheckForUpdatesOption");
            this._manuallyCheckForUpdatesOption.Name = "_manuallyCheckForUpdatesOption";
            this._manuallyCheckForUpdatesOption.TabStop = true;
            this._manuallyCheckForUpdatesOption.UseVisualStyleBackColor = true;
            // 
            // _automaticallyCheckForUpdatesOption
            // 
            resources.ApplyResources(this._automaticallyCheckForUpdatesOption, "_automaticallyCheckForUpdatesOption");
            this._automaticallyCheckForUpdatesOption.Name = "_automaticallyCheckForUpdatesOption";
            this._automaticallyCheckForUpdatesOption.TabStop = true;
            this._automaticallyCheckForUpdatesOption.UseVisualStyleBackColor = true;
            // 
            // _automaticallyDownloadUpdatesOption
            // 
            resources.ApplyResources(this._automaticallyDownloadUpdatesOption, "_automaticallyDownloadUpdatesOption");
            this._automaticallyDownloadUpdatesOption.Name = "_automaticallyDownloadUpdatesOption";
            this._automaticallyDownloadUpdatesOption.TabStop = true;
            this._automaticallyDownloadUpdatesOption.UseVisualStyleBackColor = true;
            // 
            // UpdateSettingsPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._updateSettingsGroupBox);
            this.Name = "UpdateSettingsPageControl";
            this._updateSettingsGroupBox.ResumeLayout(false);
            this._updateSettingsGroupBox.PerformLayout();
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox _updateSettingsGroupBox;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Label _automaticUpdatesDescription;
        private System.Windows.Forms.PictureBox _pictureBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton _manuallyCheckForUpdatesOption;
        private System.Windows.Forms.RadioButton _automaticallyCheckForUpdatesOption;
        private System.Windows.Forms.RadioButton _automaticallyDownloadUpdatesOption;
        #endregion
    }
}

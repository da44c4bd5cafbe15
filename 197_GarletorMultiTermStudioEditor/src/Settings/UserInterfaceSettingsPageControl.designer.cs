namespace Garletor.MultiTerm.Studio.Editor.Settings
{
    partial class UserInterfaceSettingsPageControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserInterfaceSettingsPageControl));
            this.grpUserInterface = new System.Windows.Forms.GroupBox();
            this.startupLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._lblBackColorNoFilterMatch = new System.Windows.Forms.Label();
            this._colorButton = new System.Windows.Forms.Button();
            this.chkKeepSynonymOrder = new System.Windows.Forms.CheckBox();
            this._colorDialog = new System.Windows.Forms.ColorDialog();
            this._BtnChangeHitListViewSettings = new System.Windows.Forms.Button();
            this.grpUserInterface.SuspendLayout();
            this.startupLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpUserInterface
            // 
            resources.ApplyResources(this.grpUserInterface, "grpUserInterface");
            this.grpUserInterface.Controls.Add(this.startupLayoutPanel);
            this.grpUserInterface.Name = "grpUserInterface";
            this.grpUserInterface.TabStop = false;
            // 
            // startupLayoutPanel
            // 
            resources.ApplyResources(this.startupLayoutPanel, "startupLayoutPanel");
            this.startupLayoutPanel.Controls.Add(this._lblBackColorNoFilterMatch, 0, 0);
            this.startupLayoutPanel.Controls.Add(this._colorButton, 1, 0);
            this.startupLayoutPanel.Controls.Add(this.chkKeepSynonymOrder, 0, 1);
            this.startupLayoutPanel.Name = "startupLayoutPanel";
            // 
            // _lblBackColorNoFilterMatch
            // 
            resources.ApplyResources(this._lblBackColorNoFilterMatch, "_lblBackColorNoFilterMatch");
            this._lblBackColorNoFilterMatch.Name = "_lblBackColorNoFilterMatch";
            // 
            // _colorButton
            // 
            resources.ApplyResources(this._colorButton, "_colorButton");
            this._colorButton.Name = "_colorButton";
            this._colorButton.UseVisualStyleBackColor = true;
            this._colorButton.Click += new System.EventHandler(this._colorButton_Click);
            // 
            // chkKeepSynonymOrder
            // 
            resources.ApplyResources(this.chkKeepSynonymOrder, "chkKeepSynonymOrder");
            this.chkKeepSynonymOrder.Name = "chkKeepSynonymOrder";
            this.chkKeepSynonymOrder.UseVisualStyleBackColor = true;
            this.chkKeepSynonymOrder.CheckedChanged += new System.EventHandler(this.chkKeepSynonymOrder_CheckedChanged);
            // 
            // _BtnChangeHitListViewSettings
            // 
            resources.ApplyResources(this._BtnChangeHitListViewSettings, "_BtnChangeHitListViewSettings");
            this._BtnChangeHitListViewSettings.Name = "_BtnChangeHitListViewSettings";
            this._BtnChangeHitListViewSettings.UseVisualStyleBackColor = true;
            this._BtnChangeHitListViewSettings.Click += new System.EventHandler(this._BtnChangeHitListViewSettings_Click);
            // 
            // UserInterfaceSettingsPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._BtnChangeHitListViewSettings);
            this.Controls.Add(this.grpUserInterface);
            this.Name = "UserInterfaceSettingsPageControl";
            this.grpUserInterface.ResumeLayout(false);
            this.grpUserInterface.PerformLayout();
            this.startupLayoutPanel.ResumeLayout(false);
            this.startupLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox grpUserInterface;
        private System.Windows.Forms.TableLayoutPanel startupLayoutPanel;
        private System.Windows.Forms.Label _lblBackColorNoFilterMatch;
        private System.Windows.Forms.Button _colorButton;
        private System.Windows.Forms.ColorDialog _colorDialog;
        private System.Windows.Forms.CheckBox chkKeepSynonymOrder;
        private System.Windows.Forms.Button _BtnChangeHitListViewSettings;
    }
}

namespace Garletor.MultiTerm.Studio.Editor.Settings
{
    partial class ConnectionSettingsPageControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionSettingsPageControl));
            this.grpConnection = new System.Windows.Forms.GroupBox();
            this.UILayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblLocalUserName = new System.Windows.Forms.Label();
            this.txtLocalUserName = new System.Windows.Forms.TextBox();
            this.btnChangeRemotePassword = new System.Windows.Forms.Button();
            this.grpConnection.SuspendLayout();
            this.UILayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpConnection
            // 
            this.grpConnection.Controls.Add(this.UILayoutPanel);
            resources.ApplyResources(this.grpConnection, "grpConnection");
            this.grpConnection.Name = "grpConnection";
            this.grpConnection.TabStop = false;
            // 
            // UILayoutPanel
            // 
            resources.ApplyResources(this.UILayoutPanel, "UILayoutPanel");
            this.UILayoutPanel.Controls.Add(this.lblLocalUserName, 0, 0);
            this.UILayoutPanel.Controls.Add(this.txtLocalUserName, 1, 0);
            this.UILayoutPanel.Controls.Add(this.btnChangeRemotePassword, 0, 1);
            this.UILayoutPanel.Name = "UILayoutPanel";
            // 
            // lblLocalUserName
            // 
            resources.ApplyResources(this.lblLocalUserName, "lblLocalUserName");
            this.lblLocalUserName.Name = "lblLocalUserName";
            // 
            // txtLocalUserName
            // 
            resources.ApplyResources(this.txtLocalUserName, "txtLocalUserName");
            this.txtLocalUserName.Name = "txtLocalUserName";
            this.txtLocalUserName.TextChanged += new System.EventHandler(this.txtLocalUserName_TextChanged);
            // 
            // btnChangeRemotePassword
            // 
            resources.ApplyResources(this.btnChangeRemotePassword, "btnChangeRemotePassword");
            this.btnChangeRemotePassword.Name = "btnChangeRemotePassword";
            this.btnChangeRemotePassword.UseVisualStyleBackColor = true;
            this.btnChangeRemotePassword.Click += new System.EventHandler(this.btnChangeRemotePassword_Click);
            // 
            // ConnectionSettingsPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpConnection);
            this.Name = "ConnectionSettingsPageControl";
            this.grpConnection.ResumeLayout(false);
            this.UILayoutPanel.ResumeLayout(false);
            this.UILayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpConnection;
        private System.Windows.Forms.Label lblLocalUserName;
        private System.Windows.Forms.TableLayoutPanel UILayoutPanel;
        private System.Windows.Forms.TextBox txtLocalUserName;
        private System.Windows.Forms.Button btnChangeRemotePassword;
    }
}

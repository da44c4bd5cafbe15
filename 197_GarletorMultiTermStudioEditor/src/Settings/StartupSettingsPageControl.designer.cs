namespace Garletor.MultiTerm.Studio.Editor.Settings
{
    partial class StartupSettingsPageControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupSettingsPageControl));
            this.grpStartup = new System.Windows.Forms.GroupBox();
            this.startupLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.rbRestoreAutomatically = new System.Windows.Forms.RadioButton();
            this.rbNoRestore = new System.Windows.Forms.RadioButton();
            this.rbPrompt = new System.Windows.Forms.RadioButton();
            this.grpStartup.SuspendLayout();
            this.startupLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpStartup
            // 
            resources.ApplyResources(this.grpStartup, "grpStartup");
            this.grpStartup.Controls.Add(this.startupLayoutPanel);
            this.grpStartup.Name = "grpStartup";
            this.grpStartup.TabStop = false;
            // 
            // startupLayoutPanel
            // 
            resources.ApplyResources(this.startupLayoutPanel, "startupLayoutPanel");
            this.startupLayoutPanel.Controls.Add(this.rbRestoreAutomatically, 0, 0);
            this.startupLayoutPanel.Controls.Add(this.rbNoRestore, 0, 2);
            this.startupLayoutPanel.Controls.Add(this.rbPrompt, 0, 1);
            this.startupLayoutPanel.Name = "startupLayoutPanel";
            // 
            // rbRestoreAutomatically
            // 
            resources.ApplyResources(this.rbRestoreAutomatically, "rbRestoreAutomatically");
            this.rbRestoreAutomatically.Name = "rbRestoreAutomatically";
            this.rbRestoreAutomatically.UseVisualStyleBackColor = true;
            this.rbRestoreAutomatically.CheckedChanged += new System.EventHandler(this.rbRestoreAutomatically_CheckedChanged);
            // 
            // rbNoRestore
            // 
            resources.ApplyResources(this.rbNoRestore, "rbNoRestore");
            this.rbNoRestore.Checked = true;
            this.rbNoRestore.Name = "rbNoRestore";
            this.rbNoRestore.TabStop = true;
            this.rbNoRestore.UseVisualStyleBackColor = true;
            this.rbNoRestore.CheckedChanged += new System.EventHandler(this.rbNoRestore_CheckedChanged);
            // 
            // rbPrompt
            // 
            resources.ApplyResources(this.rbPrompt, "rbPrompt");
            this.rbPrompt.Name = "rbPrompt";
            this.rbPrompt.TabStop = true;
            this.rbPrompt.UseVisualStyleBackColor = true;
            this.rbPrompt.CheckedChanged += new System.EventHandler(this.rbPrompt_CheckedChanged);
            // 
            // StartupSettingsPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpStartup);
            this.Name = "StartupSettingsPageControl";
            this.grpStartup.ResumeLayout(false);
            this.grpStartup.PerformLayout();
            this.startupLayoutPanel.ResumeLayout(false);
            this.startupLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.GroupBox grpStartup;
        private System.Windows.Forms.RadioButton rbNoRestore;
        private System.Windows.Forms.RadioButton rbPrompt;
        private System.Windows.Forms.RadioButton rbRestoreAutomatically;
        private System.Windows.Forms.TableLayoutPanel startupLayoutPanel;
    }
}

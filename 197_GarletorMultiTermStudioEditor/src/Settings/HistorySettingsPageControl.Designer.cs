namespace Garletor.MultiTerm.Studio.Editor.Settings
{
    partial class HistorySettingsPageControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistorySettingsPageControl));
            this.grpHistory = new System.Windows.Forms.GroupBox();
            this._chkPreserveOnCopy = new System.Windows.Forms.CheckBox();
            this.grpHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpHistory
            // 
            resources.ApplyResources(this.grpHistory, "grpHistory");
            this.grpHistory.Controls.Add(this._chkPreserveOnCopy);
            this.grpHistory.Name = "grpHistory";
            this.grpHistory.TabStop = false;
            // 
            // _chkPreserveOnCopy
            // 
            resources.ApplyResources(this._chkPreserveOnCopy, "_chkPreserveOnCopy");
            this._chkPreserveOnCopy.Name = "_chkPreserveOnCopy";
            this._chkPreserveOnCopy.UseVisualStyleBackColor = true;
            this._chkPreserveOnCopy.CheckedChanged += new System.EventHandler(this._chkPreserveOnCopy_CheckedChanged);
            // 
            // HistorySettingsPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpHistory);
            this.Name = "HistorySettingsPageControl";
            this.grpHistory.ResumeLayout(false);
            this.grpHistory.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpHistory;
        private System.Windows.Forms.CheckBox _chkPreserveOnCopy;
    }
}

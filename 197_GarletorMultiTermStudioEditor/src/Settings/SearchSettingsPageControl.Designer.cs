namespace Garletor.MultiTerm.Studio.Editor.Settings
{
    partial class SearchSettingsPageControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchSettingsPageControl));
            this.grpSearch = new System.Windows.Forms.GroupBox();
            this.startupLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._numMaximumHits = new System.Windows.Forms.NumericUpDown();
            this._chkMatchIndexes = new System.Windows.Forms.CheckBox();
            this._lblMaximumHits = new System.Windows.Forms.Label();
            this.grpSearch.SuspendLayout();
            this.startupLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numMaximumHits)).BeginInit();
            this.SuspendLayout();
            // 
            // grpSearch
            // 
            this.grpSearch.Controls.Add(this.startupLayoutPanel);
            resources.ApplyResources(this.grpSearch, "grpSearch");
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.TabStop = false;
            // 
            // startupLayoutPanel
            // 
            resources.ApplyResources(this.startupLayoutPanel, "startupLayoutPanel");
            this.startupLayoutPanel.Controls.Add(this._numMaximumHits, 1, 0);
            this.startupLayoutPanel.Controls.Add(this._chkMatchIndexes, 0, 1);
            this.startupLayoutPanel.Controls.Add(this._lblMaximumHits, 0, 0);
            this.startupLayoutPanel.Name = "startupLayoutPanel";
            // 
            // _numMaximumHits
            // 
            resources.ApplyResources(this._numMaximumHits, "_numMaximumHits");
            this._numMaximumHits.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this._numMaximumHits.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numMaximumHits.Name = "_numMaximumHits";
            this._numMaximumHits.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numMaximumHits.ValueChanged += new System.EventHandler(this._numMaximumHits_ValueChanged);
            // 
            // _chkMatchIndexes
            // 
            resources.ApplyResources(this._chkMatchIndexes, "_chkMatchIndexes");
            this.startupLayoutPanel.SetColumnSpan(this._chkMatchIndexes, 2);
            this._chkMatchIndexes.Name = "_chkMatchIndexes";
            this._chkMatchIndexes.UseVisualStyleBackColor = true;
            this._chkMatchIndexes.CheckedChanged += new System.EventHandler(this._chkMatchIndexes_CheckedChanged);
            // 
            // _lblMaximumHits
            // 
            resources.ApplyResources(this._lblMaximumHits, "_lblMaximumHits");
            this._lblMaximumHits.Name = "_lblMaximumHits";
            // 
            // SearchSettingsPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSearch);
            this.Name = "SearchSettingsPageControl";
            this.grpSearch.ResumeLayout(false);
            this.grpSearch.PerformLayout();
            this.startupLayoutPanel.ResumeLayout(false);
            this.startupLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numMaximumHits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpSearch;
        private System.Windows.Forms.TableLayoutPanel startupLayoutPanel;
        private System.Windows.Forms.CheckBox _chkMatchIndexes;
        private System.Windows.Forms.NumericUpDown _numMaximumHits;
        private System.Windows.Forms.Label _lblMaximumHits;
    }
}

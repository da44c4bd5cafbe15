namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    partial class BookmarksViewPartControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BookmarksViewPartControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.AddBookmarkButton = new System.Windows.Forms.ToolStripButton();
            this.EditToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DeleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.GotoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.FilterComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.DataGridView = new System.Windows.Forms.DataGridView();
            this._tableLayoutPanel.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this.toolStrip1, 0, 0);
            this._tableLayoutPanel.Controls.Add(this.DataGridView, 0, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddBookmarkButton,
            this.EditToolStripButton,
            this.DeleteToolStripButton,
            this.toolStripSeparator1,
            this.GotoToolStripButton,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.FilterComboBox});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // AddBookmarkButton
            // 
            resources.ApplyResources(this.AddBookmarkButton, "_addBookmarkButton");
            this.AddBookmarkButton.Name = "_addBookmarkButton";
            // 
            // EditToolStripButton
            // 
            resources.ApplyResources(this.EditToolStripButton, "_editToolStripButton");
            this.EditToolStripButton.Name = "_editToolStripButton";
            // 
            // DeleteToolStripButton
            // 
            resources.ApplyResources(this.DeleteToolStripButton, "_deleteToolStripButton");
            this.DeleteToolStripButton.Name = "_deleteToolStripButton";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // GotoToolStripButton
            // 
            resources.ApplyResources(this.GotoToolStripButton, "_gotoToolStripButton");
            this.GotoToolStripButton.Name = "_gotoToolStripButton";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // FilterComboBox
            // 
            this.FilterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FilterComboBox.Items.AddRange(new object[] {
            resources.GetString("_filterComboBox.Items"),
            resources.GetString("_filterComboBox.Items1"),
            resources.GetString("_filterComboBox.Items2"),
            resources.GetString("_filterComboBox.Items3")});
            this.FilterComboBox.Name = "_filterComboBox";
            resources.ApplyResources(this.FilterComboBox, "_filterComboBox");
            // 
            // DataGridView
            // 
            this.DataGridView.AllowUserToAddRows = false;
            this.DataGridView.AllowUserToDeleteRows = false;
            this.DataGridView.AllowUserToResizeRows = false;
            this.DataGridView.BackgroundColor = System.Drawing.Color.White;
            this.DataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.DataGridView, "_dataGridView");
            this.DataGridView.Name = "_dataGridView";
            this.DataGridView.ReadOnly = true;
            this.DataGridView.RowHeadersVisible = false;
            this.DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // BookmarksViewPartControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "BookmarksViewPartControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.DataGridView DataGridView;
        public System.Windows.Forms.ToolStripButton AddBookmarkButton;
        public System.Windows.Forms.ToolStripButton DeleteToolStripButton;
        public System.Windows.Forms.ToolStripButton GotoToolStripButton;
        public System.Windows.Forms.ToolStripButton EditToolStripButton;
        public System.Windows.Forms.ToolStripComboBox FilterComboBox;

        
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    }
}

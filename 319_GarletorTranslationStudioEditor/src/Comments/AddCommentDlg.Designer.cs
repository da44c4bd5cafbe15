namespace Garletor.TranslationStudio.Editor.Comments
{
    partial class AddCommentDlg
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxScope;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxSeverity;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelScope;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRoot;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCommentInfo;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddCommentDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxScope = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelCommentInfo = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxSeverity = new System.Windows.Forms.ComboBox();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.tableLayoutPanelScope = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelRoot = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanelCommentInfo.SuspendLayout();
            this.tableLayoutPanelScope.SuspendLayout();
            this.tableLayoutPanelRoot.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxScope
            // 
            resources.ApplyResources(this.comboBoxScope, "comboBoxScope");
            this.comboBoxScope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScope.FormattingEnabled = true;
            this.comboBoxScope.Name = "comboBoxScope";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanelCommentInfo);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanelCommentInfo
            // 
            resources.ApplyResources(this.tableLayoutPanelCommentInfo, "tableLayoutPanelCommentInfo");
            this.tableLayoutPanelCommentInfo.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanelCommentInfo.Controls.Add(this.comboBoxSeverity, 1, 0);
            this.tableLayoutPanelCommentInfo.Controls.Add(this.textBoxComment, 0, 1);
            this.tableLayoutPanelCommentInfo.Name = "tableLayoutPanelCommentInfo";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxSeverity
            // 
            resources.ApplyResources(this.comboBoxSeverity, "comboBoxSeverity");
            this.comboBoxSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSeverity.FormattingEnabled = true;
            this.comboBoxSeverity.Items.AddRange(new object[] {
            resources.GetString("comboBoxSeverity.Items"),
            resources.GetString("comboBoxSeverity.Items1"),
            resources.GetString("comboBoxSeverity.Items2")});
            this.comboBoxSeverity.Name = "comboBoxSeverity";
            // 
            // textBoxComment
            // 
            this.textBoxComment.AcceptsReturn = true;
            this.tableLayoutPanelCommentInfo.SetColumnSpan(this.textBoxComment, 2);
            resources.ApplyResources(this.textBoxComment, "textBoxComment");
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxComment_KeyDown);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // tableLayoutPanelScope
            // 
            resources.ApplyResources(this.tableLayoutPanelScope, "tableLayoutPanelScope");
            this.tableLayoutPanelScope.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanelScope.Controls.Add(this.comboBoxScope, 1, 0);
            this.tableLayoutPanelScope.Name = "tableLayoutPanelScope";
            // 
            // tableLayoutPanelRoot
            // 
            resources.ApplyResources(this.tableLayoutPanelRoot, "tableLayoutPanelRoot");
            this.tableLayoutPanelRoot.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanelRoot.Controls.Add(this.tableLayoutPanelScope, 0, 0);
            this.tableLayoutPanelRoot.Controls.Add(this.tableLayoutPanelButtons, 0, 2);
            this.tableLayoutPanelRoot.Name = "tableLayoutPanelRoot";
            // 
            // tableLayoutPanelButtons
            // 
            resources.ApplyResources(this.tableLayoutPanelButtons, "tableLayoutPanelButtons");
            this.tableLayoutPanelButtons.Controls.Add(this.buttonOK, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonHelp, 2, 0);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            // 
            // AddCommentDlg
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanelRoot);
            this.Name = "AddCommentDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.AddCommentDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanelCommentInfo.ResumeLayout(false);
            this.tableLayoutPanelCommentInfo.PerformLayout();
            this.tableLayoutPanelScope.ResumeLayout(false);
            this.tableLayoutPanelScope.PerformLayout();
            this.tableLayoutPanelRoot.ResumeLayout(false);
            this.tableLayoutPanelRoot.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

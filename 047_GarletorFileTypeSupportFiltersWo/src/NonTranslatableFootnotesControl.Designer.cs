namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    partial class NonTranslatableFootnotesControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupDocEndnote;
        private System.Windows.Forms.Button btnDeleteFootnoteMark;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox listDocFoonoteMarks;
        private System.Windows.Forms.TextBox txtDocFootnoteMark;
        private System.Windows.Forms.CheckBox checkDocEndnoteMark;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NonTranslatableFootnotesControl));
            this.groupDocEndnote = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label52 = new System.Windows.Forms.Label();
            this.checkDocEndnoteMark = new System.Windows.Forms.CheckBox();
            this.btnDeleteFootnoteMark = new System.Windows.Forms.Button();
            this.txtDocFootnoteMark = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.listDocFoonoteMarks = new System.Windows.Forms.ListBox();
            this.groupDocEndnote.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDocEndnote
            // 
            this.groupDocEndnote.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupDocEndnote, "groupDocEndnote");
            this.groupDocEndnote.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupDocEndnote.Name = "groupDocEndnote";
            this.groupDocEndnote.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label52, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkDocEndnoteMark, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnDeleteFootnoteMark, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtDocFootnoteMark, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnAdd, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.listDocFoonoteMarks, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.tableLayoutPanel1.SetColumnSpan(this.label52, 2);
            this.label52.Name = "label52";
            // 
            // checkDocEndnoteMark
            // 
            resources.ApplyResources(this.checkDocEndnoteMark, "checkDocEndnoteMark");
            this.checkDocEndnoteMark.Checked = true;
            this.checkDocEndnoteMark.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.checkDocEndnoteMark, 2);
            this.checkDocEndnoteMark.Name = "checkDocEndnoteMark";
            // 
            // btnDeleteFootnoteMark
            // 
            resources.ApplyResources(this.btnDeleteFootnoteMark, "btnDeleteFootnoteMark");
            this.btnDeleteFootnoteMark.Name = "btnDeleteFootnoteMark";
            this.btnDeleteFootnoteMark.Click += new System.EventHandler(this.btnDeleteFootnoteMark_Click);
            // 
            // txtDocFootnoteMark
            // 
            resources.ApplyResources(this.txtDocFootnoteMark, "txtDocFootnoteMark");
            this.txtDocFootnoteMark.Name = "txtDocFootnoteMark";
            this.txtDocFootnoteMark.TextChanged += new System.EventHandler(this.txtDocFootnoteMark_TextChanged);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.button1_Click);
            // 
            // listDocFoonoteMarks
            // 
            resources.ApplyResources(this.listDocFoonoteMarks, "listDocFoonoteMarks");
            this.listDocFoonoteMarks.Name = "listDocFoonoteMarks";
            this.listDocFoonoteMarks.SelectedIndexChanged += new System.EventHandler(this.listDocFoonoteMarks_SelectedIndexChanged);
            // 
            // NonTranslatableFootnotesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDocEndnote);
            this.Name = "NonTranslatableFootnotesControl";
            this.Load += new System.EventHandler(this.NonTranslatableFootnotesEndnotes_Load);
            this.groupDocEndnote.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    partial class NonTranslatableStylesControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupDocStyles;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Button btnRemoveInlineStyle;
        private System.Windows.Forms.ListBox listInlineStyles;
        private System.Windows.Forms.Button btnAddInlineStyle;
        private System.Windows.Forms.TextBox txtInlineStyle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtStructureStyle;
        private System.Windows.Forms.Button btnRemoveStructureStyle;
        private System.Windows.Forms.ListBox listStructureStyles;
        private System.Windows.Forms.Button btnAddStructureStyle;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NonTranslatableStylesControl));
            this.groupDocStyles = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label43 = new System.Windows.Forms.Label();
            this.btnRemoveInlineStyle = new System.Windows.Forms.Button();
            this.listInlineStyles = new System.Windows.Forms.ListBox();
            this.btnAddInlineStyle = new System.Windows.Forms.Button();
            this.txtInlineStyle = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtStructureStyle = new System.Windows.Forms.TextBox();
            this.btnRemoveStructureStyle = new System.Windows.Forms.Button();
            this.listStructureStyles = new System.Windows.Forms.ListBox();
            this.btnAddStructureStyle = new System.Windows.Forms.Button();
            this.groupDocStyles.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDocStyles
            // 
            this.groupDocStyles.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupDocStyles, "groupDocStyles");
            this.groupDocStyles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupDocStyles.Name = "groupDocStyles";
            this.groupDocStyles.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label43, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRemoveInlineStyle, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.listInlineStyles, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnAddInlineStyle, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtInlineStyle, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtStructureStyle, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnRemoveStructureStyle, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.listStructureStyles, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnAddStructureStyle, 1, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.tableLayoutPanel1.SetColumnSpan(this.label43, 2);
            this.label43.Name = "label43";
            // 
            // btnRemoveInlineStyle
            // 
            resources.ApplyResources(this.btnRemoveInlineStyle, "btnRemoveInlineStyle");
            this.btnRemoveInlineStyle.Name = "btnRemoveInlineStyle";
            this.btnRemoveInlineStyle.Click += new System.EventHandler(this.btnRemoveInlineStyle_Click);
            // 
            // listInlineStyles
            // 
            resources.ApplyResources(this.listInlineStyles, "listInlineStyles");
            this.listInlineStyles.Name = "listInlineStyles";
            this.listInlineStyles.SelectedIndexChanged += new System.EventHandler(this.listInlineStyle_SelectedIndexChanged);
            // 
            // btnAddInlineStyle
            // 
            resources.ApplyResources(this.btnAddInlineStyle, "btnAddInlineStyle");
            this.btnAddInlineStyle.Name = "btnAddInlineStyle";
            this.btnAddInlineStyle.Click += new System.EventHandler(this.btnAddInlineStyle_Click);
            // 
            // txtInlineStyle
            // 
            resources.ApplyResources(this.txtInlineStyle, "txtInlineStyle");
            this.txtInlineStyle.Name = "txtInlineStyle";
            this.txtInlineStyle.TextChanged += new System.EventHandler(this.txtInlineStyle_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtStructureStyle
            // 
            resources.ApplyResources(this.txtStructureStyle, "txtStructureStyle");
            this.txtStructureStyle.Name = "txtStructureStyle";
            this.txtStructureStyle.TextChanged += new System.EventHandler(this.txtStructureStyle_TextChanged);
            // 
            // btnRemoveStructureStyle
            // 
            resources.ApplyResources(this.btnRemoveStructureStyle, "btnRemoveStructureStyle");
            this.btnRemoveStructureStyle.Name = "btnRemoveStructureStyle";
            this.btnRemoveStructureStyle.Click += new System.EventHandler(this.btnRemoveStructureStyle_Click);
            // 
            // listStructureStyles
            // 
            resources.ApplyResources(this.listStructureStyles, "listStructureStyles");
            this.listStructureStyles.Name = "listStructureStyles";
            this.listStructureStyles.SelectedIndexChanged += new System.EventHandler(this.listStructureStyle_SelectedIndexChanged);
            // 
            // btnAddStructureStyle
            // 
            resources.ApplyResources(this.btnAddStructureStyle, "btnAddStructureStyle");
            this.btnAddStructureStyle.Name = "btnAddStructureStyle";
            this.btnAddStructureStyle.Click += new System.EventHandler(this.btnAddStructureStyle_Click);
            // 
            // NonTranslatableStylesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDocStyles);
            this.Name = "NonTranslatableStylesControl";
            this.Load += new System.EventHandler(this.NonTranslatableStyles_Load);
            this.groupDocStyles.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

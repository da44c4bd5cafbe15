using System;
using System.ComponentModel;
namespace Garletor.FileTypeSupport.Filters.JavaResource.WinUI
{
    partial class CommentsAndDelimitersControl
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommentsAndDelimitersControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_Comments = new System.Windows.Forms.TextBox();
            this.b_Add = new System.Windows.Forms.Button();
            this.b_Remove = new System.Windows.Forms.Button();
            this.lb_Comments = new System.Windows.Forms.ListBox();
            this.cb_TranslateComments = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_Delimiters = new System.Windows.Forms.TextBox();
            this.b_AddD = new System.Windows.Forms.Button();
            this.b_RemoveD = new System.Windows.Forms.Button();
            this.lb_Delimiters = new System.Windows.Forms.ListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tb_Comments, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.b_Add, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.b_Remove, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lb_Comments, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cb_TranslateComments, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.tb_Delimiters, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.b_AddD, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.b_RemoveD, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.lb_Delimiters, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label3, 2);
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.label4, 2);
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tb_Comments
            // 
            resources.ApplyResources(this.tb_Comments, "tb_Comments");
            this.tb_Comments.Name = "tb_Comments";
            this.tb_Comments.TextChanged += new System.EventHandler(this.tb_Comments_TextChanged);
            // 
            // b_Add
            // 
            resources.ApplyResources(this.b_Add, "b_Add");
            this.b_Add.Name = "b_Add";
            this.b_Add.UseVisualStyleBackColor = true;
            this.b_Add.Click += new System.EventHandler(this.b_Add_Click);
            // 
            // b_Remove
            // 
            resources.ApplyResources(this.b_Remove, "b_Remove");
            this.b_Remove.Name = "b_Remove";
            this.b_Remove.UseVisualStyleBackColor = true;
            this.b_Remove.Click += new System.EventHandler(this.b_Remove_Click);
            // 
            // lb_Comments
            // 
            resources.ApplyResources(this.lb_Comments, "lb_Comments");
            this.lb_Comments.FormattingEnabled = true;
            this.lb_Comments.Name = "lb_Comments";
            this.lb_Comments.SelectedIndexChanged += new System.EventHandler(this.lb_Comments_SelectedIndexChanged);
            // 
            // cb_TranslateComments
            // 
            resources.ApplyResources(this.cb_TranslateComments, "cb_TranslateComments");
            this.cb_TranslateComments.Name = "cb_TranslateComments";
            this.toolTip1.SetToolTip(this.cb_TranslateComments, resources.GetString("cb_TranslateComments.ToolTip"));
            this.cb_TranslateComments.UseVisualStyleBackColor = true;
            this.cb_TranslateComments.CheckedChanged += new System.EventHandler(this.cb_TranslateComments_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tb_Delimiters
            // 
            resources.ApplyResources(this.tb_Delimiters, "tb_Delimiters");
            this.tb_Delimiters.Name = "tb_Delimiters";
            this.tb_Delimiters.TextChanged += new System.EventHandler(this.tb_Delimiters_TextChanged);
            // 
            // b_AddD
            // 
            resources.ApplyResources(this.b_AddD, "b_AddD");
            this.b_AddD.Name = "b_AddD";
            this.b_AddD.UseVisualStyleBackColor = true;
            this.b_AddD.Click += new System.EventHandler(this.b_AddD_Click);
            // 
            // b_RemoveD
            // 
            resources.ApplyResources(this.b_RemoveD, "b_RemoveD");
            this.b_RemoveD.Name = "b_RemoveD";
            this.b_RemoveD.UseVisualStyleBackColor = true;
            this.b_RemoveD.Click += new System.EventHandler(this.b_RemoveD_Click);
            // 
            // lb_Delimiters
            // 
            resources.ApplyResources(this.lb_Delimiters, "lb_Delimiters");
            this.lb_Delimiters.FormattingEnabled = true;
            this.lb_Delimiters.Name = "lb_Delimiters";
            this.lb_Delimiters.SelectedIndexChanged += new System.EventHandler(this.lb_Delimiters_SelectedIndexChanged);
            // 
            // CommentsAndDelimitersControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "CommentsAndDelimitersControl";
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_Comments;
        private System.Windows.Forms.Button b_Add;
        private System.Windows.Forms.Button b_Remove;
        private System.Windows.Forms.ListBox lb_Comments;
        private System.Windows.Forms.CheckBox cb_TranslateComments;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_Delimiters;
        private System.Windows.Forms.Button b_AddD;
        private System.Windows.Forms.Button b_RemoveD;
        private System.Windows.Forms.ListBox lb_Delimiters;
        private System.Windows.Forms.Label label3;

    }
}

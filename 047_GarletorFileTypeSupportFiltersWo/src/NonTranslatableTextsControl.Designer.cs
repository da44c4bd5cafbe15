namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    partial class NonTranslatableTextsControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NonTranslatableTextsControl));
            this.groupDocNonTranslatableTexts = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label53 = new System.Windows.Forms.Label();
            this.btnDocDeleteNonXlatableText = new System.Windows.Forms.Button();
            this.label55 = new System.Windows.Forms.Label();
            this.txtDocNonXlatableTextEnd = new System.Windows.Forms.TextBox();
            this.btnDocAddNonXlatableText = new System.Windows.Forms.Button();
            this.label54 = new System.Windows.Forms.Label();
            this.txtDocNonXlatableTextStart = new System.Windows.Forms.TextBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.listDocNonXlatableTextsEnd = new System.Windows.Forms.ListBox();
            this.listDocNonXlatableTextsStart = new System.Windows.Forms.ListBox();
            this.groupDocNonTranslatableTexts.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // groupDocNonTranslatableTexts
            // 
            this.groupDocNonTranslatableTexts.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupDocNonTranslatableTexts, "groupDocNonTranslatableTexts");
            this.groupDocNonTranslatableTexts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupDocNonTranslatableTexts.Name = "groupDocNonTranslatableTexts";
            this.groupDocNonTranslatableTexts.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label53, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDocDeleteNonXlatableText, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.listDocNonXlatableTextsEnd, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label55, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtDocNonXlatableTextEnd, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.listDocNonXlatableTextsStart, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnDocAddNonXlatableText, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.label54, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtDocNonXlatableTextStart, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.tableLayoutPanel1.SetColumnSpan(this.label53, 3);
            this.label53.Name = "label53";
            // 
            // btnDocDeleteNonXlatableText
            // 
            resources.ApplyResources(this.btnDocDeleteNonXlatableText, "btnDocDeleteNonXlatableText");
            this.btnDocDeleteNonXlatableText.Name = "btnDocDeleteNonXlatableText";
            this.btnDocDeleteNonXlatableText.Click += new System.EventHandler(this.btnDocDeleteNonXlatableText_Click);
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // txtDocNonXlatableTextEnd
            // 
            resources.ApplyResources(this.txtDocNonXlatableTextEnd, "txtDocNonXlatableTextEnd");
            this.txtDocNonXlatableTextEnd.Name = "txtDocNonXlatableTextEnd";
            this.txtDocNonXlatableTextEnd.TextChanged += new System.EventHandler(this.txtDocNonXlatableTextEnd_TextChanged);
            // 
            // btnDocAddNonXlatableText
            // 
            resources.ApplyResources(this.btnDocAddNonXlatableText, "btnDocAddNonXlatableText");
            this.btnDocAddNonXlatableText.Name = "btnDocAddNonXlatableText";
            this.btnDocAddNonXlatableText.Click += new System.EventHandler(this.btnDocAddNonXlatableText_Click);
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // txtDocNonXlatableTextStart
            // 
            resources.ApplyResources(this.txtDocNonXlatableTextStart, "txtDocNonXlatableTextStart");
            this.txtDocNonXlatableTextStart.Name = "txtDocNonXlatableTextStart";
            this.txtDocNonXlatableTextStart.TextChanged += new System.EventHandler(this.txtDocNonXlatableTextStart_TextChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // listDocNonXlatableTextsEnd
            // 
            resources.ApplyResources(this.listDocNonXlatableTextsEnd, "listDocNonXlatableTextsEnd");
            this.listDocNonXlatableTextsEnd.Name = "listDocNonXlatableTextsEnd";
            this.listDocNonXlatableTextsEnd.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // listDocNonXlatableTextsStart
            // 
            resources.ApplyResources(this.listDocNonXlatableTextsStart, "listDocNonXlatableTextsStart");
            this.listDocNonXlatableTextsStart.Name = "listDocNonXlatableTextsStart";
            this.listDocNonXlatableTextsStart.SelectedIndexChanged += new System.EventHandler(this.listDocNonXlatableTextsStart_SelectedIndexChanged);
            // 
            // NonTranslatableTextsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDocNonTranslatableTexts);
            this.Name = "NonTranslatableTexts";
            this.Load += new System.EventHandler(this.NonTranslatableTexts_Load);
            this.groupDocNonTranslatableTexts.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupDocNonTranslatableTexts;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.ListBox listDocNonXlatableTextsEnd;
        private System.Windows.Forms.TextBox txtDocNonXlatableTextEnd;
        private System.Windows.Forms.Button btnDocDeleteNonXlatableText;
        private System.Windows.Forms.Button btnDocAddNonXlatableText;
        private System.Windows.Forms.ListBox listDocNonXlatableTextsStart;
        private System.Windows.Forms.TextBox txtDocNonXlatableTextStart;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}

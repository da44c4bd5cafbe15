namespace Garletor.FileTypeSupport.Filters.SubRip.WinUI
{
    partial class SubRipUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubRipUI));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.LineLength = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ProcessLineBreaks = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LineLength)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.LineLength);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ProcessLineBreaks);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // LineLength
            // 
            resources.ApplyResources(this.LineLength, "LineLength");
            this.LineLength.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.LineLength.Name = "LineLength";
            this.LineLength.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.LineLength.ValueChanged += new System.EventHandler(this.LineLenght_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ProcessLineBreaks
            // 
            resources.ApplyResources(this.ProcessLineBreaks, "ProcessLineBreaks");
            this.ProcessLineBreaks.Checked = true;
            this.ProcessLineBreaks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ProcessLineBreaks.Name = "ProcessLineBreaks";
            this.ProcessLineBreaks.UseVisualStyleBackColor = true;
            this.ProcessLineBreaks.CheckedChanged += new System.EventHandler(this.ProcessLineBreaks_CheckedChanged);
            // 
            // SubRipUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "SubRipUI";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LineLength)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ProcessLineBreaks;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown LineLength;
    }
}

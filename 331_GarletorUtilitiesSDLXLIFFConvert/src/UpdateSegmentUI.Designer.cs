namespace Garletor.Utilities.SDLXLIFFConvertor.WinUI
{
    partial class UpdateSegmentUI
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
            this.cb_UpdateSegmentStatusNoTracked = new System.Windows.Forms.CheckBox();
            this.cbl_SegmentStatusAll = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_UpdateSegmentStatusTracked = new System.Windows.Forms.CheckBox();
            this.cbl_SegmentStatusTrackedChanges = new System.Windows.Forms.ComboBox();
            this.rb_UpdateSegmentsTracked = new System.Windows.Forms.RadioButton();
            this.rb_UpdateAllSegments = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_UpdateSegmentStatusNoTracked
            // 
            this.cb_UpdateSegmentStatusNoTracked.AutoSize = true;
            this.cb_UpdateSegmentStatusNoTracked.Enabled = false;
            this.cb_UpdateSegmentStatusNoTracked.Location = new System.Drawing.Point(6, 101);
            this.cb_UpdateSegmentStatusNoTracked.Name = "cb_UpdateSegmentStatusNoTracked";
            this.cb_UpdateSegmentStatusNoTracked.Size = new System.Drawing.Size(275, 17);
            this.cb_UpdateSegmentStatusNoTracked.TabIndex = 2;
            this.cb_UpdateSegmentStatusNoTracked.Text = "Update status of segments &without tracked changes:";
            this.cb_UpdateSegmentStatusNoTracked.UseVisualStyleBackColor = true;
            this.cb_UpdateSegmentStatusNoTracked.CheckedChanged += new System.EventHandler(this.cb_UpdateSegmentStatusNoTracked_CheckedChanged);
            // 
            // cbl_SegmentStatusAll
            // 
            this.cbl_SegmentStatusAll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbl_SegmentStatusAll.Enabled = false;
            this.cbl_SegmentStatusAll.FormattingEnabled = true;
            this.cbl_SegmentStatusAll.Location = new System.Drawing.Point(280, 99);
            this.cbl_SegmentStatusAll.Name = "cbl_SegmentStatusAll";
            this.cbl_SegmentStatusAll.Size = new System.Drawing.Size(214, 21);
            this.cbl_SegmentStatusAll.TabIndex = 3;
            this.cbl_SegmentStatusAll.SelectedIndexChanged += new System.EventHandler(this.cbl_SegmentStatus_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cb_UpdateSegmentStatusTracked);
            this.groupBox1.Controls.Add(this.cbl_SegmentStatusTrackedChanges);
            this.groupBox1.Controls.Add(this.rb_UpdateSegmentsTracked);
            this.groupBox1.Controls.Add(this.rb_UpdateAllSegments);
            this.groupBox1.Controls.Add(this.cbl_SegmentStatusAll);
            this.groupBox1.Controls.Add(this.cb_UpdateSegmentStatusNoTracked);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(500, 134);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Update segment content";
            // 
            // cb_UpdateSegmentStatusTracked
            // 
            this.cb_UpdateSegmentStatusTracked.AutoSize = true;
            this.cb_UpdateSegmentStatusTracked.Location = new System.Drawing.Point(6, 78);
            this.cb_UpdateSegmentStatusTracked.Name = "cb_UpdateSegmentStatusTracked";
            this.cb_UpdateSegmentStatusTracked.Size = new System.Drawing.Size(255, 17);
            this.cb_UpdateSegmentStatusTracked.TabIndex = 4;
            this.cb_UpdateSegmentStatusTracked.Text = "Update status of segment wit&h tracked changes:";
            this.cb_UpdateSegmentStatusTracked.UseVisualStyleBackColor = true;
            this.cb_UpdateSegmentStatusTracked.CheckedChanged += new System.EventHandler(this.cb_UpdateSegmentStatusTracked_CheckedChanged);
            // 
            // cbl_SegmentStatusTrackedChanges
            // 
            this.cbl_SegmentStatusTrackedChanges.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbl_SegmentStatusTrackedChanges.Enabled = false;
            this.cbl_SegmentStatusTrackedChanges.FormattingEnabled = true;
            this.cbl_SegmentStatusTrackedChanges.Location = new System.Drawing.Point(280, 76);
            this.cbl_SegmentStatusTrackedChanges.Name = "cbl_SegmentStatusTrackedChanges";
            this.cbl_SegmentStatusTrackedChanges.Size = new System.Drawing.Size(214, 21);
            this.cbl_SegmentStatusTrackedChanges.TabIndex = 5;
            this.cbl_SegmentStatusTrackedChanges.SelectedIndexChanged += new System.EventHandler(this.cbl_SegmentStatusTrackedChanges_SelectedIndexChanged);
            // 
            // rb_UpdateSegmentsTracked
            // 
            this.rb_UpdateSegmentsTracked.AutoSize = true;
            this.rb_UpdateSegmentsTracked.Checked = true;
            this.rb_UpdateSegmentsTracked.Location = new System.Drawing.Point(6, 19);
            this.rb_UpdateSegmentsTracked.Name = "rb_UpdateSegmentsTracked";
            this.rb_UpdateSegmentsTracked.Size = new System.Drawing.Size(286, 17);
            this.rb_UpdateSegmentsTracked.TabIndex = 0;
            this.rb_UpdateSegmentsTracked.TabStop = true;
            this.rb_UpdateSegmentsTracked.Text = "Update c&ontent of segments with tracked changes only";
            this.rb_UpdateSegmentsTracked.UseVisualStyleBackColor = true;
            this.rb_UpdateSegmentsTracked.CheckedChanged += new System.EventHandler(this.rb_UpdateSegmentsTracked_CheckedChanged);
            // 
            // rb_UpdateAllSegments
            // 
            this.rb_UpdateAllSegments.AutoSize = true;
            this.rb_UpdateAllSegments.Location = new System.Drawing.Point(6, 42);
            this.rb_UpdateAllSegments.Name = "rb_UpdateAllSegments";
            this.rb_UpdateAllSegments.Size = new System.Drawing.Size(172, 17);
            this.rb_UpdateAllSegments.TabIndex = 1;
            this.rb_UpdateAllSegments.Text = "Update &content of all segments";
            this.rb_UpdateAllSegments.UseVisualStyleBackColor = true;
            this.rb_UpdateAllSegments.CheckedChanged += new System.EventHandler(this.rb_UpdateAllSegments_CheckedChanged);
            // 
            // UpdateSegmentUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UpdateSegmentUI";
            this.Size = new System.Drawing.Size(503, 289);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox cb_UpdateSegmentStatusNoTracked;
        private System.Windows.Forms.ComboBox cbl_SegmentStatusAll;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rb_UpdateSegmentsTracked;
        private System.Windows.Forms.RadioButton rb_UpdateAllSegments;
        private System.Windows.Forms.ComboBox cbl_SegmentStatusTrackedChanges;
        private System.Windows.Forms.CheckBox cb_UpdateSegmentStatusTracked;
    }
}

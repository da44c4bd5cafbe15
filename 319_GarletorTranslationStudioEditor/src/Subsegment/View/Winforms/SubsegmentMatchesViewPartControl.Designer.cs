namespace Garletor.TranslationStudio.Editor.Subsegment.View.Winforms
{
    partial class SubsegmentMatchesViewPartControl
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.subsegmentMatchesSourceDocumentSegmentContentControl = new Garletor.TranslationStudio.Editor.Subsegment.View.Winforms.SubsegmentMatchesDocumentSegment();
            this.subsegmentMatchesDataviewContentControl = new Garletor.TranslationStudio.Editor.Subsegment.View.Winforms.SubsegmentMatchesDataview();
            this.subsegmentMatchesStatusbarContentControl = new Garletor.TranslationStudio.Editor.Subsegment.View.Winforms.SubsegmentMatchesStatusbar();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1 
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1 
            // 
            this.splitContainer1.Panel1.Controls.Add(this.subsegmentMatchesSourceDocumentSegmentContentControl);
            this.splitContainer1.Panel1MinSize = 35;
            // 
            // splitContainer1.Panel2 
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(343, 248);
            this.splitContainer1.SplitterDistance = 35;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 5;
            this.splitContainer1.TabStop = false;
            // 
            // tableLayoutPanel1 
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.subsegmentMatchesDataviewContentControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.subsegmentMatchesStatusbarContentControl, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(343, 211);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // subsegmentMatchesSourceDocumentSegmentContentControl 
            // 
            this.subsegmentMatchesSourceDocumentSegmentContentControl.BackColor = System.Drawing.Color.Transparent;
            this.subsegmentMatchesSourceDocumentSegmentContentControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subsegmentMatchesSourceDocumentSegmentContentControl.Location = new System.Drawing.Point(0, 0);
            this.subsegmentMatchesSourceDocumentSegmentContentControl.Margin = new System.Windows.Forms.Padding(0);
            this.subsegmentMatchesSourceDocumentSegmentContentControl.Name = "subsegmentMatchesSourceDocumentSegmentContentControl";
            this.subsegmentMatchesSourceDocumentSegmentContentControl.Size = new System.Drawing.Size(343, 35);
            this.subsegmentMatchesSourceDocumentSegmentContentControl.TabIndex = 3;
            this.subsegmentMatchesSourceDocumentSegmentContentControl.TabStop = false;
            // 
            // subsegmentMatchesDataviewContentControl 
            // 
            this.subsegmentMatchesDataviewContentControl.BackColor = System.Drawing.Color.Transparent;
            this.subsegmentMatchesDataviewContentControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subsegmentMatchesDataviewContentControl.Location = new System.Drawing.Point(0, 0);
            this.subsegmentMatchesDataviewContentControl.Margin = new System.Windows.Forms.Padding(0);
            this.subsegmentMatchesDataviewContentControl.Name = "subsegmentMatchesDataviewContentControl";
            this.subsegmentMatchesDataviewContentControl.ShowWhiteSpaceCharactersInfo = false;
            this.subsegmentMatchesDataviewContentControl.Size = new System.Drawing.Size(343, 189);
            this.subsegmentMatchesDataviewContentControl.TabIndex = 0;
            // 
            // subsegmentMatchesStatusbarContentControl 
            // 
            this.subsegmentMatchesStatusbarContentControl.BackColor = System.Drawing.Color.Transparent;
            this.subsegmentMatchesStatusbarContentControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subsegmentMatchesStatusbarContentControl.Location = new System.Drawing.Point(0, 191);
            this.subsegmentMatchesStatusbarContentControl.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.subsegmentMatchesStatusbarContentControl.Name = "subsegmentMatchesStatusbarContentControl";
            this.subsegmentMatchesStatusbarContentControl.Size = new System.Drawing.Size(343, 20);
            this.subsegmentMatchesStatusbarContentControl.TabIndex = 4;
            this.subsegmentMatchesStatusbarContentControl.TabStop = false;
            // 
            // SubsegmentMatchesViewPartControl 
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SubsegmentMatchesViewPartControl";
            this.Size = new System.Drawing.Size(343, 248);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Garletor.TranslationStudio.Editor.Subsegment.View.Winforms.SubsegmentMatchesDocumentSegment subsegmentMatchesSourceDocumentSegmentContentControl;
        private Garletor.TranslationStudio.Editor.Subsegment.View.Winforms.SubsegmentMatchesDataview subsegmentMatchesDataviewContentControl;
        private Garletor.TranslationStudio.Editor.Subsegment.View.Winforms.SubsegmentMatchesStatusbar subsegmentMatchesStatusbarContentControl;
    }
}

namespace Garletor.TranslationStudio.Editor.Subsegment.View.Winforms
{
    partial class SubsegmentMatchesDataview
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
            this.subSegmentMatchesDataviewHost = new System.Windows.Forms.Integration.ElementHost();
            this.subsegmentMatchesDataviewContentControl = new Garletor.TranslationStudio.Editor.Subsegment.View.Wpf.SubsegmentMatchesDataview();
            this.SuspendLayout();
            // 
            // subSegmentMatchesDataviewHost
            // 
            this.subSegmentMatchesDataviewHost.BackColor = System.Drawing.Color.White;
            this.subSegmentMatchesDataviewHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subSegmentMatchesDataviewHost.Location = new System.Drawing.Point(0, 0);
            this.subSegmentMatchesDataviewHost.Name = "subSegmentMatchesDataviewHost";
            this.subSegmentMatchesDataviewHost.Size = new System.Drawing.Size(282, 150);
            this.subSegmentMatchesDataviewHost.TabIndex = 0;
            this.subSegmentMatchesDataviewHost.Child = this.subsegmentMatchesDataviewContentControl;
            // 
            // SubsegmentMatchesDataview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.subSegmentMatchesDataviewHost);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.Name = "SubsegmentMatchesDataview";
            this.Size = new System.Drawing.Size(282, 150);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Integration.ElementHost subSegmentMatchesDataviewHost;
        private Wpf.SubsegmentMatchesDataview subsegmentMatchesDataviewContentControl;
    }
}

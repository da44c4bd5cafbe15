namespace Garletor.TranslationStudio.Editor.Subsegment.View.Winforms
{
    partial class SubsegmentMatchesStatusbar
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
            this.subSegmentMatchesStatusbarHost = new System.Windows.Forms.Integration.ElementHost();
            this.subsegmentMatchesStatusbarContentControl = new Garletor.TranslationStudio.Editor.Subsegment.View.Wpf.SubsegmentMatchesStatusbar();
            this.SuspendLayout();
            // 
            // subSegmentMatchesStatusbarHost
            // 
            this.subSegmentMatchesStatusbarHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subSegmentMatchesStatusbarHost.Location = new System.Drawing.Point(0, 0);
            this.subSegmentMatchesStatusbarHost.Margin = new System.Windows.Forms.Padding(0);
            this.subSegmentMatchesStatusbarHost.Name = "subSegmentMatchesStatusbarHost";
            this.subSegmentMatchesStatusbarHost.Size = new System.Drawing.Size(473, 23);
            this.subSegmentMatchesStatusbarHost.TabIndex = 0;
            this.subSegmentMatchesStatusbarHost.Child = this.subsegmentMatchesStatusbarContentControl;
            // 
            // SubsegmentMatchesStatusbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.subSegmentMatchesStatusbarHost);
            this.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.Name = "SubsegmentMatchesStatusbar";
            this.Size = new System.Drawing.Size(473, 23);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Integration.ElementHost subSegmentMatchesStatusbarHost;
        private Wpf.SubsegmentMatchesStatusbar subsegmentMatchesStatusbarContentControl;
    }
}

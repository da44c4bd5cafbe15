namespace Garletor.TranslationStudio.Common.Files.Preview
{
	partial class FilePreviewDialog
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FilePreviewDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(883, 503);
			this.Name = "FilePreviewDialog";
			this.Text = "Preview ({0}) -{1}";
			this.ResumeLayout(false);
		}

		#endregion
	}
}

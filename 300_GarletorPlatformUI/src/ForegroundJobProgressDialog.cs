/*
 * A job progress dialog that overrides validation with no check; InitializeComponent applies its
 * layout from resources.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Garletor.Desktop.Platform.Services;

namespace Garletor.Platform.UI
{
	internal class ForegroundJobProgressDialog : JobProgressDialog
	{
		/// <summary>
		/// An empty override, so no job is rejected here.
		/// </summary>
		protected override void ValidateJob(IJob job)
		{
		}	

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Garletor.Platform.UI.ForegroundJobProgressDialog));
 
			this.SuspendLayout();
           	resources.ApplyResources(this, "$this");
            this.Name = "ForegroundJobProgressDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
           
		}

	}
}

/*
 * A job progress dialog whose ValidateJob override has an empty body, so this class accepts any
 * job without checks of its own.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class ForegroundJobProgressDialog : JobProgressDialog
	{
		protected override void ValidateJob(IJob job)
		{
		}	

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Garletor.MultiTerm.Desktop.Platform.WinForms.ForegroundJobProgressDialog));
 
			this.SuspendLayout();
           	resources.ApplyResources(this, "$this");
            this.Name = "ForegroundJobProgressDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
           
		}

	}
}

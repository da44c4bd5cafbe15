using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.API;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.UI
{
	/// <summary>
	/// The job progress control for translation memory automation jobs.
	/// </summary>
	public class TranslationMemoryAutomationJobProgressControl : CompoundJobProgressControl
	{
		private IContainer components;
		private readonly IProcessStarter _processStarter = new ProcessStarter();

		#region Constructor and initialization

		public TranslationMemoryAutomationJobProgressControl()
		{
			InitializeComponent();
		}

		#endregion

		#region Job progress visual representation

		/// <summary>
		/// Gets the <see cref="JobDetails"/> for a job.
		/// </summary>
		/// <param name="job">The job.</param>
		/// <returns>
		/// The job details.
		/// </returns>
		protected override JobDetails GetJobDetails(IJob job)
		{
			if (!job.IsFinished)
			{
				return base.GetJobDetails(job);
			}

			return GetJobRequestDetails(job);
		}

		/// <summary>
		/// Gets the job details for the finished job.
		/// </summary>
		/// <param name="job">The job.</param>
		private JobDetails GetJobRequestDetails(IJob job)
		{
			return new JobDetails(StringResources.WizardControl_Details, () =>
			{
				switch (job.Status)
				{
					case JobStatus.Completed:
						if (job.Request is BackupTranslationMemoryJobRequest)
						{
							using (var browseBackupPath = new TranslationMemoryAutomationBackupPath(job, _processStarter))
							{
								browseBackupPath.ShowDialog(this);
							}
						}
						else
						{
							GlobalServices.MessageService.ShowInformation(ParentForm, (job.Request as IJobDetails)?.JobMessage ?? StringResources.WizardControl_ProcessCompleted);
						}

						break;

					case JobStatus.Cancelled:
						GlobalServices.MessageService.ShowWarning(ParentForm, StringResources.WizardControl_ProcessWasCancelled);
						break;

					case JobStatus.Failed:
						GlobalServices.ExceptionHandlingService.HandleException(job.Exception, ParentForm, StringResources.WizardControl_ErrorOccurredWhileProcessing);
						break;
				}
			});
		}

		/// <summary>
		/// Gets the tool tip for the job.
		/// </summary>
		/// <param name="job">the job.</param>
		/// <returns>The tool tip to display.</returns>
		protected override string GetToolTip(IJob job)
		{
			return (job.Request as IJobDetails)?.JobTooltip ?? string.Empty;
		}


		#endregion

		#region Implementation of IDisposable

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FragmentAlignmentJobProgressControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "FragmentAlignmentJobProgressControl";
			this.ShowDetails = true;
			this.ResumeLayout(false);
		}

		#endregion
	}
}

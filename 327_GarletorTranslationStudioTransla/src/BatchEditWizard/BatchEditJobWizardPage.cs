/*
 * Starts the batch edit by scheduling a compound job that holds a single BatchEditJobRequest built
 * from the wizard's shared data.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard
{
	class BatchEditJobWizardPage : AbstractJobWizardPage<BatchEditWizardData>
	{
		public override ICompoundJob Start(IJobService jobService)
		{
			return jobService.ScheduleCompoundJob(
				StringResources.BatchEditJobRequest_JobName,
				new IJobRequest[] { new BatchEditJobRequest(Site.Data) });
		}
	}
}

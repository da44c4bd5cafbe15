/*
 * Starts the batch delete as a compound job holding a single BatchDeleteJobRequest, which reads
 * and writes the same wizard data the earlier pages filled.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchDeleteWizard
{
	internal class BatchDeleteJobWizardPage : AbstractJobWizardPage<BatchDeleteWizardData>
	{
		public override ICompoundJob Start(IJobService jobService)
		{
			return jobService.ScheduleCompoundJob(
				StringResources.BatchDeleteJobRequest_JobName, 
				new IJobRequest[] { new BatchDeleteJobRequest(Site.Data) } );
		}
	}
}

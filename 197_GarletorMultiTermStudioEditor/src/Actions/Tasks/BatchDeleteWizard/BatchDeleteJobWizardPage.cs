/*
 * Starts the batch delete as a compound job with one BatchDeleteJobRequest, which gets the
 * wizard's shared data and so the filter chosen on the earlier page.
 */
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchDeleteWizard
{
    internal class BatchDeleteJobWizardPage : AbstractJobWizardPage<BatchDeleteWizardData>
    {
        public override ICompoundJob Start(IJobService jobService)
        {
            return jobService.ScheduleCompoundJob(
                PluginResources.BatchDeleteJobRequest_JobName, new IJobRequest[] { new BatchDeleteJobRequest(Site.Data) });
        }
    }
}

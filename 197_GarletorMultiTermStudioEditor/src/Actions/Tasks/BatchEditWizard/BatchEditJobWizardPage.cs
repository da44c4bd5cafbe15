/*
 * Runs the apply step of the batch edit wizard. Start marks the current action as a replace in the
 * shared wizard data and schedules a BatchEditJobReplaceRequest over the entries in that data's
 * "LIST_RESULTS" list. Job_Finished clears the action marker and enables the details button when
 * the job completed with skipped references. It then unsubscribes itself, so it runs once per job.
 */
using System.Collections.Generic;

using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    internal class BatchEditJobWizardPage : AbstractJobWizardPage<BatchEditWizardData>
    {
        private ICompoundJob _job;

        private void Job_Finished(IJob job)
        {
            Site.Data.RemoveCustomData(PluginConstants.BatchActionSearch.CURRENT_ACTION);
            List<EntrySkip> references = Site.Data.ReferencesSkipped;
            if (job.Status == JobStatus.Completed && references.Count > 0)
            {
                wizardpage.DetailsButtonEnabled = true;
            }

            _job.Finished -= Job_Finished;
        }

        protected override IJobWizardPageControl CreateJobWizardPageControl()
        {
            // The control is kept in wizardpage so Job_Finished can reach its details button
            // later.
            wizardpage = new BatchEditJobProgressPageControl(Site.Data);
            return wizardpage;
        }

        public override ICompoundJob Start(IJobService jobService)
        {
            Site.Data.SetCustomData(PluginConstants.BatchActionSearch.CURRENT_ACTION, PluginConstants.BatchActionSearch.REPLACE);
            _job = jobService.ScheduleCompoundJob(PluginResources.BatchEditJobRequest_JobName,
                                                  new BatchEditJobReplaceRequest(Site.Data));
            _job.Finished += Job_Finished;
            return _job;
        }

        public BatchEditJobProgressPageControl wizardpage { get; set; }
    }
}

/*
 * Runs the preview step of the batch edit wizard. Start clears earlier results, marks the current
 * action as a search in the shared wizard data and schedules a BatchEditJobRequest, which fills
 * this page's preview list. Finishing the wizard stays blocked while that job runs. Job_Finished
 * lifts the block, clears the action marker and unsubscribes itself.
 */
using System.Collections.Generic;

using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    internal class BatchEditJobPreviewWizardPage : AbstractJobPreviewWizardPage<BatchEditWizardData>
    {
        private ICompoundJob _job;

        /// <summary>
        /// Runs on any end of the job, not only on success. The details button is enabled only when
        /// the job completed and at least one reference was skipped.
        /// </summary>
        private void Job_Finished(IJob job)
        {
            WizardPage.CanContinueToBatchEdit = true;
            Site.Data.RemoveCustomData(PluginConstants.BatchActionSearch.CURRENT_ACTION);
            List<EntrySkip> references = Site.Data.ReferencesSkipped;
            if (job.Status == JobStatus.Completed && references.Count > 0)
            {
                WizardPage.DetailsButtonEnabled = true;
            }
            _job.Finished -= Job_Finished;
        }

        protected override IJobWizardPageControl CreateJobWizardPageControl()
        {
            WizardPage = new BatchEditJobPreviewProgress(Site.Data);
            return WizardPage;
        }

        public override ICompoundJob Start(IJobService jobService)
        {
            WizardPage.CanContinueToBatchEdit = false;
            Site.Data.SetCustomData(PluginConstants.BatchActionSearch.CURRENT_ACTION, PluginConstants.BatchActionSearch.SEARCH);
            // Drops the results of an earlier preview, so the new job starts with no stored list.
            Site.Data.RemoveCustomData("LIST_RESULTS");
            _job = jobService.ScheduleCompoundJob(PluginResources.BatchEditJobRequest_JobName,
                                                  new BatchEditJobRequest(Site.Data, WizardPage));
            _job.Finished += Job_Finished;
            return _job;
        }

        public BatchEditJobPreviewProgress WizardPage { get; set; }

        public override bool OnNext()
        {
            return true;
        }

        public override bool OnFinish()
        {
            // Returns false from the time Start runs until Job_Finished runs, so the wizard cannot
            // finish during a preview.
            return WizardPage.CanContinueToBatchEdit;
        }

        public override bool OnBack()
        {
            // Going back empties the preview list, so a later run does not show rows from this
            // one.
            WizardPage.ClearPreviewList();
            return true;
        }
    }
}

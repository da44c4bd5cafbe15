/*
 * Runs the batch delete as a job. It counts the termbase entries, closes open term windows, and
 * builds a FilteredEntries from the wizard's termbase status and filter. It then keeps taking hit
 * lists from it and deletes each hit whose entry class the termbase grants write access to. An
 * unawaited progress loop polls the counters and the isFinish flag that the other methods update.
 * A closing report gives the deleted and refused counts.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.Common;
using MultiTermResources = Garletor.MultiTerm.Core.Resources.ResourceLibrary;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchDeleteWizard
{
    internal class BatchDeleteJobRequest : AbstractJobRequest
    {
        /// <summary>
        /// Shared wizard model: supplies the termbase, its status and the filter, and receives the
        /// DidDelete outcome.
        /// </summary>
        private readonly BatchDeleteWizardData _wizardData;
        private FilteredEntries _filteredEntries;
        /// <summary>
        /// Kept so the delete and progress helpers can check for cancellation and report progress.
        /// </summary>
        private IJobExecutionContext context;
        /// <summary>
        /// Progress numerator; it rises only when an entry is deleted, so within one run it matches
        /// totalDeletedCount.
        /// </summary>
        private int scanCountSoFar;
        /// <summary>
        /// Progress denominator, the termbase's entry count.
        /// </summary>
        private int totalItems;
        private int totalDeletedCount;
        /// <summary>
        /// Hits skipped because write access to their entry class was refused.
        /// </summary>
        private int unableToDelete;
        /// <summary>
        /// Set after the delete loop; it ends the polling loop in ReportsProgress.
        /// </summary>
        private bool isFinish;

        public BatchDeleteJobRequest(BatchDeleteWizardData wizardData)
            : base(PluginResources.BatchDeleteJobRequest_JobName, true)
        {
            _wizardData = wizardData;
        }

        public override void Execute(IJobExecutionContext context)
        {
            this.context = context;
            // Reset first so an early return or no deletions leaves it false.
            _wizardData.DidDelete = false;
            totalItems = _wizardData.TermBaseStatus.Termbase.Entries.Count;
            // With nothing to scan the job stops here, so ReportsProgress never starts with a zero
            // divisor.
            if (totalItems <= 0)
            {
                context.ReportProgress(100, PluginResources.BatchDeleteJobRequest_DidNotRunScriptBecauseNoTerms);
                return;
            }

            totalDeletedCount = 0;
            scanCountSoFar = 0;
            //Close all open tabs before running the script
            CloseTabs();

            _filteredEntries = new FilteredEntries(_wizardData.TermBaseStatus, _wizardData.Filter);
            // Not awaited: it posts a first report, yields at its delay and keeps polling every
            // two seconds while the loop below deletes.
            ReportsProgress();

            while (!_filteredEntries.Filtered)
            {
                var termList = _filteredEntries.ListHitTerms;
                ApplyingDeleteOperation(termList);
            }

            isFinish = true;
            // True only if at least one entry was removed.
            _wizardData.DidDelete = totalDeletedCount > 0;

            CountDeletedTerms(totalDeletedCount, unableToDelete);
            _filteredEntries.ResetTermbase();
        }

        /// <summary>
        /// Deletes each hit in turn, counting deletions and refusals in the shared fields that the
        /// progress and final reports read.
        /// </summary>
        private void ApplyingDeleteOperation(List<IFilteredHitTerm> termList)
        {
            var termbase = _wizardData.Termbase;
            foreach (var hitTerm in termList)
            {
                if (context.CancelRequested)
                {
                    _filteredEntries.ResetTermbase();
                    return;
                }

                // The hit id is turned into an int both to look up the entry and to name the one
                // to delete.
                var entry = _wizardData.TermBaseStatus.Termbase.Entries.Item(Convert.ToInt32(hitTerm.Id));
                if (termbase.CheckWriteAccess(entry.Content.EntryClass))
                {
                    scanCountSoFar++;
                    totalDeletedCount++;
                    termbase.DeleteEntry(Convert.ToInt32(hitTerm.Id));
                }
                else
                {
                    unableToDelete++;
                }
            }
        }

        /// <summary>
        /// The parameters mirror the fields of the same name. With nothing refused only the deleted
        /// count is reported; otherwise both are, for example 8 deleted and 2 refused.
        /// </summary>
        private void CountDeletedTerms(int totalDeletedCount, int unableToDelete)
        {
            if (unableToDelete == 0)
            {
                context.ReportProgress(100, string.Format(PluginResources.BatchDeleteJobRequest_DeletedNUnits + "; ", totalDeletedCount));
                return;
            }

            context.ReportProgress(100, string.Format(PluginResources.BatchDeleteJobRequest_UnableDeleteNItems, totalDeletedCount, unableToDelete));
        }

        private async void ReportsProgress()
        {
            try
            {
                while (!isFinish)
                {
                    // Integer percentage: 30 deletions out of 120 entries gives 100*30/120 = 25.
                    context.ReportProgress(100 * scanCountSoFar / totalItems, string.Format(PluginResources.BatchDeleteJobRequest_DeleteTerms, totalDeletedCount));
                    await Task.Run(() => Task.Delay(2000));
                }
            }
            catch (Exception)
            {
                //this try catch is required to supress error when you close job window
            }
        }

        /// <summary>
        /// Asks the term service to close its term windows, but only when any are open.
        /// </summary>
        private void CloseTabs()
        {
            var entries = MultiTermServices.TermService.OpenTerms.Count;
            if (entries > 0)
            {
                MultiTermServices.TermService.RequestCloseAllTermWindows();
            }
        }
    }
}

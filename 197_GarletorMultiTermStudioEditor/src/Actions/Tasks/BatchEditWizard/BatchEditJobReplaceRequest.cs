/*
 * Applies the batch edit actions to the entries listed in the wizard data's "LIST_RESULTS" custom
 * data. Execute walks that list and runs the edit actions once for each distinct entry id,
 * counting the edits. A fire-and-forget loop reads the same counters and reports 0–95% every two
 * seconds. After the pass, the termbase is reorganized if anything changed. A final message then
 * gives the edit count, plus the number of skipped references if there are any.
 */
using System;
using System.Collections.Generic;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;
using System.Threading.Tasks;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.Common;
using PreviewEntriesInformation = Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction.EditActionSearchReplace.PreviewEntriesInformation;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    internal class BatchEditJobReplaceRequest : AbstractJobRequest
    {
        private BatchEditWizardData _wizardData;
        private EditActions _EditActions;
        /// <summary>
        /// Execute writes these counters and the finish flag, and ReportsProgress reads them
        /// between its delays.
        /// </summary>
        private int scanCountSoFar;
        private int totalEntries;
        private int totalEditedCount;
        private bool isFinish;
        private IJobExecutionContext context;

        public BatchEditJobReplaceRequest(BatchEditWizardData wizardData)
            : base(PluginResources.BatchEditJobRequest_JobName, true)
        {
            _wizardData = wizardData;
            _EditActions = new EditActions(_wizardData);
        }

        private EditScript EditScript
        {
            get { return _wizardData.EditScript; }
        }

        public override void Execute(IJobExecutionContext context)
        {
            this.context = context;
            _wizardData.DidFilter = false;
            List<PreviewEntriesInformation> previewEntriesInformation = _wizardData.GetCustomData("LIST_RESULTS") as List<PreviewEntriesInformation>;
            // A missing list counts as empty. Returning here also means ReportsProgress never
            // starts with a total of zero to divide by.
            totalEntries = previewEntriesInformation == null ? 0 : previewEntriesInformation.Count;
            if (totalEntries <= 0)
            {
                context.ReportProgress(100, PluginResources.BatchEditJobRequest_DidNotRunScriptBecauseNoTerms);
                return;
            }
            totalEditedCount = 0;
            scanCountSoFar = 0;
            // Maps each entry id to the number of extra times it appeared, so an entry listed in
            // several rows is edited only once.
            Dictionary<string, int> editedEntries = new Dictionary<string, int>();
            ReportsProgress();
            // Every row adds one to scanCountSoFar, so for a list of 10 rows one pass brings it to
            // 10 and the loop ends.
            while (previewEntriesInformation != null && scanCountSoFar != totalEntries)
            {
                foreach (var item in previewEntriesInformation)
                {

                    if (editedEntries.ContainsKey(item.entryId.ToString()))
                    {
                        editedEntries.TryGetValue(item.entryId.ToString(), out int value);
                        editedEntries[item.entryId.ToString()] = value + 1;
                    }
                    else
                    {
                        // Cancellation is checked only before a new entry is edited, so an edit
                        // already running is not interrupted. Setting isFinish stops the progress
                        // loop.
                        if (ContextCancelRequest())
                        {
                            isFinish = true;
                            return;
                        }
                        editedEntries[item.entryId.ToString()] = 0;
                        totalEditedCount += _EditActions.Execute(Convert.ToInt32(item.entryId));
                    }
                    scanCountSoFar++;
                }
            }
            // Set before the final reports, so the progress loop exits at its next check instead
            // of reporting again.
            isFinish = true;
            context.ReportProgress(95, PluginResources.BatchEdit_Reorganizing_Termbase_Message);
            // Reorganizing is skipped when no entry was changed.
            if (totalEditedCount != 0)
            {
                _wizardData.Termbase.TermbaseReorganize();
            }
            if (_wizardData.ReferencesSkipped.Count == 0)
            {
                context.ReportProgress(100, string.Format(PluginResources.BatchEditJobRequest_EditedEntries, totalEditedCount));
            }
            else
            {
                context.ReportProgress(100, string.Format(PluginResources.BatchEditJobRequest_EditedEntries_SkippedReferences,
                                         totalEditedCount, _wizardData.ReferencesSkipped.Count));
            }
        }

        /// <summary>
        /// Called without await, so it runs alongside Execute and reports 95 * scanned / total
        /// every two seconds. For 40 of 200 entries that is 3800 / 200 = 19. Exceptions are
        /// swallowed so none can escape this async void method.
        /// </summary>
        private async void ReportsProgress()
        {
            try
            {
                while (!isFinish)
                {
                    context.ReportProgress(95 * (scanCountSoFar) / totalEntries, string.Format(PluginResources.Batch_Edit_Progress_Message, totalEditedCount));
                    await Task.Run(async () =>
                    {
                        await Task.Delay(2000);
                    });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// When cancellation is requested, reports the edit count reached so far, then returns the
        /// flag.
        /// </summary>
        private bool ContextCancelRequest()
        {
            if (context.CancelRequested)
            {
                context.ReportProgress(string.Format(PluginResources.BatchEditJobRequest_EditedEntries, totalEditedCount));
            }
            return context.CancelRequested;
        }
    }
}

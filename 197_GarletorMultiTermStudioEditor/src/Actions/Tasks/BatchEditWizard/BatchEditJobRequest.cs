/*
 * Builds the preview for a batch edit. It filters the termbase entries with the edit script's
 * filter and runs the edit actions once for each distinct entry id among the hit terms. After each
 * hit, it pushes the "LIST_RESULTS" custom data into the wizard page's preview list. A
 * fire-and-forget loop reports progress from the shared counters every two seconds until the
 * finish flag is set. At the end, the filter state is reset, the termbase is reorganized if
 * anything was edited, and a final message gives the edit count and any skipped references.
 */
using System;

using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Services;

using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.Common;
using System.Collections.Generic;
using System.Threading.Tasks;
using PreviewEntriesInformation = Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction.EditActionSearchReplace.PreviewEntriesInformation;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    internal class BatchEditJobRequest : AbstractJobRequest
    {
        private BatchEditWizardData _wizardData;
        private EditActions _EditActions;
        private FilteredEntries _filteredEntries;
        private int scanCountSoFar;
        private int totalEntries;
        private int totalEditedCount;
        private bool isFinish;
        private IJobExecutionContext context;
        /// <summary>
        /// The preview page, which receives the current results after each hit term.
        /// </summary>
        BatchEditJobPreviewProgress _wizardPage;

        public BatchEditJobRequest(BatchEditWizardData wizardData, BatchEditJobPreviewProgress wizardPage)
            : base(PluginResources.BatchEditJobRequest_JobName, true)
        {
            _wizardData = wizardData;
            _EditActions = new EditActions(_wizardData);
            _wizardPage = wizardPage;
        }

        private EditScript EditScript
        {
            get { return _wizardData.EditScript; }
        }

        public override void Execute(IJobExecutionContext context)
        {
            this.context = context;
            _wizardData.DidFilter = false;
            // Progress is measured against every entry in the termbase, not only the filtered
            // hits. An empty termbase returns before the progress loop starts, so its division
            // never sees zero.
            totalEntries = _wizardData.TermBaseStatus.Termbase.Entries.Count;
            if (totalEntries <= 0)
            {
                context.ReportProgress(100, PluginResources.BatchEditJobRequest_DidNotRunScriptBecauseNoTerms);
                return;
            }
            totalEditedCount = 0;
            scanCountSoFar = 0;
            Dictionary<string, int> editedEntries = new Dictionary<string, int>();
            // Created for each run from the termbase status and the script's filter. ResetTermbase
            // is called on it both at the normal end and on cancel.
            _filteredEntries = new FilteredEntries(_wizardData.TermBaseStatus, _wizardData.EditScript.Filter);
            ReportsProgress();
            while (!_filteredEntries.Filtered && scanCountSoFar != totalEntries)
            {
                // Hit terms can repeat an entry id; the dictionary keeps each entry to a single
                // edit.
                List<IFilteredHitTerm> hitTerms = _filteredEntries.ListHitTerms;
                foreach (var item in hitTerms)
                {
                    if (editedEntries.ContainsKey(item.Id))
                    {
                        editedEntries.TryGetValue(item.Id, out int value);
                        editedEntries[item.Id] = value + 1;
                    }
                    else
                    {
                        // Checked only before a new entry is edited. On cancel, the filtered
                        // entries are reset and isFinish stops the progress loop.
                        if (ContextCancelRequest())
                        {
                            isFinish = true;
                            return;
                        }
                        editedEntries[item.Id] = 0;
                        totalEditedCount += _EditActions.Execute(Convert.ToInt32(item.Id));
                    }
                    scanCountSoFar++;
                    // Refreshes the preview after every hit. The cast passes null when no list of
                    // that type is stored.
                    _wizardPage.PopulateItemsIntoThePreviewList(_wizardData.GetCustomData("LIST_RESULTS") as List<PreviewEntriesInformation>);
                }
            }
            isFinish = true;
            context.ReportProgress(95, PluginResources.BatchEdit_Reorganizing_Termbase_Message);
            // Resets the filtered entries before reorganizing, as the cancel path in
            // ContextCancelRequest also does.
            _filteredEntries.ResetTermbase();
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
        /// Started without await and runs until isFinish is set, reporting 95 * scanned / total.
        /// For 50 of 400 entries that is 4750 / 400 = 11 after integer division.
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
        /// Besides reporting the count reached so far, calls ResetTermbase, matching the normal end
        /// of Execute.
        /// </summary>
        private bool ContextCancelRequest()
        {
            if (context.CancelRequested)
            {
                _filteredEntries.ResetTermbase();
                context.ReportProgress(string.Format(PluginResources.BatchEditJobRequest_EditedEntries, totalEditedCount));
            }
            return context.CancelRequested;
        }
    }
}

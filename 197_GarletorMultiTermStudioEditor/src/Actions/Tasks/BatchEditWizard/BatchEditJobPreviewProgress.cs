/*
 * The preview page puts a list of would-be changes above the batch edit progress control and
 * passes the job and the details button state straight through to that control. The preview job
 * fills a shared list from its own thread and calls PopulateItemsIntoThePreviewList. The page
 * copies that list under the list's own lock and then adds, on the UI thread, only the rows past
 * those already shown. Rows are matched by position, so the shared list must only grow between
 * calls, and a new preview starts from an empty view only after ClearPreviewList.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;
using PreviewEntriesInformation = Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction.EditActionSearchReplace.PreviewEntriesInformation;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    /// <summary>
    /// The batch edit wizard's preview page: the preview job's progress, and the changes it found listed as it finds
    /// them (entry, value as it is, value as it would be).
    /// </summary>
    internal class BatchEditJobPreviewProgress : UserControl, IJobWizardPageControl, IWizardControl
    {
        private readonly BatchEditJobProgressControl _jobProgressControl;
        private readonly ListView _previewList;

        public BatchEditJobPreviewProgress(BatchEditWizardData batchEditWizardData)
        {
            // The three columns are entry id, value as it is and value as it would be, in the same
            // order as the three strings AddItems puts in each row.
            _previewList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, Name = "_previewList" };
            _previewList.Columns.Add(PluginResources.BatchEditJobPreviewProgress_Entry, 60);
            _previewList.Columns.Add(PluginResources.BatchEditJobPreviewProgress_OldValue, 220);
            _previewList.Columns.Add(PluginResources.BatchEditJobPreviewProgress_NewValue, 220);

            _jobProgressControl = new BatchEditJobProgressControl(batchEditWizardData)
            {
                Dock = DockStyle.Bottom,
                ShowPercentComplete = true,
                ShowDetails = false,
            };
            // The filling list is added before the bottom-docked progress control because WinForms
            // docks the later-added control first, so the progress strip takes the bottom and the
            // list fills the rest.
            Controls.Add(_previewList);
            Controls.Add(_jobProgressControl);
        }

        /// <summary>Whether the edit may go on from the preview (false while the preview runs).</summary>
        public bool CanContinueToBatchEdit { get; set; }

        public bool DetailsButtonEnabled
        {
            get { return _jobProgressControl.DetailsButtonEnabled; }
            set
            {
                // The job's thread may set this, so the change is posted to the UI thread without
                // waiting, and a read right after may still return the old value.
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() => _jobProgressControl.DetailsButtonEnabled = value));
                }
                else
                {
                    _jobProgressControl.DetailsButtonEnabled = value;
                }
            }
        }

        public ICompoundJob Job
        {
            get { return _jobProgressControl.CompoundJob; }
            set { _jobProgressControl.CompoundJob = value; }
        }

        public IWizardControl Control
        {
            get { return this; }
        }

        /// <summary>
        /// Shows the changes of the list that aren't shown yet; the job calls it from its own thread.
        /// </summary>
        public void PopulateItemsIntoThePreviewList(List<PreviewEntriesInformation> previews)
        {
            if (previews == null)
            {
                return;
            }
            PreviewEntriesInformation[] items;
            // The lock is on the list object itself, the same one the search-replace action takes
            // while adding, so the copy never runs during an add; additions after the copy appear
            // on the next call.
            lock (previews)
            {
                items = previews.ToArray();
            }
            if (InvokeRequired)
            {
                // The array handed to the UI thread is the snapshot, not the shared list, so later
                // additions can't change what this call shows.
                BeginInvoke(new MethodInvoker(() => AddItems(items)));
            }
            else
            {
                AddItems(items);
            }
        }

        /// <summary>
        /// This call doesn't marshal to the UI thread, so it has to be called there.
        /// </summary>
        public void ClearPreviewList()
        {
            _previewList.Items.Clear();
        }

        private void AddItems(PreviewEntriesInformation[] items)
        {
            // Repainting waits until every new row is in.
            _previewList.BeginUpdate();
            // Starts at the count of rows already shown. With 3 rows shown and a snapshot of 5,
            // only items 4 and 5 are added; a snapshot of 3 or fewer adds nothing.
            for (int index = _previewList.Items.Count; index < items.Length; index++)
            {
                _previewList.Items.Add(new ListViewItem(new[] { items[index].entryId.ToString(), items[index].oldValue, items[index].newValue }));
            }
            _previewList.EndUpdate();
        }
    }
}

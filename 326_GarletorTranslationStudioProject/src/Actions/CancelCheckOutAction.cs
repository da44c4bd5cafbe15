/*
 * A command that cancels the check-out of the files picked by a selection condition. Its Enabled
 * flag follows that condition's Value: it is read once at initialization and again on every
 * ValueChanged event. Execute hands the condition's file list, together with the first file's
 * project, to the cancel-check-out worker. It then publishes a files-view refresh event.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    public sealed class CancelCheckOutAction : AbstractAction
    {
        /// <summary>
        /// Worker that performs the cancel; Execute passes it the whole file list in one call.
        /// </summary>
        private readonly ICancelCheckOutWorker _cancelCheckOutWorker;
        private readonly ISelectedCancelCheckOutCondition _selectedCancelCheckOutCondition;
        private readonly IEventAggregator _eventAggregator;

        public CancelCheckOutAction(ICancelCheckOutWorker cancelCheckOutWorker, ISelectedCancelCheckOutCondition selectedCancelCheckOutCondition, IEventAggregator eventAggregator)
        {
            _cancelCheckOutWorker = cancelCheckOutWorker;
            _selectedCancelCheckOutCondition = selectedCancelCheckOutCondition;
            _eventAggregator = eventAggregator;
        }

        #region AbstractAction Implementation 
        protected override void OnInit()
        {
            // The handler is attached before Enabled is first set, so any change after this point
            // also reaches UpdateEnabled.
            _selectedCancelCheckOutCondition.ValueChanged += SelectedCancelCheckOutConditionValueChanged;
            UpdateEnabled();
            base.OnInit();
        }
        private void SelectedCancelCheckOutConditionValueChanged(ICondition condition)
        {
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            Enabled = _selectedCancelCheckOutCondition.Value;
        }

        public override void Execute()
        {
            // The project comes from the first file only, so all selected files are assumed to
            // share one project.
            var project = _selectedCancelCheckOutCondition.Files[0].Project;
            _cancelCheckOutWorker.Execute(project, _selectedCancelCheckOutCondition.Files);
            // The refresh is published only after the worker call returns; if the worker throws,
            // no refresh event is sent.
            _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
        }
        #endregion
    }
}

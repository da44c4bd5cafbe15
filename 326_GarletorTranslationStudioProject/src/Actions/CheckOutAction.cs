/*
 * A command that checks out the files chosen by a selection condition. Enabled follows the
 * condition's Value: it is set at initialization and reset through UpdateEnabled on each
 * ValueChanged event. Execute passes all selected files, with the project of the first, to the
 * check-out worker in one call. It then publishes a files-view refresh event.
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
    public sealed class CheckOutAction : AbstractAction
    {
        private readonly ICheckOutWorker _checkOutWorker;
        private readonly ISelectedCheckOutFileCondition _selectedCheckOutFileCondition;
        private readonly IEventAggregator _eventAggregator;

        public CheckOutAction(ICheckOutWorker checkOutWorker, ISelectedCheckOutFileCondition selectedCheckOutFileCondition, IEventAggregator eventAggregator)
        {
            _checkOutWorker = checkOutWorker;
            _selectedCheckOutFileCondition = selectedCheckOutFileCondition;
            _eventAggregator = eventAggregator;
        }

        #region AbstractAction Implementation 
        protected override void OnInit()
        {
            _selectedCheckOutFileCondition.ValueChanged += SelectedCheckOutFileConditionValueChanged;
            // Runs after the handler is attached, so Enabled starts from the current Value and
            // later changes keep it current.
            UpdateEnabled();
            base.OnInit();
        }
        private void SelectedCheckOutFileConditionValueChanged(ICondition condition)
        {
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            Enabled = _selectedCheckOutFileCondition.Value;
        }

        public override void Execute()
        {
            // Reads the project from the first file only, so Files must hold at least one entry,
            // and every file is handed over under that same project.
            var project = _selectedCheckOutFileCondition.Files[0].Project;
            _checkOutWorker.Execute(project, _selectedCheckOutFileCondition.Files);
            // Published after the worker returns; an exception from the worker skips the refresh.
            _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
        }
        #endregion
    }
}

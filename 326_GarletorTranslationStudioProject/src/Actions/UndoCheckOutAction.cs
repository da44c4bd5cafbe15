/*
 * Undo-check-out action whose enabled state follows an injected condition. OnInit subscribes to
 * the condition's ValueChanged event and copies its Value into Enabled, both at the start and on
 * every change. Execute passes the first file of the condition's selection and that file's project
 * to the worker, then publishes an event asking the files view to refresh.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    public class UndoCheckOutAction : AbstractAction
    {
        private readonly IUndoCheckOutWorker _undoCheckOutWorker;
        private readonly ISelectedUndoCheckOutCondition _selectedUndoCheckOutCondition;
        private readonly IEventAggregator _eventAggregator;

        public UndoCheckOutAction(
            IUndoCheckOutWorker undoCheckOutWorker,
            ISelectedUndoCheckOutCondition selectedUndoCheckOutCondition,
            IEventAggregator eventAggregator)
        {
            _undoCheckOutWorker = undoCheckOutWorker;
            _selectedUndoCheckOutCondition = selectedUndoCheckOutCondition;
            _eventAggregator = eventAggregator;
        }

        protected override void OnInit()
        {
            _selectedUndoCheckOutCondition.ValueChanged += SelectedUndoCheckOutConditionValueChanged;

            // Sets Enabled at once, because the handler only runs when the value changes later.
            UpdateEnabled();
            base.OnInit();
        }

        private void SelectedUndoCheckOutConditionValueChanged(ICondition condition)
        {
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            Enabled = _selectedUndoCheckOutCondition.Value;
        }

        public override void Execute()
        {
            // Only Files[0] is used, so the action expects at least one file in the selection and
            // ignores the rest.
            var selectedProject = _selectedUndoCheckOutCondition.Files[0].Project;
            _undoCheckOutWorker.Execute(selectedProject, _selectedUndoCheckOutCondition.Files[0]);
            _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
        }
    }
}

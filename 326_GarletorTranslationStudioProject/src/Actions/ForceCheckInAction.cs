/*
 * A command that force-checks-in the files chosen by a selection condition. Enabled copies the
 * condition's Value at initialization and again on each ValueChanged event. Unlike check-out and
 * cancel-check-out, Execute calls the worker once per file and passes each file's own project.
 * After the loop it publishes a single files-view refresh event.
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
    /// <summary>
    /// Menu command that forces check-in of the selected server files.
    /// </summary>
    public sealed class ForceCheckInAction : AbstractAction
    {
        /// <summary>
        /// Called with one project and one file per call.
        /// </summary>
        private readonly IForceCheckInWorker _forceCheckInWorker;
        private readonly ISelectedForceCheckInFileCondition _selectedForceCheckInCondition;
        private readonly IEventAggregator _eventAggregator;

        public ForceCheckInAction(IForceCheckInWorker forceCheckInWorker, ISelectedForceCheckInFileCondition selectedForceCheckInCondition, IEventAggregator eventAggregator)
        {
            _forceCheckInWorker = forceCheckInWorker;
            _selectedForceCheckInCondition = selectedForceCheckInCondition;
            _eventAggregator = eventAggregator;
        }

        #region AbstractAction Implementation 
        protected override void OnInit()
        {
            // The handler is attached before Enabled is first set, so any later change also
            // reaches it.
            _selectedForceCheckInCondition.ValueChanged += SelectedForceCheckInConditionValueChanged;
            Enabled = _selectedForceCheckInCondition.Value;
            base.OnInit();
        }
        /// <summary>
        /// Each selected file is passed to the worker in turn.
        /// </summary>
        public override void Execute()
        {
            // With no files the loop runs zero times and only the refresh event is published.
            // Files from different projects are each sent with their own project.
            foreach (var file in _selectedForceCheckInCondition.Files)
            {
                var project = file.Project;
                _forceCheckInWorker.Execute(project, file);
            }
            _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
        }
        private void SelectedForceCheckInConditionValueChanged(ICondition condition)
        {
            Enabled = _selectedForceCheckInCondition.Value;
        }
        #endregion
    }
}

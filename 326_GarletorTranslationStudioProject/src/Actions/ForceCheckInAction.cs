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
    /// Menu command that forces check-in of a server file; unlike the other file commands it
    /// handles a single file.
    /// </summary>
    public sealed class ForceCheckInAction : AbstractAction
    {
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
        /// <summary>
        /// Enabled is set directly here and in the change handler; both must stay in step if the
        /// rule changes.
        /// </summary>
        protected override void OnInit()
        {
            _selectedForceCheckInCondition.ValueChanged += SelectedForceCheckInConditionValueChanged;
            Enabled = _selectedForceCheckInCondition.Value;
            base.OnInit();
        }
        /// <summary>
        /// Only Files[0] is passed to the worker, so with several files selected the rest are
        /// ignored; an empty selection throws.
        /// </summary>
        public override void Execute()
        {
            var project = _selectedForceCheckInCondition.Files[0].Project as IProject;
            _forceCheckInWorker.Execute(project,_selectedForceCheckInCondition.Files[0]);
            // Refresh is published only after the worker returns without an exception.
            _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
        }
        private void SelectedForceCheckInConditionValueChanged(ICondition condition)
        {
            Enabled = _selectedForceCheckInCondition.Value;
        }
        #endregion
    }
}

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
    /// Checks in the selected files of a server project, enabled while every selected file can be checked in.
    /// </summary>
    public sealed class CheckInAction : AbstractAction
    {
        private readonly ICheckInWorker _worker;
        private readonly ISelectedCheckInFileCondition _condition;
        private readonly IEventAggregator _eventAggregator;

        public CheckInAction(ICheckInWorker worker, ISelectedCheckInFileCondition condition, IEventAggregator eventAggregator)
        {
            _worker = worker;
            _condition = condition;
            _eventAggregator = eventAggregator;
        }

        protected override void OnInit()
        {
            _condition.ValueChanged += ConditionValueChanged;
            UpdateEnabled();
            base.OnInit();
        }

        private void ConditionValueChanged(ICondition condition)
        {
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            // The condition holds only for a selection of at least one file, whose project the worker is given.
            var project = _condition.Files[0].Project;
            _worker.CheckIn(project, _condition.Files);
            _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
        }
    }
}

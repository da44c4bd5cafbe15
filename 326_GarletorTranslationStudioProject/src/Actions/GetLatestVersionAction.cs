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
    /// Downloads the latest server version of the selected files, enabled while they can be updated.
    /// </summary>
    public sealed class GetLatestVersionAction : AbstractAction
    {
        private readonly IGetLatestVersionWorker _worker;
        private readonly ISelectedGetLatestFileCondition _condition;
        private readonly IEventAggregator _eventAggregator;

        public GetLatestVersionAction(IGetLatestVersionWorker worker, ISelectedGetLatestFileCondition condition, IEventAggregator eventAggregator)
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
            _worker.Execute(project, _condition.Files);
            _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
        }
    }
}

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
    /// Saves a chosen server version of the selected language file, enabled for one language file of a published project.
    /// </summary>
    public sealed class GetSpecificVersionAction : AbstractAction
    {
        private readonly IGetSpecificFileVersionWorker _worker;
        private readonly ISelectedGetSpecificFileCondition _condition;
        private readonly IEventAggregator _eventAggregator;

        public GetSpecificVersionAction(IGetSpecificFileVersionWorker worker, ISelectedGetSpecificFileCondition condition, IEventAggregator eventAggregator)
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
            _worker.Execute(project, (ILanguageFile)_condition.Files[0]);
            _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
        }
    }
}

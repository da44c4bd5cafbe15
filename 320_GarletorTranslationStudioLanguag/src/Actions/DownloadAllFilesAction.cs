using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Actions.Conditions;
using Garletor.TranslationStudio.LanguageCloud.Commands;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    /// <summary>
    /// The files view's download all files action (the home ribbon's language cloud group): downloads every
    /// target-language file of the current cloud project through its open file executer, then tells listeners the
    /// project's files changed. Enabled while the project has files of its user's tasks not downloaded yet.
    /// </summary>
    internal class DownloadAllFilesAction : AbstractAction
    {
        private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
        private readonly ISelectedFilesForDownloadCondition _condition;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationDispatcher _applicationDispatcher;
        private readonly ILogger<DownloadAllFilesAction> _logger;

        public DownloadAllFilesAction(IOpenFileExecuterFactory openFileExecuterFactory, ISelectedFilesForDownloadCondition condition,
            IEventAggregator eventAggregator, IApplicationDispatcher applicationDispatcher, ILogger<DownloadAllFilesAction> logger)
        {
            _openFileExecuterFactory = openFileExecuterFactory;
            _condition = condition;
            _eventAggregator = eventAggregator;
            _applicationDispatcher = applicationDispatcher;
            _logger = logger;
        }

        protected override void OnInit()
        {
            _condition.ValueChanged += Condition_ValueChanged;
            Enabled = _condition.Value;
            base.OnInit();
        }

        private void Condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            var project = _condition.Project;
            DownloadAllFilesCommand.DownloadAll(project, _openFileExecuterFactory.GetOpenFileExecuter(project), _eventAggregator, _applicationDispatcher, _logger);
        }
    }
}

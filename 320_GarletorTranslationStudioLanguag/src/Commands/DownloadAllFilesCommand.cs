/*
 * Downloads every file of a cloud project across all of its target languages, as a command in the
 * manager files menu bar. It is visible only for generic localization and media projects. It is
 * enabled only when the project is one of these types and the download-selection condition is
 * true. Changes to the condition are re-raised as CanExecuteChanged. Execute hands off to the
 * static DownloadAll helper, which is internal so other code in the assembly can call it with its
 * own collaborators. The helper collects the files, opens them in a background task, logs any
 * fault, and then publishes a files-updated event through the application dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Actions.Conditions;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.LanguageCloud.Commands
{
    public class DownloadAllFilesCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        private IManagerFilesCommandInfo _commandInfo;

        public DownloadAllFilesCommand(ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
            IOpenFileExecuterFactory openFileExecuterFactory, ISelectedFilesForDownloadCondition condition,
            IEventAggregator eventAggregator, IApplicationDispatcher applicationDispatcher, ILogger<DownloadAllFilesCommand> logger)
        {
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _openFileExecuterFactory = openFileExecuterFactory;

            _condition = condition;
            // Each change in the selection condition makes bound buttons query CanExecute again.
            _condition.ValueChanged += _condition_ValueChanged;

            _eventAggregator = eventAggregator;
            _applicationDispatcher = applicationDispatcher;
            _logger = logger;
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            OnCanExecuteChanged();
        }

        public IManagerFilesCommandInfo Info
        {
            get
            {
                // Built on first access and cached afterwards.
                if (_commandInfo != null) return _commandInfo;
                var managerFilesCommandGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup("ManagerViewDownloadAllFilesGroupId", "ManagerViewBatchTasksGroupId", "ManagerViewCompleteTaskGroupId");
                _commandInfo = new ManagerFilesCommandInfo(ActionNames.DownloadAllFilesCommand.ToString(), StringResources.DownloadAllFiles_Name, StringResources.DownloadAllFiles_Tooltip, managerFilesCommandGroup, 1);
                return _commandInfo;
            }
        }

        public bool IsVisible
        {
            get
            {
                // For example, a project of any type other than GenericLocalization or Media hides
                // the command even when files are selected; a missing project also hides it, and
                // the null check stops ProjectType being read from null.
                return _condition.Project != null && (_condition.Project.ProjectType == ProjectType.GenericLocalization || _condition.Project.ProjectType == ProjectType.Media);
            }
        }

        public override bool CanExecute(object parameter)
        {
            // Repeating the visibility test keeps the command disabled for other project types
            // even when the condition's Value is true.
            return IsVisible && _condition.Value;
        }

        public override void Execute(object parameter)
        {
            // A new open-file executer is requested from the factory for the condition's current
            // project on each execution.
            DownloadAll(_condition.Project, _openFileExecuterFactory.GetOpenFileExecuter(_condition.Project), _eventAggregator, _applicationDispatcher, _logger);
        }

        /// <summary>
        /// Downloads every target-language file of the project and then publishes its files updated event
        /// (also the language cloud group's download all files action).
        /// </summary>
        internal static void DownloadAll(IProject project, IOpenFileExecuter openFileExecuter, IEventAggregator eventAggregator,
            IApplicationDispatcher applicationDispatcher, ILogger logger)
        {
            // All target languages' files are gathered into one list before the background work
            // starts; with two target languages holding 3 and 2 files, one OpenFilesAsync call
            // receives 5 files.
            var files = new List<IProjectFile>();
            foreach (var lang in project.TargetLanguages)
            {
                files.AddRange(project.GetProjectFiles(lang));
            }

            // The task is not awaited, so DownloadAll returns at once. The continuation runs
            // whether the open finished normally or faulted.
            System.Threading.Tasks.Task.Run(async () =>
                await openFileExecuter.OpenFilesAsync(files.ToArray(), true)).ContinueWith(t =>
            {
                // A fault is logged with its aggregate exception, and the continuation still goes
                // on to publish the event.
                if (t.IsFaulted)
                    logger.LogError(t.Exception, t.Exception.Message);

                // The continuation may run off the UI thread, so publishing is marshalled through
                // the dispatcher. Listeners are notified after success and failure alike.
                applicationDispatcher.BeginInvoke(() =>
                {
                    eventAggregator.Publish(new ProjectFilesUpdatedEvent(project.Guid));
                });
            });
        }

        #region IManagerFileCommand Members

        /// <summary>
        /// Explicit interface member that forwards to the base class Icon.
        /// </summary>
        System.Windows.Media.DrawingImage IManagerFileCommand.Icon
        {
            get => Icon;
            set => Icon = value;
        }

        /// <summary>
        /// Forwards to the base class so the interface can raise the change notification.
        /// </summary>
        void IManagerFileCommand.OnCanExecuteChanged() => OnCanExecuteChanged();

        #endregion

        #region ICommand Members

        /// <summary>
        /// Handlers added through ICommand are attached to the base class event.
        /// </summary>
        event EventHandler ICommand.CanExecuteChanged
        {
            add => CanExecuteChanged += value;
            remove => CanExecuteChanged -= value;
        }

        #endregion ICommand Members

        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
        private readonly ISelectedFilesForDownloadCondition _condition;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationDispatcher _applicationDispatcher;
        private readonly ILogger<DownloadAllFilesCommand> _logger;
    }
}

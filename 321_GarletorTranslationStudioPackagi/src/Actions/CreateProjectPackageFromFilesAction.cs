/*
 * Tracks the files view selection through the event aggregator and enables itself only when the
 * first selected file's project allows the package wizard operation. Execute runs that operation
 * on the project, with the selected files as its argument, and then asks the files view to
 * refresh. The selection array is state shared by the subscription handler and Execute.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;

namespace Garletor.TranslationStudio.Packaging.Actions
{
    /// <summary>
    /// Opens the project package wizard for the files selected in the files view, which all
    /// belong to the view's project.
    /// </summary>
    internal class CreateProjectPackageFromFilesAction : AbstractAction
    {
        private const string CreateProjectPackageWizardOperationId = "CreateProjectPackageWizardOperation";

        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Starts empty, so it is never null before the first selection event.
        /// </summary>
        private IProjectFile[] _selectedFiles = new IProjectFile[0];

        public CreateProjectPackageFromFilesAction(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            // Subscribing here means every selection change after construction updates Enabled.
            eventAggregator.GetEvent<FilesListSelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChanged);
        }

        public override void Execute()
        {
            // Takes the project from the first file; OnSelectedFilesChanged enables the action
            // only when at least one file is selected.
            var project = _selectedFiles[0].Project;
            // The whole file array is wrapped as the operation's single argument.
            project.ExecuteOperation(CreateProjectPackageWizardOperationId, new object[] { _selectedFiles });
            // Refreshes the files view once the operation returns.
            _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
        }

        private void OnSelectedFilesChanged(FilesListSelectedFilesChangedEvent filesChangedEvent)
        {
            // A null selection becomes an empty array, so the length check here and Execute never
            // meet null.
            _selectedFiles = filesChangedEvent.SelectedFiles ?? new IProjectFile[0];
            var project = _selectedFiles.Length > 0 ? _selectedFiles[0].Project : null;
            // Only the first file's project is checked; with no files, the action is disabled.
            Enabled = project != null && project.AllowsOperation(CreateProjectPackageWizardOperationId);
        }
    }
}

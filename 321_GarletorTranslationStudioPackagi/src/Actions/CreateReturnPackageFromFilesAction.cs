/*
 * Tracks the files view selection and enables itself when the first selected file's project allows
 * the return package operation. Execute checks the same condition again, then opens the return
 * package wizard through the presenter with the selected files' Guids and refreshes the files
 * view. The selection array is state shared by the subscription handler and Execute.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;

namespace Garletor.TranslationStudio.Packaging.Actions
{
    /// <summary>
    /// Opens the return package wizard on the files selected in the files view (their task files, of the tasks not
    /// completed), in a project that allows returning a package.
    /// </summary>
    internal class CreateReturnPackageFromFilesAction : AbstractAction
    {
        private const string CreateReturnPackageOperationId = "CreateReturnPackageOperation";

        private readonly IEventAggregator _eventAggregator;
        private readonly IReturnPackageWizardPresenter _returnPackageWizardPresenter;
        /// <summary>
        /// Starts empty, so it is never null before the first selection event.
        /// </summary>
        private IProjectFile[] _selectedFiles = new IProjectFile[0];

        public CreateReturnPackageFromFilesAction(IEventAggregator eventAggregator, IReturnPackageWizardPresenter returnPackageWizardPresenter)
        {
            _eventAggregator = eventAggregator;
            _returnPackageWizardPresenter = returnPackageWizardPresenter;
            // Subscribing here means every selection change after construction updates Enabled.
            eventAggregator.GetEvent<FilesListSelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChanged);
        }

        public override void Execute()
        {
            var project = _selectedFiles.Length > 0 ? _selectedFiles[0].Project : null;
            // Checks again when run, so with no selection, or a project that does not allow the
            // operation, nothing happens and no refresh is published.
            if (project == null || !project.AllowsOperation(CreateReturnPackageOperationId))
            {
                return;
            }
            // Only the files' Guids are handed over; Guid.Empty and null fill the presenter's
            // other two arguments as given.
            _returnPackageWizardPresenter.CreateReturnPackage(project, Guid.Empty, _selectedFiles.Select(file => file.Guid).ToList(), null);
            // Refreshes the files view after the wizard call returns.
            _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
        }

        private void OnSelectedFilesChanged(FilesListSelectedFilesChangedEvent filesChangedEvent)
        {
            // A null selection becomes an empty array, so Execute's length check never meets null.
            _selectedFiles = filesChangedEvent.SelectedFiles ?? new IProjectFile[0];
            var project = _selectedFiles.Length > 0 ? _selectedFiles[0].Project : null;
            // Only the first file's project decides; with no files, the action is disabled.
            Enabled = project != null && project.AllowsOperation(CreateReturnPackageOperationId);
        }
    }
}

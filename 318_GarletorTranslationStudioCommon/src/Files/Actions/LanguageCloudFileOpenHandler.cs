/*
 * Decides whether a set of Language Cloud files may be opened, returning false after showing a
 * message or publishing a sync event when they may not. The checks run in order: project status,
 * task readiness, then per-file task validity. Files without an active manual task are split off,
 * and a completed-task revert is attempted for them. The remaining files go through task handling
 * and version selection before the result is returned.
 */
using System.Linq;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.Files.Actions
{
    public class LanguageCloudFileOpenHandler : ILanguageCloudFileOpenHandler
    {
        private readonly ITranslatableTasksHandler _translatableTasksHandler;
        private readonly IFileVersionsHandler _fileVersionsHandler;
        private readonly IOpenFilesValidator _openFilesValidator;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;

        public LanguageCloudFileOpenHandler(ITranslatableTasksHandler translatableTasksHandler, IFileVersionsHandler fileVersionsHandler, IOpenFilesValidator openFilesValidator, IEventAggregator eventAggregator, IMessageService messageService)
        {
            _translatableTasksHandler = translatableTasksHandler;
            _fileVersionsHandler = fileVersionsHandler;
            _openFilesValidator = openFilesValidator;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
        }

        /// <summary>
        /// The project is read from the first element, so at least one file is expected and all
        /// files are taken to share that project.
        /// </summary>
        public async Task<bool> CanHandleOpenLanguageCloudFilesAsync(ITranslatableFile[] translatableFiles)
        {
            var project = translatableFiles[0].Project;
            if (project.Status == ProjectStatus.Archived)
            {
                _messageService.ShowInformation(StringResources.OpenFileAction_ProjectCannotBeOpened);
                return false;
            }

            // Check sync task state
            if (!translatableFiles.Any(i => i?.CurrentTaskFile != null))
            {
                _eventAggregator.Publish(new SyncCloudProjectEvent(project));
                _messageService.ShowInformation(StringResources.OpenAction_LanguageCloudTasksNotReady);
                return false;
            }

            var filesWithNoActiveManualTaks = _openFilesValidator.GetInvalidFiles(translatableFiles);
            var showArchiveWarning = false;
            if (filesWithNoActiveManualTaks.Any())
            {
                // Every file's last assigned task file is passed here, not only those of the
                // invalid files. A true result means tasks were reverted.
                var tasksHaveBeenReversed = await _translatableTasksHandler.HandledAsLCRevertCompletedTaskAsync(project, translatableFiles.Select(tf=>tf.LastTaskFileAssignedToMe).ToArray());
                showArchiveWarning = tasksHaveBeenReversed;
            }

            // Keeps only files whose Guid is absent from the invalid set. For example, with files
            // A, B and C where B is invalid, A and C continue.
            var filesForWhichOpenWithTaskHaveBeenExecuted = translatableFiles.Where(t => filesWithNoActiveManualTaks.All(t2 => t2.Guid != t.Guid)).ToList();
            var filesValidated = await _translatableTasksHandler.HandleAvailableTasksAsync(filesForWhichOpenWithTaskHaveBeenExecuted.ToArray());
            // File versions are resolved only when task handling reports success for the remaining
            // files.
            if (filesValidated)
            {
                await _fileVersionsHandler.DetermineFilesVersionsToBeUsedAsync(filesForWhichOpenWithTaskHaveBeenExecuted.ToArray());
            }

            // Any invalid file makes the whole open return false, even after the valid ones were
            // processed above.
            if (filesWithNoActiveManualTaks.Any())
            {
                if (showArchiveWarning)
                {
                    // After a revert has run, false is returned without the cannot-open message
                    // below.
                    return false;
                }
                _messageService.ShowInformation(StringResources.LCProject_CannotOpenInEditor_Message, StringResources.LCProject_CannotOpenInEditor_Caption);
                return false;
            }

            return filesValidated;
        }
    }
}

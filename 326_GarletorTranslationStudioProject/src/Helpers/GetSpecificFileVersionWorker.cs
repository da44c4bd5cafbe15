/*
 * Lets the user save a chosen server revision of a language file to disk. Execute needs a
 * successful logon, then runs a project synchronization job, then shows the version picker dialog,
 * and each stage returns early on cancel or failure. DownloadFileVersion asks for a destination,
 * closes editor documents and confirms overwrites where needed, then schedules a
 * GetSpecificVersionJob. The files-view refresh and project-files-updated events are published
 * only when DownloadFileVersion returns true.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.UI;
using Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.ViewModel;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Helpers
{
    public class GetSpecificFileVersionWorker : IGetSpecificFileVersionWorker
    {
        private readonly IJobService _jobService;
        private readonly IFile _fileWrapper;
        private readonly IDisplayService _displayService;
        private readonly IMessageService _messageService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly ISaveFileDialogFactory _saveFileDialogFactory;
        private readonly IEditorService _editorService;
        private readonly IServerProjectService _serverProjectService;

        /// <summary>
        /// The filter has two entries, so FilterIndex 1 selects the SDLXLIFF entry and 2 selects
        /// All Files in the save dialog.
        /// </summary>
        private const string FileFilter = "SDLXLIFF Files (*.sdlxliff)|*.sdlxliff|All Files (*.*)|*.*";
        private const string SdlxliffExt = ".sdlxliff";

        public GetSpecificFileVersionWorker(
            IJobService jobService,
            IFile file,
            IDisplayService displayService,
            IMessageService messageService,
            IEventAggregator eventAggregator,
            IExceptionHandlingService exceptionHandlingService,
            ISaveFileDialogFactory saveFileDialogFactory,
            IEditorService editorService,
            IServerProjectService serverProjectService)
        {
            _jobService = jobService;
            _fileWrapper = file;
            _displayService = displayService;
            _messageService = messageService;
            _eventAggregator = eventAggregator;
            _exceptionHandlingService = exceptionHandlingService;
            _saveFileDialogFactory = saveFileDialogFactory;
            _editorService = editorService;
            _serverProjectService = serverProjectService;
        }

        public void Execute(IProject project, ILanguageFile languageFile)
        {
            // A null project or file ends the action with no message.
            if (project == null || languageFile == null) return;

            // Logon comes first, and the synchronization and dialog below run only when the status
            // is Ok.
            var result = _serverProjectService.EnsureUserLoggedOn(project, true, StringResources.GetSpecificVersionAction_ConnectionFailedMessage);

            if (result != Desktop.Platform.ServerConnectionPlugin.LogonStatus.Ok)
                return;

            //synchronize project
            var syncJob = _jobService.ScheduleJob(new JobRequest(
                StringResources.GetSpecificVersionAction_Synchronizing,
                context => project.ExecuteOperation("SynchronizeServerProjectDataOperation"),
                job => { }, false));
            // A canceled sync ends quietly, while a failed one goes to the exception handler with
            // the sync-failed message before returning.
            if (syncJob.Status == JobStatus.Canceled) return;
            if (syncJob.Status == JobStatus.Failed)
            {
                _exceptionHandlingService.HandleException(syncJob.Exception, StringResources.GetSpecificVersionAction_SyncFailedMessage);
                return;
            }

            //show dialog
            var viewModel = new GetSpecificVersionViewModel(languageFile,new HelpCommand());
            // The view model is kept in a local so its SelectedLanguageFileVersion can be read
            // after the dialog closes.
            var dialogResult = _displayService.ShowDialog<IWindow<IGetSpecificVersionViewModel>, IGetSpecificVersionViewModel>(viewModel);

            // Only an exact true result goes on, and false or null skips the download.
            if (dialogResult is true)
            {
                //download file version

                if (DownloadFileVersion(project, languageFile, viewModel.SelectedLanguageFileVersion))
                {
                    // These events are published only when DownloadFileVersion returns true, and
                    // the second one carries the project's Guid.
                    _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
                    _eventAggregator.Publish(new ProjectFilesUpdatedEvent(project.Guid));
                }
            }
        }

        /// <summary>
        /// Returns false when the user declines an overwrite or document closing fails, which
        /// suppresses the events in Execute.
        /// </summary>
        private bool DownloadFileVersion(IProject project, ILanguageFile languageFile, IFileRevision selectedFileVersion)
        {
            using (var dialog = _saveFileDialogFactory.CreateDialog())
            {
                // The suggested name is the revision's own file name, and the project's local data
                // folder is offered as a shortcut place.
                dialog.FileName = selectedFileVersion.Filename;
                dialog.Filter = FileFilter;
                dialog.AddCustomPlaces(new FileDialogCustomPlace(project.LocalDataFolder));
                // The dialog's built-in prompt is off because the method asks its own overwrite
                // questions below, and these differ when the target is the file's own local path.
                dialog.OverwritePrompt = false;

                var ext = System.IO.Path.GetExtension(selectedFileVersion.Filename);
                // The comparison is case-sensitive. For example, report.sdlxliff gives DefaultExt
                // .sdlxliff and FilterIndex 1, while report.docx or REPORT.SDLXLIFF keeps its own
                // extension and gets FilterIndex 2.
                if (ext == SdlxliffExt)
                {
                    dialog.DefaultExt = SdlxliffExt;
                    dialog.FilterIndex = 1;
                }
                else
                {
                    dialog.DefaultExt = ext;
                    dialog.FilterIndex = 2;
                }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var destPath = dialog.FileName;
                    // Overwrite means the destination is the language file's own local path,
                    // compared ignoring case, and this flag is passed on to the job.
                    var overwrite = destPath.Equals(languageFile.LocalFilePath, StringComparison.OrdinalIgnoreCase);

                    if (overwrite)
                    {
                        // Open translatable documents that contain that file are closed first, and
                        // if closing is refused nothing is downloaded.
                        if (!_editorService.CloseAllDocuments(document =>
                            document is ITranslatableDocument doc && doc.Descriptor.TranslatableFiles.Any(tf => tf.LocalFilePath == destPath), true)) return false;

                        // A locally modified file gets the stronger modified-file warning.
                        // Otherwise the plain overwrite question is asked only when the file
                        // exists on disk.
                        if (languageFile.LocalFileState == Garletor.ProjectApi.LocalFileState.ModifiedCheckedInNotAutoUploaded
                            || languageFile.LocalFileState == Garletor.ProjectApi.LocalFileState.ModifiedAndSavedLocally)
                        {
                            var overwriteResult = _messageService.AskYesNoQuestion(string.Format(
                                StringResources.GetSpecificVersion_AskOverwriteModifiedFile,
                                System.IO.Path.GetFileName(destPath)));
                            if (overwriteResult == Buttons.No) return false;
                        }
                        else if (_fileWrapper.Exists(destPath))
                        {
                            var overwriteResult = _messageService.AskYesNoQuestion(string.Format(
                                StringResources.GetSpecificVersion_AskOverwriteFile,
                                System.IO.Path.GetFileName(destPath)));
                            if (overwriteResult == Buttons.No) return false;
                        }
                    }
                    else if (_fileWrapper.Exists(destPath))
                    {
                        var overwriteResult = _messageService.AskYesNoQuestion(string.Format(
                            StringResources.GetSpecificVersion_AskOverwriteFile,
                            System.IO.Path.GetFileName(destPath)));
                        if (overwriteResult == Buttons.No) return false;
                    }


                    // The job gets the revision number rather than the revision object, along with
                    // the destination and the overwrite flag.
                    var job = new GetSpecificVersionJob(project, languageFile, selectedFileVersion.RevisionNumber, destPath, overwrite);
                    _jobService.ScheduleJob(job);
                }

                return true;
            }
        }
    }
}

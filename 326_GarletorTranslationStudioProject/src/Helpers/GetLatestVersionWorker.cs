/*
 * Updates local copies of selected server project files to the latest server version. It confirms
 * logon and synchronizes the project in a job that also checks the "PROJ.view" permission. It then
 * sorts the files by local state. It stops with a message when all files are up to date or any is
 * marked Removed. Otherwise it closes open documents containing the files, asks before overwriting
 * checked-out or modified files, and schedules a job for every file not already up to date.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.Actions;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Helpers
{
    public class GetLatestVersionWorker : IGetLatestVersionWorker
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IJobService _jobService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IMessageService _messageService;
        private readonly IEditorService _editorService;
        private readonly IServerProjectService _serverProjectService;
        /// <summary>
        /// Filled lazily by the ServiceContext property.
        /// </summary>
        private IServiceContext _serviceContext;

        public GetLatestVersionWorker(IStudioWindow studioWindow, IJobService jobService,
            IExceptionHandlingService exceptionHandlingService, IMessageService messageService,
            IEditorService editorService, IServerProjectService serverProjectService)
        {
            _studioWindow = studioWindow;
            _jobService = jobService;
            _exceptionHandlingService = exceptionHandlingService;
            _messageService = messageService;
            _editorService = editorService;
            _serverProjectService = serverProjectService;
        }

        /// <summary>
        /// Cached on first access from the active view, so later reads return that same context
        /// even after the active view changes.
        /// </summary>
        public IServiceContext ServiceContext
        {
            get
            {
                if (_serviceContext == null)
                {
                    _serviceContext = _studioWindow.ActiveView.ServiceContext;
                }
                return _serviceContext;
            }
        }

        public void Execute(IProject project, IProjectFile[] files)
        {
            //Verify if there's a valid connection to the server
            var logonStatus = _serverProjectService.EnsureUserLoggedOn(project, true, StringResources.GetLatestVersionAction_ConnectionFailedMessage);
            if (logonStatus != Desktop.Platform.ServerConnectionPlugin.LogonStatus.Success)
            {
                return;
            }

            // Set inside the sync job and read after ScheduleJob returns.
            var hasPermission = false;

            //Synchronize with the server first
            var syncJobResponse = _jobService.ScheduleJob(new JobRequest(StringResources.GetLatestVersionAction_Synchronizing,
                jobExecutionContext =>
                {
                    hasPermission = project.ExecuteOperation("ServerUserHasPermissionOperation", new[] 
                    { 
                        "PROJ.view"
                    }).IsSuccesful;

                    project.ExecuteOperation("SynchronizeServerProjectDataOperation", null);
                },
                job => { },
                false));

            if (syncJobResponse.Status == JobStatus.Canceled)
            {
                return;

            }

            if (syncJobResponse.Status == JobStatus.Failed)
            {
                _exceptionHandlingService.HandleException(syncJobResponse.Exception,
                    StringResources.GetLatestVersionAction_SyncFailedMessage);
                return;
            }

            if (!hasPermission)
            {
                _messageService.ShowError(StringResources.GetLatestVersionAction_NoPermission);
                return;
            }
            
            //Get the new files which are up to date
            var upToDatefiles = files.All(file => file.LocalFileState == LocalFileState.UpToDate);

            //Get the checked out files
            var checkedOutFiles = files.Any(file => file.LocalFileState == LocalFileState.CheckedOut);

            //Get the modified files
            var modifiedFiles = files.Any(file => file.LocalFileState == LocalFileState.CheckOutRequired);

            //Get the files which are marked as removed
            var removedFiles = files.Any(file => file.LocalFileState == LocalFileState.Removed);

            // This check comes before the removed check, so a fully up-to-date selection never
            // reaches it. Example: two UpToDate files show the all-files message.
            if (upToDatefiles)
            {
                // all files are up to date
                string message = (files.Length > 1) ? StringResources.GetLatestVersion_AllFilesUpToDate : StringResources.GetLatestVersion_FileUpToDate;
                _messageService.ShowInformation(message);
                return;
            }

            // Any file in Removed state stops the whole update before any document is closed.
            if (removedFiles)
            {
                _messageService.ShowInformation(StringResources.GetLatestVersion_NewFilesCannotBeUpdated);
                return;
            }

            //Ensure that there are no modified documents which will be overwritten
            if (!_editorService.CloseAllDocuments(
                document =>
                {
                    // Unlike check-out, every open document containing a selected file is closed,
                    // whatever that file's state.
                    var td = document as ITranslatableDocument;
                    return td != null && Array.Exists(files,
                        file => td.Descriptor.TranslatableFiles.Any(tf => file.Guid == tf.Guid));
                }, true))
            {
                //The user cancelled one of the modified documents
                return;
            }

            //Ask user permission to overwrite checked-out/modified files
            if (checkedOutFiles || modifiedFiles)
            {
                // Answering No returns after the documents were already closed, and nothing is
                // updated.
                if (_messageService.AskYesNoQuestion(StringResources.GetLatestVersion_AskOverwriteModifiedFiles) == Buttons.No)
                {
                    return;
                }
            }

            // Only files not already UpToDate are sent, so a mix of one UpToDate file and one
            // OutOfDate file updates just the second.
            var updateJob = new GetLatestVersionJob(files.Where(f => f.LocalFileState != LocalFileState.UpToDate).ToArray());
            var updateResult = _jobService.ScheduleJob(updateJob);
        }
    }
}

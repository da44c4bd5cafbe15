using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.Controls;
using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;
using Garletor.TranslationStudio.ProjectServerPlugin.Actions;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Helpers
{
    /// <summary>
    /// Class responsible for handling the CancelCheckOut operation on the ServerProject & files
    /// </summary>
    public class CancelCheckOutWorker : ICancelCheckOutWorker
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IJobService _jobService;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IServerProjectService _serverProjectService;

        public CancelCheckOutWorker(IStudioWindow studioWindow,
            IJobService jobService,
            IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService,
            IServerProjectService serverProjectService)
        {
            _studioWindow = studioWindow;
            _jobService = jobService;
            _messageService = messageService;

            _exceptionHandlingService = exceptionHandlingService;
            _serverProjectService = serverProjectService;
        }

        /// <summary>
        /// Executes the UndoCheckOut operation on each of the specified files.
        /// </summary>
        /// <param name="selectedProject">The project in which the operation will be executed</param>
        /// <param name="selectedFiles">The files on which the operation will be executed</param>
        public void Execute(IProject selectedProject, IProjectFile[] selectedFiles)
        {
            // Null or empty input does nothing.
            if (selectedProject == null || selectedFiles == null || !selectedFiles.Any())
            {
                return;
            }


            if (!SynchronizeAndCheck(selectedProject, selectedFiles))
            {
                return;
            }

            // AutoUploads and locally upgraded files have a special treatment.
            // AutoUploads need to be rolled back to their previous state
            // and locally upgraded files need their local SDLXLIFF file updated in order for the full-context settings to be downloaded from the server.
            var autoUploaded = selectedFiles
                .Where(f => f.CheckedOutToMe && f is ILanguageFile && ((ILanguageFile)f).IsLatestVersionAutoUploaded);
            // These queries are lazy, so each Any re-reads the current file states.
            var locallyUpgraded = selectedFiles
                .Where(f => f.LocalFileState == LocalFileState.LocallyUpgradedSDLXLIFF || f.LocalFileState == LocalFileState.LocallyUpgradedSDLXLIFFFromBilingualOriginal);

            bool keepLocalChanges = false;
            // Files without special handling need only a yes/no confirmation, and their local
            // changes are not kept.
            if (!locallyUpgraded.Any() && !autoUploaded.Any())
            {
                if (_messageService.AskYesNoQuestion(StringResources.CancelCheckoutAction_Confirmation) !=
                    Garletor.Platform.Interfaces.UI.Buttons.Yes)
                {
                    return;
                }
            }
            else
            {
                var dialog = new KeepLocalChangesDialog(true, (selectedFiles.Length > 1));
                switch (dialog.ShowDialog(_studioWindow.DefaultOwnerWindow))
                {
                    // In this dialog Yes means discard local changes and No means keep them.
                    case DialogResult.Yes:
                        keepLocalChanges = false;
                        break;
                    case DialogResult.No:
                        keepLocalChanges = true;
                        break;
                    case DialogResult.Cancel:
                        return;
                }
            }

            // Rollback must come before undo checkout, because undoing the checkout of an
            // auto-uploaded version without rolling it back first would leave the server copy
            // ahead.
            if (autoUploaded.Any())
            {
                var rollBackJob = new RollBackFileJob(autoUploaded, _exceptionHandlingService);
                var rollBackEj = _jobService.ScheduleJob(rollBackJob);
                if (rollBackEj.Status == JobStatus.Failed)
                {
                    return;
                }

                // rolled back file is now in remote state & can be updated.
                locallyUpgraded = selectedFiles.Where(f =>
                    f.LocalFileState == LocalFileState.LocallyUpgradedSDLXLIFF ||
                    f.LocalFileState == LocalFileState.LocallyUpgradedSDLXLIFFFromBilingualOriginal);
            }

            var undoCheckOutJob = new CancelCheckOutJob(selectedFiles, _exceptionHandlingService);
            var ej = _jobService.ScheduleJob(undoCheckOutJob);
            if (ej.Status == JobStatus.Failed)
            {
                return;
            }

            // The remote bilingual files are fetched only when local changes are discarded and some
            // files were locally upgraded.
            if (!keepLocalChanges && locallyUpgraded.Any())
            {
                // get the remote bilingual files so that the local copy is refreshed
                var job = new GetLatestVersionJob(locallyUpgraded.ToArray());
                var scheduledJob = _jobService.ScheduleJob(job);
                switch (scheduledJob.Status)
                {
                    case JobStatus.Failed:
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Ensures that the user has logged into the server (returning a bool indicating whether or not to continue making this request), 
        /// synchronizes the server project and then checks that all the specified files are checked out.
        /// </summary>
        /// <param name="project">The project in which to operate on</param>
        /// <param name="files">The files to operate on</param>
        /// <returns>A flag indicating whether the user is logged in and all the specified files are checked out.</returns>
        private bool SynchronizeAndCheck(IProject project, IProjectFile[] files)
        {
            LogonStatus logonStatus = _serverProjectService.EnsureUserLoggedOn(project, true,
                StringResources.CancelCheckOutAction_ConnectionFailedMessage);
            
            if (logonStatus != LogonStatus.LoggedOn)
            {
                return false;
            }
            bool hasUndoCheckOutPermissions = false;
            // The permission check and sync run inside the job, and the permission is read only
            // after the job has finished.
            IJobRequest syncJobRequest = new JobRequest(StringResources.GetLatestVersionAction_Synchronizing,
                context =>
                {
                    // if we are here - user has logged in so can sync.
                    hasUndoCheckOutPermissions =
                       project.ExecuteOperation("ServerUserHasPermissionOperation",
                           new object[] {"PROJ.undocheckout"}).IsSuccesful;
                    project.ExecuteOperation("SynchronizeServerProjectDataOperation", null);
                }, job => { }, false);
            IJob syncJob = _jobService.ScheduleJob(syncJobRequest);
            switch (syncJob.Status)
            {
                case JobStatus.Cancelled:
                    return false;
                case JobStatus.Failed:
                    _exceptionHandlingService.HandleException(syncJob.Exception,
                        StringResources.CancelCheckOutAction_SyncFailedMessage);
                    return false;
                default:
                    // This check runs after sync, so it uses the server's current checkout state.
                    if (files.Any(file => !file.CheckedOut))
                    {
                        _messageService.ShowError(StringResources.CancelCheckoutAction_SomeFilesNotCheckedOut);
                        return false;
                    }

                    if (!hasUndoCheckOutPermissions)
                    {
                        // Without the permission, files checked out to the current user can still
                        // be cancelled; only another user's checkouts are blocked.
                        if (files.Any(file => file.CheckedOutToAnotherUser))
                        {
                            _messageService.ShowError(StringResources.CancelCheckoutAction_NoUndoCheckoutPermission);
                            return false;
                        }
                    }

                    return true;
            }
        }
    }
}

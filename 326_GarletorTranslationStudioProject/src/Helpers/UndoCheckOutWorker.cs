/*
 * Cancels a checkout of a project file, whether it belongs to the current user or to another user.
 * Execute logs on and synchronizes through SynchronizeAndCheck, which also confirms the file is
 * checked out and that the user may undo it. It then asks about local changes and runs up to three
 * jobs in order: a rollback for an auto-uploaded checked-out file, the undo checkout, and
 * optionally a get-latest-version. A failed job stops the sequence.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.Controls;
using Garletor.TranslationStudio.ProjectServerPlugin.Actions;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Helpers
{
    public class UndoCheckOutWorker :IUndoCheckOutWorker
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IJobService _jobService;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IServerProjectService _serverProjectService;

        public UndoCheckOutWorker(IStudioWindow studioWindow,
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

        public void Execute(IProject project, IProjectFile file)
        {
            if (project == null || file == null) return;

            if(!SynchronizeAndCheck(project, file)) return;

            // A file that is not an ILanguageFile counts as not auto-uploaded; CheckedOutToMe
            // being false skips the cast.
            var autoUploadedWithLocalModifications = file.CheckedOutToMe && file is ILanguageFile && ((ILanguageFile)file).IsLatestVersionAutoUploaded;
            // True when the file has local edits in either modified state, which brings up the
            // keep-local-changes dialog instead of a plain confirmation.
            var keepLocalChanges = file.LocalFileState == Garletor.ProjectApi.LocalFileState.ModifiedCheckedInNotAutoUploaded ||
                                    file.LocalFileState == Garletor.ProjectApi.LocalFileState.ModifiedAndSavedLocally;

            var getLatestVersion = false;
            // With no local edits and nothing auto-uploaded, a plain yes/no confirmation is enough
            // and no latest version is fetched.
            if (!keepLocalChanges && !autoUploadedWithLocalModifications)
            {
                var cancelResult = _messageService.AskYesNoQuestion(StringResources.CancelCheckoutAction_Confirmation);
                if (cancelResult != Buttons.Yes) return;
            }
            else
            {
                // Yes discards local changes, so the latest server version is fetched afterwards;
                // No keeps them; Cancel aborts before any job runs.
                var keepDialog = new KeepLocalChangesDialog(true, false);
                // A result other than Yes, No or Cancel falls through the switch and behaves like
                // No.
                switch (keepDialog.ShowDialog(_studioWindow.DefaultOwnerWindow))
                {
                    case DialogResult.Yes:
                        getLatestVersion = true;
                        break;
                    case DialogResult.No:
                        getLatestVersion = false;
                        break;
                    case DialogResult.Cancel:
                        return;
                }
            }

            if (autoUploadedWithLocalModifications)
            {
                // Rollback runs before the undo checkout, and a failed rollback stops everything.
                var rollBackJob = new RollBackFileJob(new[] { file }, _exceptionHandlingService);
                var scheduledRollBackJob = _jobService.ScheduleJob(rollBackJob);
                if (scheduledRollBackJob.Status == JobStatus.Failed) return;
                // The local state is read again after the rollback, and the get-latest decision
                // below uses this new value.
                keepLocalChanges = file.LocalFileState == Garletor.ProjectApi.LocalFileState.ModifiedCheckedInNotAutoUploaded ||
                                   file.LocalFileState == Garletor.ProjectApi.LocalFileState.ModifiedAndSavedLocally;
            }
            var undoCheckOutJob = new UndoCheckOutJob(file, _exceptionHandlingService);
            var job = _jobService.ScheduleJob(undoCheckOutJob);
            if (job.Status == JobStatus.Failed) return; 

            // The latest version is fetched only if the user chose Yes and the file is still in a
            // modified state. For example, ModifiedAndSavedLocally with Yes runs the undo and then
            // get latest, while with No it runs only the undo.
            if (getLatestVersion && keepLocalChanges)
            {
                var getLatestVersionJob = new GetLatestVersionJob(new[] { file });
                var scheduledGetLatestJob = _jobService.ScheduleJob(getLatestVersionJob);
                if (scheduledGetLatestJob.Status == JobStatus.Failed) return;
            }
        }

        /// <summary>
        /// Returns false, after any needed message, when logon fails, synchronization is canceled
        /// or fails, the file is not checked out, or permission is lacking.
        /// </summary>
        private bool SynchronizeAndCheck(IProject project, IProjectFile file)
        {
            var result = _serverProjectService.EnsureUserLoggedOn(project, true, StringResources.CancelCheckOutAction_ConnectionFailedMessage) ;

            if (result != Desktop.Platform.ServerConnectionPlugin.LogonStatus.Ok)
                return false;

            //synchronize project
            var hasUndoCheckOutPermissions = false;
            var job = _jobService.ScheduleJob(new JobRequest(StringResources.GetLatestVersionAction_Synchronizing,
                context =>
                {
                    // Permission is queried before the synchronization, inside the same job.
                    hasUndoCheckOutPermissions = project.ExecuteOperation("ServerUserHasPermissionOperation", "PROJ.undocheckout").IsSuccesful;
                    project.ExecuteOperation("SynchronizeServerProjectDataOperation");
                }, j => { }, false));
            if (job.Status == JobStatus.Canceled) return false;
            if (job.Status == JobStatus.Failed)
            {
                _exceptionHandlingService.HandleException(job.Exception, StringResources.CancelCheckOutAction_SyncFailedMessage);
                return false;
            }
            // The checkout flags are read after the synchronization job, not before it.
            if (!file.CheckedOut)
            {
                _messageService.ShowError(StringResources.CancelCheckoutAction_SomeFilesNotCheckedOut);
                return false;
            }
            // Undoing one's own checkout needs no permission, but undoing another user's checkout
            // requires PROJ.undocheckout.
            if (!hasUndoCheckOutPermissions && file.CheckedOutToAnotherUser)
            {
                _messageService.ShowError(StringResources.CancelCheckoutAction_NoUndoCheckoutPermission);
                return false;
            }
            return true;
        }
    }
}

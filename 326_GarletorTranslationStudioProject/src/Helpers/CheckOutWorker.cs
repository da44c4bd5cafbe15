/*
 * Checks selected server project files out to the user. It first suspends the project's
 * synchronization thread, synchronizes and checks permission; a finally block resumes that thread
 * only when the suspend job completed and the project is published. Open documents that hold
 * out-of-date or locally modified copies of the files are closed, and the user decides whether
 * local edits are kept. A check-out job then runs on all selected files with a list of local
 * copies to update. Last, a native download job runs for the source files picked by FileUtil.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Server;
using Garletor.TranslationStudio.ProjectServerPlugin.Controls;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Helpers
{
    public class CheckOutWorker : ICheckOutWorker
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IJobService _jobService;
        private readonly IEditorService _editorService;
        private readonly IServerProjectService _serverProjectService;
        private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;

        public CheckOutWorker(IStudioWindow studioWindow,
            IExceptionHandlingService exceptionHandlingService,
            IJobService jobService,
            IEditorService editorService,
            IServerProjectService serverProjectService,
            IProjectServerCommuteClientFactory projectServerCommuteClientFactory)
        {
            _studioWindow = studioWindow;
            _exceptionHandlingService = exceptionHandlingService;
            _jobService = jobService;
            _editorService = editorService;
            _serverProjectService = serverProjectService;
            _projectServerCommuteClientFactory = projectServerCommuteClientFactory;
        }

        /// <param name="selectedProject">Project will be already checked for null while executing the action</param>
        /// <param name="selectedFiles">Files will be already checked for null while executing the action</param>
        public void Execute(IProject selectedProject, IProjectFile[] selectedFiles)
        {
            if (selectedProject == null) return;

            if (selectedFiles == null || !selectedFiles.Any()) return;

            // Starts false so the finally block resumes nothing when the suspend step never
            // completed; the value comes back through the out parameter.
            var suspendedSyncThread = false;

            try
            {
                // Returning here still runs the finally block, which resumes the thread if
                // suspension completed before a later check failed.
                if (!SuspendSynchronizeAndCheckPermission(selectedProject, selectedFiles, out suspendedSyncThread)) return;

                //Close the documents which have modified translation units
                //for the files which are selected to be checked out
                if (!_editorService.CloseAllDocuments(
                    document =>
                    {
                        // Only translatable documents containing a selected file whose local state
                        // is OutOfDate or CheckOutRequired are closed; a false result ends the
                        // check-out.
                        var td = document as ITranslatableDocument;
                        return td != null &&
                               Array.Exists(selectedFiles,
                                   file => td.Descriptor.TranslatableFiles.Any(
                                       tf => file.Guid == tf.Guid &&
                                             (tf.LocalFileState == LocalFileState.OutOfDate ||
                                              tf.LocalFileState == LocalFileState.CheckOutRequired)));
                    }, true))
                {
                    //The user cancelled one of the modified documents
                    return;
                }

                //If there are no files to be synchronized, only the local copies from the
                //new/checked out files need to be updated
                var localNotModifiedFiles = selectedFiles
                    .Where(f => f.LocalFileState == LocalFileState.NotLocal ||
                                f.LocalFileState == LocalFileState.OutOfDate)
                    .ToArray();

                // CheckOutRequired files carry local edits, so the user must choose what happens
                // to them.
                var localModifiedFiles = selectedFiles.Where(f => f.LocalFileState == LocalFileState.CheckOutRequired).ToArray();
                if (localModifiedFiles.Length > 0)
                {
                    // The dialog is told whether more than one file is selected.
                    var keepLocalChangesDlg = new KeepLocalChangesDialog(false, (selectedFiles.Length > 1));
                    var dr = keepLocalChangesDlg.ShowDialog(_studioWindow.DefaultOwnerWindow);
                    // Cancel aborts. Yes leaves the modified files out of the local-update list.
                    // No appends them so their local copies are updated too. Any other result
                    // behaves like Yes.
                    switch (dr)
                    {
                        case DialogResult.Cancel:
                            return;
                        case DialogResult.Yes:
                            break;
                        case DialogResult.No:
                            localNotModifiedFiles = localNotModifiedFiles.Concat(localModifiedFiles).ToArray();
                            break;
                    }
                }

                //Excludes local only files
                var sourceFilesForDownload = FileUtil.GetSourceFilesForDownload(selectedFiles);

                //Synchronize all other files
                localNotModifiedFiles = localNotModifiedFiles.Concat(sourceFilesForDownload).ToArray();

                // Example: A NotLocal and B CheckOutRequired, answered No, give a list of A and B
                // plus the download source files; the job still receives every selected file as
                // its second argument.
                var checkOutJobRequest = new CheckOutJobRequest(selectedProject, selectedFiles, localNotModifiedFiles);
                var checkOutJobResponse = _jobService.ScheduleJob(checkOutJobRequest);

                // Only a Failed status ends the method here; other statuses go on to the download
                // job.
                if (checkOutJobResponse.Status == JobStatus.Failed)
                {
                    _exceptionHandlingService.HandleException(checkOutJobResponse.Exception, StringResources.CheckOutAction_Failed);
                    return;
                }

                var downloadNativeJobRequest = new DownloadNativeJobRequest(selectedProject, sourceFilesForDownload, _projectServerCommuteClientFactory);
                var downloadNativeJobResponse = _jobService.ScheduleJob(downloadNativeJobRequest);

                if (downloadNativeJobResponse.Status == JobStatus.Failed)
                {
                    // A failed download is reported, but the check-out already done is left in
                    // place.
                    _exceptionHandlingService.HandleException(downloadNativeJobResponse.Exception, Common.StringResources.DownloadNativeAction_Failed);
                }
            }
            finally
            {
                if (selectedProject.IsPublished & suspendedSyncThread)
                {
                    _serverProjectService.CommuteServerManager.ResumeSynchronizationThread();
                }
            }
        }
        
        /// <summary>
        /// Returns true when logon succeeds, the suspend-and-sync job is neither canceled nor
        /// failed, and the permission helper allows the check-out. suspendedSyncThread becomes true
        /// only when that job reports Completed. It stays true if the permission check then fails,
        /// so the caller's finally block still resumes the thread.
        /// </summary>
        private bool SuspendSynchronizeAndCheckPermission(IProject project, IProjectFile[] files, out bool suspendedSyncThread)
        {
            // Out parameters must be assigned before any return, including the early return on
            // logon failure.
            suspendedSyncThread = false;

            // make sure the user is logged on before doing a check out
            var logonStatus = _serverProjectService.EnsureUserLoggedOn(project, true, StringResources.CheckOutAction_ConnectionFailedMessage);
            if (logonStatus != Desktop.Platform.ServerConnectionPlugin.LogonStatus.Success)
            {
                return false;
            }

            // suspend the commute thread of the project and synchronize to make sure we have the latest version
            var suspendAndSyncRequest = new SuspendAndSynchronizeProjectJobRequest(project, _serverProjectService);
            var suspendAndSyncResponse = _jobService.ScheduleJob(suspendAndSyncRequest);
            switch (suspendAndSyncResponse.Status)
            {
                case JobStatus.Canceled:
                    return false;
                case JobStatus.Failed:
                    _exceptionHandlingService.HandleException(suspendAndSyncResponse.Exception,
                        StringResources.CheckOutAction_SyncFailedMessage);
                    return false;
                default:
                    // Other non-failure statuses also reach this branch, but only Completed counts
                    // as a suspension to undo.
                    suspendedSyncThread = suspendAndSyncResponse.Status == JobStatus.Completed;

                    // check if the user has the permission to check out the files
                    if (!ProjectServerHelpers.HasUserPermissionToCheckoutFiles(project, files, true))
                    {
                        return false;
                    }

                    return true;
            }
        }
    }
}

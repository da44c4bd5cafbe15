/*
 * Adds files to a project folder from the wizard and reports how long it took to telemetry. The
 * public entry point builds an add-file request from FileData and runs the work through the
 * dispatcher service. For published projects it first checks logon and the checkout and addfile
 * permissions, then schedules a suspend-and-synchronize job, and resumes the sync thread in a
 * finally block. The add job runs under a modal progress dialog. Its failure, error and warning
 * events are routed back to message boxes and a task-details dialog through the dispatcher.
 * FileData must be set before the call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Threading;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WinForms;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.TranslationStudio.Common.Jobs;
using Garletor.TranslationStudio.Common.Server;
using Garletor.TranslationStudio.ProjectManagement.OneStep.ProjectWizard.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.OneStep.ProjectWizard
{
    using StringResources = Garletor.TranslationStudio.Common.StringResources;

    public class AddFilesOrchestrator : IAddFilesOrchestrator
    {
        private readonly IDispatcherService _dispatcherService;
        private readonly IShowMessageInWizard _showMessageService;
        private readonly IShowDialogInWizard _showDialogService;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IJobService _jobService;
        private readonly ITelemetryService _telemetryService;

        public AddFilesOrchestrator(IDispatcherService dispatcherService, IShowMessageInWizard showMessageService,
         IShowDialogInWizard showDialogService, IProjectManagementService projectManagementService,
         IJobService jobService, ITelemetryService telemetryService)
        {
            _dispatcherService = dispatcherService;
            _showMessageService = showMessageService;
            _showDialogService = showDialogService;
            _projectManagementService = projectManagementService;
            _jobService = jobService;
            _telemetryService = telemetryService;
        }

        /// <summary>
        /// Read inside the dispatched call both to build the request and to test
        /// Project.IsPublished, so a null value fails at FileData.Project before any job is
        /// scheduled.
        /// </summary>
        public ProjectFileData FileData { get; set; }

        public bool ExecuteAddFilesOperation(Folder parentFolder, ICollection<string> paths)
        {
            // The timing covers the whole dispatched operation, including the time the user spends
            // in the progress dialog and any message boxes.
            var stopWatch = new Stopwatch();
            var success = false;
            stopWatch.Start();

            // The result is written by the delegate into the captured local success, which the
            // method then returns.
            _dispatcherService.Invoke(() =>
            {
                var request = new AddFileJobRequest(FileData, parentFolder, paths);
                success = ExecuteAddFilesOperation(request);
            });

            stopWatch.Stop();
            // Formats minutes, seconds and milliseconds, for example 1 minute 2.5 seconds gives
            // "01:02:500". LogTelemetryPoints then appends " ms" to that text.
            LogTelemetryPoints(stopWatch.Elapsed.ToString(@"mm\:ss\:fff"));

            return success;
        }

        /// <summary>
        /// Only published projects go through suspension; for others the request runs directly and
        /// nothing is resumed afterwards.
        /// </summary>
        private bool ExecuteAddFilesOperation(AbstractFileJobRequest request)
        {
            var isSuspended = false;

            try
            {
                if (FileData.Project.IsPublished)
                {
                    isSuspended = SuspendSynchronizationThread(_projectManagementService);
                    if (!isSuspended)
                    {
                        // isSuspended is still false here, so the finally block does not call
                        // ResumeSynchronizationThread.
                        return false;
                    }
                }

                return ExecuteFileJobRequest(request);
            }
            finally
            {
                // Resuming in finally restores synchronization even when the file job throws or
                // returns false.
                if (isSuspended)
                {
                    _projectManagementService.CommuteServerManager.ResumeSynchronizationThread();
                }
            }
        }

        private bool SuspendSynchronizationThread(IProjectManagementService pmService)
        {
            var loggedIn = pmService.EnsureUserLoggedOn(FileData.Project, false, null);
            // When logon does not succeed, the permission checks and the suspend job are skipped,
            // and the method still returns true.
            if (loggedIn == LogonStatus.Successful)
            {
                // Both permissions are required; the || short-circuits, so addfile is not checked
                // once checkout fails, and either failure shows the same no-permission message.
                if (!FileData.Project.ExecuteOperation(
                           "ServerUserHasPermissionOperation", "PROJ.checkout")
                       .IsSuccesful ||
                    !FileData.Project.ExecuteOperation(
                            "ServerUserHasPermissionOperation", "PROJ.addfile")
                        .IsSuccesful)
                {
                    _showMessageService.ShowInformation(StringResources.FilesView_Files_NoPermission);
                    return false;
                }

                //  suspend the sync thread while adding in order to avoid getting the project back from the server
                //  before it has a chance to get synced
                var request = new SuspendAndSynchronizeProjectJobRequest(FileData.Project, pmService);
                // Only an Aborted status counts as failure here; any other status lets the add go
                // ahead.
                var suspendJob = _jobService.ScheduleJob(request);
                if (suspendJob.Status == JobStatus.Aborted)
                {
                    //it means that it was not possible to synchronize the project with the server
                    return false;
                }
            }

            return true;
        }

        private bool ExecuteFileJobRequest(AbstractFileJobRequest request)
        {
            try
            {
                // The using block disposes the dialog after it closes and its job status has been
                // read.
                using (var progressDialog = new JobProgressDialog())
                {
                    // Handlers are attached before the job is scheduled, so events raised while it
                    // runs reach this class.
                    request.IsBackground = true;
                    request.TaskFailed += RequestTaskFailed;
                    request.ErrorAddingFile += RequestErrorAddingFile;
                    request.WarningAddingFile += RequestWarningAddingFile;

                    // With auto-hide off, ShowDialog returns only when the user closes the dialog,
                    // after which Job.Status is read.
                    progressDialog.AutoHide = JobProgressDialog.AutoHideMode.Never;
                    progressDialog.Job = _jobService.ScheduleJob(request);
                    progressDialog.ShowDialog();

                    // Aborted returns false. Failed with bad files shows them joined, e.g.
                    // "a.docx, b.docx", and returns false. Failed without bad files falls through
                    // to the final comparison, which is also false. Any status other than
                    // ExecutedSuccessfully yields false.
                    switch (progressDialog.Job.Status)
                    {
                        case JobStatus.Aborted:
                            return false;

                        case JobStatus.Failed:
                            if (request.BadFiles.Count > 0)
                            {
                                var message = string.Format(StringResources.PaneFiles_AddErr_FilesExist,
                                    string.Join(", ", request.BadFiles.ToArray()));

                                _showMessageService.ShowError(message);
                                return false;
                            }

                            break;
                    }

                    return (progressDialog.Job.Status == JobStatus.ExecutedSuccessfully);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from scheduling or showing the dialog are reported as a plain error
                // message, and the add counts as failed.
                _showMessageService.ShowError(ex.Message);
                return false;
            }
        }


        private void RequestTaskFailed(IAutomaticTask task)
        {
            // This marshals through the injected dispatcher service.
            _dispatcherService.Invoke(() => OnTaskFailedImpl(task));
        }

        /// <summary>
        /// Puts the file name into the warning text; OnWarningAddingFileImpl then shows it through
        /// the dispatcher.
        /// </summary>
        private void RequestWarningAddingFile(string file)
        {
            var message = string.Format(StringResources.PaneFiles_WarningAddingFile, file);
            OnWarningAddingFileImpl(message);
        }

        /// <summary>
        /// Builds a three-part message: the formatted file line, the reason and the click-OK
        /// prompt, separated by blank lines. For a PathTooLongException the reason is a localized
        /// text instead of the exception message.
        /// </summary>
        private void RequestErrorAddingFile(string file, Exception ex, ref bool cancel)
        {
            var exceptionMessage = ex.Message;
            if (ex is System.IO.PathTooLongException)
            {
                exceptionMessage = StringResources.PaneFiles_ErrorAddingFile_PathTooLong;
            }

            var errorMessage =
                string.Format(StringResources.PaneFiles_ErrorAddingFile, file) + "\r\n\r\n" +
                exceptionMessage + "\r\n\r\n" + StringResources.PaneFiles_ErrorAddingFile_ClickOK;

            var proceed = false;
            _dispatcherService.Invoke(() => { proceed = OnErrorAddingFileImpl(errorMessage); });
            // Only a Yes answer lets the job continue with the remaining files; any other answer
            // stops it.
            cancel = !proceed;
        }

        private void LogTelemetryPoints(string duration)
        {
            // Telemetry is optional; with a null service the duration is dropped.
            if (_telemetryService != null)
            {
                var startProcessEvent = new TrackingEvent("Project Wizard - Files process duration");

                startProcessEvent.Properties.Add("Files addition duration", duration + " ms");
                _telemetryService.TrackEvent(startProcessEvent);
            }
        }

        private bool OnErrorAddingFileImpl(string errorMessage)
        {
            // Only Yes counts as proceeding.
            return _showMessageService.AskYesNoQuestion(errorMessage) == DialogResult.Yes;
        }

        private void OnWarningAddingFileImpl(string warningMessage)
        {
            _dispatcherService.Invoke(() => _showMessageService.ShowWarning(warningMessage));
        }

        /// <summary>
        /// Called only through RequestTaskFailed, which has already moved the call onto the
        /// dispatcher.
        /// </summary>
        private void OnTaskFailedImpl(IAutomaticTask task)
        {
            _showDialogService.ShowScheduledTaskDetailsDialog(task);
        }
    }
}

/*
 * Runs add-files jobs through the dispatcher service. It builds a quick or full request, and for a
 * published project it first checks logon and permissions and suspends server synchronization. It
 * then schedules the job behind a modal progress dialog and resumes synchronization afterwards.
 * Failed tasks, warnings and per-file errors raised by a job are routed through the dispatcher to
 * the user, and the answer to an error decides whether the job goes on. Full adds also send their
 * elapsed time to telemetry. Each public entry stores the file data in _projectFileData, which the
 * private steps read.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Jobs;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Common.Server;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public class AddFilesOrchestrator : IAddFilesOrchestrator
    {
        private readonly IDispatcherService _dispatcherService;
        private readonly IMessageService _messageService;
        private readonly IShowDialogInWizard _showDialogService;
        private readonly IJobService _jobService;
        private readonly ITelemetryService _telemetryService;
        private readonly IServerProjectService _serverProjectService;
        /// <summary>
        /// Set by each public entry before any private step reads it, so it always reflects the
        /// latest call.
        /// </summary>
        private ProjectFileData _projectFileData;

        public AddFilesOrchestrator(IDispatcherService dispatcherService, IMessageService messageService,
            IShowDialogInWizard showDialogService, IJobService jobService, ITelemetryService telemetryService,
            IServerProjectService serverProjectService)
        {
            _dispatcherService = dispatcherService;
            _messageService = messageService;
            _showDialogService = showDialogService;
            _jobService = jobService;
            _telemetryService = telemetryService;
            _serverProjectService = serverProjectService;
        }

        public bool ExecuteQuickAddFiles(Folder parentFolder, ICollection<string> paths, ProjectFileData fileData)
        {
            var success = false;
            _projectFileData = fileData;
            // success stays false unless the delegate sets it before Invoke returns.
            _dispatcherService.Invoke(() =>
            {
                var request = new QuickAddFileJobRequest(fileData, parentFolder, paths);
                success = ExecuteAddFilesOperation(request);
            });

            return success;
        }

        public bool ExecuteAddFilesOperation(Folder parentFolder, ICollection<string> paths, ProjectFileData fileData)
        {
            // The timing covers the whole dispatched call, including the time the progress dialog
            // is open.
            var stopwatch = new System.Diagnostics.Stopwatch();
            var success = false;
            _projectFileData = fileData;
            stopwatch.Start();
            _dispatcherService.Invoke(() =>
            {
                var request = new AddFileJobRequest(fileData, parentFolder, paths);
                success = ExecuteAddFilesOperation(request);
            });
            stopwatch.Stop();
            // The format is minutes, seconds and milliseconds, so 62.345 seconds gives
            // "01:02:345".
            LogTelemetryPoints(stopwatch.Elapsed.ToString(@"mm\:ss\:fff"));
            return success;
        }

        private bool ExecuteAddFilesOperation(AbstractFileJobRequest request)
        {
            // Records whether the suspend step succeeded, so the finally block resumes
            // synchronization only in that case, on every return path.
            var suspendEventsSent = false;

            try
            {
                // Unpublished projects skip logon, permission and suspend steps entirely.
                if (_projectFileData.Project.IsPublished)
                {
                    suspendEventsSent = SuspendSynchronizationThread();
                    if (!suspendEventsSent)
                    {
                        return false;
                    }
                }

                return ExecuteFileJobRequest(request);

            }
            finally
            {
                if (suspendEventsSent)
                {
                    _serverProjectService.CommuteServerManager.ResumeSynchronizationThread();
                }
            }
        }

        private bool SuspendSynchronizationThread()
        {
            // Ensure user is logged on
            var logonStatus = _serverProjectService.EnsureUserLoggedOn(_projectFileData.Project, true, null);

            // Only a LoggedOn status leads to the permission checks and the suspend job. Any other
            // status falls through and returns true.
            if (logonStatus == LogonStatus.LoggedOn)
            {
                // Check for permission
                var canCheckout = _projectFileData.Project.ExecuteOperation("ServerUserHasPermissionOperation",
                    new object[] { "PROJ.checkout" }).IsSuccesful;
                var canAddFile = _projectFileData.Project.ExecuteOperation("ServerUserHasPermissionOperation",
                    new object[] { "PROJ.addfile" }).IsSuccesful;
                // Both permissions are queried and both are required. Missing either one shows one
                // message and stops the add.
                if (!canCheckout || !canAddFile)
                {
                    _messageService.ShowInformation(StringResources.FilesView_Files_NoPermission);
                    return false;
                }

                // Suspend events
                var request = new SuspendAndSynchronizeProjectJobRequest(_projectFileData.Project, _serverProjectService);
                var job = _jobService.ScheduleJob(request);
                // Only an Aborted suspend job counts as a failure here.
                if (job.Status == JobStatus.Aborted)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Subclasses may override this to run the request another way. Returns true only when the
        /// job ends in Success.
        /// </summary>
        protected virtual bool ExecuteFileJobRequest(AbstractFileJobRequest request)
        {
            try
            {
                using (JobProgressDialog jobProgressDialog = new JobProgressDialog())
                {
                    request.IsBackground = true;
                    // The handlers are attached before ScheduleJob, so the job has them from its
                    // start.
                    request.TaskFailed += RequestTaskFailed;
                    request.ErrorAddingFile += RequestErrorAddingFile;
                    request.WarningAddingFile += RequestWarningAddingFile;
                    jobProgressDialog.AutoHide = JobProgressDialog.AutoHideMode.None;
                    jobProgressDialog.Job = _jobService.ScheduleJob(request);
                    jobProgressDialog.ShowDialog();

                    // Aborted gives false. Completed with bad files lists them, for example
                    // "a.docx, b.docx", and gives false. Completed without bad files falls through
                    // to the Success check below, which also gives false.
                    switch (jobProgressDialog.Job.Status)
                    {
                        case JobStatus.Aborted:
                            return false;
                        case JobStatus.Completed:
                            if (request.BadFiles.Count > 0)
                            {
                                _messageService.ShowError(string.Format(StringResources.PaneFiles_AddErr_FilesExist, string.Join(", ", request.BadFiles.ToArray())));
                                return false;
                            }
                            break;
                    }
                    return jobProgressDialog.Job.Status == JobStatus.Success;
                }
            }
            catch (Exception e)
            {
               // Only the exception message is shown, and the add counts as failed.
               _messageService.ShowError(e.Message);
                return false;
            }
        }

        private void RequestTaskFailed(IAutomaticTask task)
        {
            // Task failures raised by the job are routed through the dispatcher before the details
            // dialog is shown.
            _dispatcherService.Invoke(() =>
            {
                OnTaskFailedImpl(task);
            });
        }

        private void RequestWarningAddingFile(string file)
        {
            var warningMessage = string.Format(StringResources.PaneFiles_WarningAddingFile, file);
            // The message is built here, and the dispatch happens inside OnWarningAddingFileImpl.
            OnWarningAddingFileImpl(warningMessage);
        }

        private void RequestErrorAddingFile(string file, Exception ex, ref bool cancel)
        {
            var msg = ex.Message;
            // The message is the file line, a blank line, the exception message, a blank line,
            // then the click-OK text.
            var errorMessage = string.Format(StringResources.PaneFiles_ErrorAddingFile, file) + "\r\n\r\n" + msg + "\r\n\r\n" + StringResources.PaneFiles_ErrorAddingFile_ClickOK;
            var proceed = false;
            _dispatcherService.Invoke(() =>
            {
                proceed = OnErrorAddingFileImpl(errorMessage);
            });
            // The job reads this ref flag, so it is set only after the dispatched question
            // returns. It is true unless the user answered Yes.
            cancel = !proceed;
        }

        private void LogTelemetryPoints(string duration)
        {
            // Telemetry is optional, and with no service the duration is dropped.
            if (_telemetryService != null)
            {
                var tracking = new TrackingEvent("Project Wizard - Files process duration");
                tracking.Properties.Add("Files addition duration", duration + " ms");
                _telemetryService.TrackEvent(tracking);
            }
        }

        private bool OnErrorAddingFileImpl(string errorMessage)
        {
            // Only Yes goes on; any other answer stops.
            return _messageService.AskYesNoQuestion(errorMessage) == Buttons.Yes;
        }

        private void OnWarningAddingFileImpl(string warningMessage)
        {
            _dispatcherService.Invoke(() =>
            {
                _messageService.ShowWarning(warningMessage);
            });
        }

        private void OnTaskFailedImpl(IAutomaticTask task)
        {
            // Always runs on the dispatcher, through RequestTaskFailed.
            _showDialogService.ShowScheduledTaskDetailsDialog(task);
        }
    }
}

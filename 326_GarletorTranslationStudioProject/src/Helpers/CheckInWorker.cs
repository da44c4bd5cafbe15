/*
 * Checks selected server project files back in. It confirms the user is logged on, closes the
 * files' open documents, synchronizes with the server, and verifies checkout permission and
 * checkout state before it shows a comment dialog. For published projects whose files are not in
 * the source language, the dialog can also offer a phase change. That option is enabled only when
 * the files share one current phase and all of them can be assigned. Once the user confirms, a
 * check-in job is scheduled, and any chosen phase change is applied afterwards only if that job
 * was neither canceled nor failed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Dtos;
using Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.View;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;
using Garletor.TranslationStudio.ProjectServerPlugin.Actions;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Helpers
{
    public class CheckInWorker : ICheckInWorker
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IJobService _jobService;
        private readonly IEditorService _editorService;
        private readonly IProjectPhasesService _projectPhasesService;
        private readonly IProjectServerAssignmentService _projectServerAssignmentService;
        private readonly IServerProjectService _serverProjectService;

        public CheckInWorker(IStudioWindow studioWindow,
            IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService,
            IJobService jobService,
            IEditorService editorService,
            IProjectPhasesService projectPhasesService,
            IProjectServerAssignmentService projectServerAssignmentService,
            IServerProjectService serverProjectService)
        {
            _studioWindow = studioWindow;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _jobService = jobService;
            _editorService = editorService;
            _projectPhasesService = projectPhasesService;
            _projectServerAssignmentService = projectServerAssignmentService;
            _serverProjectService = serverProjectService;
        }

        /// <param name="selectedProject">Project will be already checked for null while executing the action</param>
        /// <param name="selectedFiles">Files will be already checked for null while executing the action</param>
        public void CheckIn(IProject selectedProject, IProjectFile[] selectedFiles)
        {
            // A null project or an empty file list ends the call silently, so neither the dialog
            // nor any job is created.
            if (selectedProject == null) return;

            if (selectedFiles == null || !selectedFiles.Any()) return;

            // Stops before any dialog when the logon, sync, permission or checkout-state checks
            // fail; SynchronizeAndCheck has already reported the problem, except on cancel.
            if (!SynchronizeAndCheck(selectedProject, selectedFiles)) return;

            var dlg = new CheckInCommentView(selectedProject) { Service = _projectPhasesService };
            // Makes the Studio main window, known here only by its handle, the owner of the WPF
            // dialog so the dialog stays above it.
            var windowInteropHelper = new WindowInteropHelper(dlg) { Owner = _studioWindow.DefaultOwnerWindow.Handle };

            // The first file's phase stands for the whole selection: it seeds the dialog and is
            // compared with the user's choice once the dialog closes.
            var currentPhase = GetCurrentPhase(selectedFiles[0]);
            var currentPhasesForSelectedFiles = GetCurrentPhasesForSelectedFiles(selectedFiles);
            // && binds tighter than ||, so this is true when the files have more than one distinct
            // current phase or when any file cannot be assigned. Example: phases "Translation" and
            // "Review" give two entries, so it is true; one shared phase with every file
            // assignable gives false.
            var somePhaseNull = currentPhasesForSelectedFiles != null && currentPhasesForSelectedFiles.Length > 1 ||
                                    !selectedFiles.All(item => _projectServerAssignmentService.FileCanBeAssigned(item));

            // Phases are offered only for published projects whose first file's language differs
            // from the source language; otherwise PhaseChangeSupported is not set here and no
            // phase is preselected.
            if (selectedProject.IsPublished && !selectedProject.SourceLanguage.Equals(selectedFiles[0].Language))
            {
                dlg.PhaseChangeSupported = true;

                if (somePhaseNull)
                {
                    dlg.DisablePhaseChanges(true);
                }
                else
                {
                    // GetCurrentPhasesForSelectedFiles skips files without a phase, so several
                    // files can yield exactly one phase while some have none. Example: "Review"
                    // and no assignment give ["Review"], then the second file's null phase sets
                    // somePhaseNull and disables phase changes.
                    if ((selectedFiles.Length > 1) && currentPhasesForSelectedFiles != null && currentPhasesForSelectedFiles.Length == 1)
                    {
                        foreach (IProjectFile file in selectedFiles)
                        {
                            if (GetCurrentPhase(file) == null)
                            {
                                somePhaseNull = true;
                                dlg.DisablePhaseChanges(true);
                                break;
                            }
                        }
                    }

                    if (!somePhaseNull)
                    {
                        if (currentPhase != null)
                        {
                            dlg.SelectedPhase = currentPhase;
                        }
                        else
                        {
                            // When the first file has no current phase, the dialog preselects the
                            // first phase the project supports.
                            var supportedPhases = _projectPhasesService.GetSupportedPhases(selectedFiles[0].Project);
                            dlg.SelectedPhase = supportedPhases.ElementAtOrDefault(0).Name;
                        }
                    }
                }
            }

            bool? dialogResponse = null;

            // ShowDialog runs through the dialog's Dispatcher, which waits until the dialog closes
            // and stores its result in the captured local.
            dlg.Dispatcher.Invoke(() => dialogResponse = dlg.ShowDialog());

            // A closed or canceled dialog yields null or false and ends the check-in without
            // scheduling anything.
            if (dialogResponse == null || !dialogResponse.Value) return;

            var comment = "";
            var newPhase = "";

            comment = dlg.CommentText;
            // newPhase stays empty unless the project is published, phase changes were not
            // disabled and the user picked a phase different from the first file's current one. An
            // empty newPhase skips the phase change below.
            if (selectedProject.IsPublished && !somePhaseNull && dlg.SelectedPhase != currentPhase)
            {
                newPhase = dlg.SelectedPhase;
            }

            // The job title uses the singular or plural resource string depending on the file
            // count.
            var job = new CheckInJob(selectedFiles, comment,
                selectedFiles.Length == 1 ? StringResources.CheckInAction_OneFile : StringResources.CheckInAction_Files,
                _messageService);
            
           var resultResponse = _jobService.ScheduleJob(job);

            // The phase change runs after the check-in job is scheduled, only when that job
            // was neither canceled nor failed, and it reuses the check-in comment.
            if (!string.IsNullOrEmpty(newPhase) &&
                resultResponse.Status != JobStatus.Canceled &&
                resultResponse.Status != JobStatus.Failed)
            {
                _projectPhasesService.ChangeFilesPhase(newPhase, selectedFiles, selectedProject, comment);
            }
        }

        /// <summary>
        /// Returns true only when logon succeeds, the sync job is neither canceled nor failed, the
        /// user holds "PROJ.checkout" and every file is checked out to the user or marked Removed.
        /// A failed sync goes to the exception handler; a missing permission or a wrong checkout
        /// state shows an error; cancel and logon failure return without a message here.
        /// </summary>
        private bool SynchronizeAndCheck(IProject project, IProjectFile[] files)
        {
            // make sure the user is logged on before doing a check in
            var logonStatus = _serverProjectService.EnsureUserLoggedOn(project, true, StringResources.CheckInAction_ConnectionFailedMessage);
            if (logonStatus != Desktop.Platform.ServerConnectionPlugin.LogonStatus.Success)
            {
                return false;
            }

            // close all the documents
            var translatableFiles = files
                .Select(f => f as ITranslatableFile)
                .ToArray();
            List<ITranslatableDocumentDescriptor> closeDescriptors;
            // Open editor documents for these files are closed before the server sync runs.
            _editorService.CloseAllDocuments(translatableFiles, out closeDescriptors, true);

            var hasCheckOutPermissions = false;

            // sync to make sure we have the latest version and check the file checkout and permission statuses
            var jobResponse = _jobService.ScheduleJob(new JobRequest(StringResources.GetLatestVersionAction_Synchronizing,
                jobExecutionContext =>
                {
                    // The flag is written inside the job and read after ScheduleJob returns, so
                    // the check below relies on the job having run by then.
                    hasCheckOutPermissions = project.ExecuteOperation("ServerUserHasPermissionOperation", new[] { "PROJ.checkout" }).IsSuccesful;
                    project.ExecuteOperation("SynchronizeServerProjectDataOperation", null);
                },
                job => { },
                false));

            switch (jobResponse.Status)
            {
                case JobStatus.Canceled:
                    return false;
                case JobStatus.Failed:
                    _exceptionHandlingService.HandleException(jobResponse.Exception,
                        StringResources.CheckInAction_SyncFailedMessage);
                    return false;
                default:
                    if (!hasCheckOutPermissions)
                    {
                        _messageService.ShowError(StringResources.CheckinAction_NoCheckoutPermission);
                        return false;
                    }

                    // if any of the selected files aren't checked out, abort the checkin
                    if (files.Any(file => !file.CheckedOutToMe && file.LocalFileState != LocalFileState.Removed))
                    {
                        _messageService.ShowError(StringResources.CheckinAction_SomeFilesNotCheckedOut);
                        return false;
                    }

                    return true;
            }
        }

        /// <summary>
        /// Takes the phase name of the first assignment flagged as current, or null when the file
        /// has none.
        /// </summary>
        private string GetCurrentPhase(IProjectFile projectFile)
        {
            return projectFile.FileAssignments
                .Where(item => item.IsCurrentAssignment)
                .Select(item => item.PhaseName)
                .FirstOrDefault<string>();
        }

        /// <summary>
        /// Collects distinct non-empty current phases in first-seen order and returns null rather
        /// than an empty array. Example: "Translation", "Translation" and none give
        /// ["Translation"]; three files with no phase give null.
        /// </summary>
        private string[] GetCurrentPhasesForSelectedFiles(IProjectFile[] projectFiles)
        {
            List<string> currentPhases = new List<string>();

            foreach (IProjectFile file in projectFiles)
            {
                string phase = GetCurrentPhase(file);
                if (!string.IsNullOrEmpty(phase) && !currentPhases.Contains(phase))
                {
                    currentPhases.Add(phase);
                }
            }

            if (currentPhases.Count <= 0)
            {
                return null;
            }

            return currentPhases.ToArray();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.Jobs;
using Garletor.TranslationStudio.Common.Server;
using Garletor.TranslationStudio.Common.Tasks;

namespace Garletor.TranslationStudio.Common.Files
{
    /// <summary>
    /// Executes abstract file operations. Operation is executed as a GARLETOR job inside a progress dialog that blocks the input until completion (or cancellation).
    /// </summary>
    public class FileJobExecuter
    {
        private readonly IWin32Window _owner;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IJobService _jobService;
        private readonly IServerProjectService _serverProjectService;
        private readonly IWizardBuilder _wizardBuilder;
        private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;

        public FileJobExecuter(IWin32Window owner,
            IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService,
            IJobService jobService,
            IServerProjectService serverProjectService,
            IWizardBuilder wizardBuilder,
            IBatchProcessingWizardDataBuilder wizardDataBuilder)
        {
            _owner = owner;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _jobService = jobService;
            _serverProjectService = serverProjectService;
            _wizardBuilder = wizardBuilder;
            _wizardDataBuilder = wizardDataBuilder;
        }

        /// <summary>
        /// Executes a file operation that is encapsulated in an abstract file job request object.
        /// </summary>
        /// <param name="request">File job request to be executed</param>
        /// <param name="project"> be a simple project or a local project that is published to a server</param>
        /// <returns>True if the job execution has succeeded. Any opened progress dialogs are closed. False if no job was executed, such as when the input is invalid, 
        /// or when the job execution has failed or was cancelled. Also returns false if not possible to synchronize a published project prior to modifying files.</returns>
        public bool ExecuteFileOperation(AbstractFileJobRequest request, IProject project)
        {
            bool syncThreadSuspended = false;

            try
            {
                if (project.IsPublished)
                {
                    syncThreadSuspended = SuspendSynchronizationThread(project);

                    if (!syncThreadSuspended)
                    {
                        return false;
                    }
                }

                using (var progressDialog = new JobProgressDialog())
                {
                    // Handlers are attached before the job is scheduled so that no failure or file
                    // event raised early is missed.
                    request.IsBackground = true;
                    request.TaskFailed += OnTaskFailed;
                    request.ErrorAddingFile += OnErrorAddingFile;
                    request.WarningAddingFile += OnWarnigAddingFile;
                    progressDialog.AutoHide = JobProgressDialog.AutoHideMode.Never;
                    progressDialog.Job = _jobService.ScheduleJob(request);
                    progressDialog.ShowDialog(_owner);

                    // Handlers are detached once the modal dialog returns, so a reused request
                    // does not keep calling into this executer.
                    request.TaskFailed -= OnTaskFailed;
                    request.ErrorAddingFile -= OnErrorAddingFile;
                    request.WarningAddingFile -= OnWarnigAddingFile;

                    // A job can reach Completed while some paths were rejected; those are listed
                    // in one error message and the operation reports false.
                    if (progressDialog.Job.Status == JobStatus.Completed && request.BadFiles.Any())
                    {
                        _messageService.ShowError(string.Format(StringResources.PaneFiles_AddErr_FilesExist, string.Join(", ", request.BadFiles.ToArray())));
                        return false;
                    }

                    return progressDialog.Job.Status == JobStatus.Succeeded;
                }
            }
            catch (Exception ex)
            {
                _exceptionHandlingService.HandleException(ex);
                return false;
            }
            finally
            {
                // Resume only when this call did the suspending, so an unpublished project or a
                // failed suspend never resumes a thread it did not pause.
                if (syncThreadSuspended)
                {
                    _serverProjectService.CommuteServerManager.ResumeSynchronizationThread();
                }
            }
        }

        /// <summary>
        /// Tries to suspend any synchronization thread that is currently running.
        /// </summary>
        /// <param name="project"> be a simple project or a local project that is published to a server</param>
        /// <returns>Returns true if no synchronization threads are running or if as thread was suspended. Returns false if the user does not 
        /// have permissions to perform certain file operations, such as adding or removing files.</returns>
        private bool SuspendSynchronizationThread(IProject project)
        {
            // Logs the user on if needed before permissions can be queried against the server.
            var logonStatus = _serverProjectService.EnsureUserLoggedOn(project, false, null);

            // Any status other than LoggedOn skips the permission check and the suspend, and the
            // operation still goes ahead.
            if (logonStatus == LogonStatus.LoggedOn)
            {
                // ensure that the user has the right server permissions
                if ((!project.ExecuteOperation(@"ServerUserHasPermissionOperation", "PROJ.checkout").IsSuccesful) ||
                    (!project.ExecuteOperation(@"ServerUserHasPermissionOperation", "PROJ.addfile").IsSuccesful))
                {
                    _messageService.ShowInformation(StringResources.FilesView_Files_NoPermission);
                    return false;
                }

                var request = new SuspendAndSynchronizeProjectJobRequest(project, _serverProjectService);
                var job = _jobService.ScheduleJob(request);

                // Only a canceled suspend job stops the operation; other non-success statuses
                // still return true.
                if (job.Status == JobStatus.Canceled)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Raised off the UI thread; the details dialog is shown through Invoke on the owner form,
        /// which must be a Form.
        /// </summary>
        private void OnTaskFailed(IAutomaticTask task)
        {
            ((Form)_owner).Invoke(new TaskFailedEventHandler(OnTaskFailedImpl), task);
        }

        private void OnTaskFailedImpl(IAutomaticTask task)
        {
            using (var taskDetailsDialog = new ScheduledTaskDetailsDialog())
            {
                taskDetailsDialog.ScheduledTask = task;
                taskDetailsDialog.ShowDialog(_owner);
            }
        }

        private void OnErrorAddingFile(string file, Exception ex, ref bool cancel)
        {
            var innerExMsg = ex.Message;
            var message = string.Format("{0}\r\n\r\n{1}\r\n\r\n{2}",
                string.Format(StringResources.PaneFiles_ErrorAddingFile, file),
                innerExMsg,
                StringResources.PaneFiles_ErrorAddingFile_ClickOK);

            // File events arrive on the job's thread, so the dialog is marshalled to the owner's
            // UI thread. The owner must be a Form or this cast throws. OK continues the job and
            // Cancel sets cancel to true.
            cancel = !(bool)((Form)_owner).Invoke(new CancelErrorMessageEventHandler(OnErrorAddingFileImpl), message);
        }

        private void OnWarnigAddingFile(string file)
        {
            var message = string.Format(StringResources.PaneFiles_WarningAddingFile, file);

            ((Form)_owner).Invoke(new WarningMessageEventHandler(OnWarningAddingFileImpl), message);
        }

        private void OnWarningAddingFileImpl(string warningMessage)
        {
            _messageService.ShowWarning(warningMessage);
        }
		
        private bool OnErrorAddingFileImpl(string errorMessage)
        {
            var result = _messageService.ShowOkCancelError(errorMessage);

            // Every button other than Cancel counts as continue.
            return !(result == Buttons.Cancel);            
        }

        private delegate bool CancelErrorMessageEventHandler(string errorMessage);
        private delegate void WarningMessageEventHandler(string warningMessage);

        private void ShowBatchProcessingWizard(ITranslatableFile[] files,IProjectFileData fileData)
        {
            // A project with no template has no start task of its own, so the prepare task without
            // a project TM is used in its place.
            var prepTaskTemplate = fileData.Project.ProjectTemplate == null ? 
                fileData.Project.ProjectsProvider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTask.Prepare.NoProjectTM") : 
                fileData.Project.StartTaskTemplate;

            var batchData = _wizardDataBuilder
                .TryCreateBatchProcessingWizardData(fileData.Project, files, prepTaskTemplate);

            // The chosen template is set again on the wizard data after it is built, so the wizard
            // starts from it.
            batchData.TaskTemplate = prepTaskTemplate;

            var batchProcessingWizardFactory = new BatchProcessingWizardFactory(_wizardBuilder);

            var wizard = batchProcessingWizardFactory.CreateBatchProcessingWizard(batchData);
            wizard.Show();
        }


        /// <summary>
        /// Returns the success flag together with the added files; on failure the list is always
        /// empty and never null.
        /// </summary>
        public (bool, List<IProjectFile> importedFiles) ExecuteAddFiles(Folder parentFolder, string[] paths, IProjectFileData fileData, bool runBatchTasks = false)
        {
            // Null or empty input returns failure with an empty list, and no job or server work is
            // started.
            if (paths == null || !paths.Any())
                return (false, new List<IProjectFile> { });

            var request = new AddFileJobRequest(fileData, parentFolder, paths);

            // A successful job that added nothing is treated as failure, so the batch wizard never
            // opens with no files.
            if (!ExecuteFileOperation(request, fileData.Project) || !request.AddedFiles.Any())
                return (false, new List<IProjectFile> { });

            if (!runBatchTasks)
                return (true, request.AddedFiles);

            // Only added files that are translatable are handed to the batch wizard; the returned
            // list still holds every added file.
            var files = request.AddedFiles.OfType<ITranslatableFile>().ToArray();
            ShowBatchProcessingWizard(files,fileData);

            return (true, request.AddedFiles);
        }
    }
}

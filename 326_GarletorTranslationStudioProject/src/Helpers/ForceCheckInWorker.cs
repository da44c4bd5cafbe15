/*
 * Forces a check-in of a single server project file. After confirming logon, it closes the file's
 * document, checks the "PROJ.undocheckout" permission and synchronizes the project in a job. Only
 * when the sync succeeds and the permission is held does it schedule a ForceCheckInJob with a
 * fixed message.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Helpers
{
    public class ForceCheckInWorker : IForceCheckInWorker
    {
        private readonly IJobService _jobService;
        private readonly IServerProjectService _serverProjectService;
        private readonly IEditorService _editorService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IMessageService _messageService;

        public ForceCheckInWorker(IJobService jobService, IServerProjectService serverProjectService,
            IEditorService editorService, IExceptionHandlingService exceptionHandlingService, 
            IMessageService messageService)
        {
            _jobService = jobService;
            _serverProjectService = serverProjectService;
            _editorService = editorService;
            _exceptionHandlingService = exceptionHandlingService;
            _messageService = messageService;
        }

        /// <param name="selectedProject">Project will be already checked for null while executing the action</param>
        /// <param name="selectedFile">File will be already checked for null while executing the action</param>
        public void Execute(IProject selectedProject, IProjectFile selectedFile)
        {
            // A null project or file ends the call silently.
            if (selectedProject == null || selectedFile == null) return;

            if (!SynchronizeAndCheck(selectedProject, selectedFile)) return;

            // The job always carries the same resource string as its message, and the scheduling
            // result is not inspected.
            var job = new ForceCheckInJob(selectedFile, StringResources.ForceCheckInAction_Message);
            _jobService.ScheduleJob(job);
        }

        /// <summary>
        /// Returns false on logon failure, on a canceled sync, on a failed sync (reported through
        /// the exception handler) or on a missing permission (shown as an error).
        /// </summary>
        private bool SynchronizeAndCheck(IProject project, IProjectFile file)
        {
            // make sure the user is logged on before doing a check in
            var logonStatus = _serverProjectService.EnsureUserLoggedOn(project, true, StringResources.ForceCheckInAction_ConnectionFailedMessage);
            if (logonStatus != Desktop.Platform.ServerConnectionPlugin.LogonStatus.Success)
            {
                return false;
            }

            // close the document
            if (file is ITranslatableFile)
                _editorService.CloseAllDocuments(new[] { file as ITranslatableFile }, out _, true);

            // Unlike the check-in path, the permission query runs before the sync job and outside
            // it, and its result is acted on only after the sync succeeds.
            var hasForceCheckInPermissions = project.ExecuteOperation("ServerUserHasPermissionOperation", new[] { "PROJ.undocheckout" }).IsSuccesful ;

            // always sync first
            var jobResponse = _jobService.ScheduleJob(new JobRequest(StringResources.GetLatestVersionAction_Synchronizing,
                jobExecutionContext =>
                {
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
                        StringResources.ForceCheckInAction_SyncFailedMessage);
                    return false;
                default:
                    if (!hasForceCheckInPermissions)
                    {
                        _messageService.ShowError(StringResources.ForceCheckInAction_NoPermission);
                        return false;
                    }
                    return true;
            }
        }


    }
}

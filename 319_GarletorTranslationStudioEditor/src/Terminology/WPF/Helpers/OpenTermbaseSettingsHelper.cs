/*
 * Opens the project settings dialog on the termbase-related categories and saves the project after
 * it closes. For a published project, it first ensures the user is logged on to the server. It
 * then schedules a suspend-and-synchronize job asking for the "PROJ.edit" permission and turns the
 * outcome into a server settings UI filter passed to the dialog builder. A project that is not
 * published gets no filter. A failed sync job is reported through the exception handling service,
 * and the dialog still opens afterwards.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Server;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.Editor.Terminology.WPF.Interfaces;

namespace Garletor.TranslationStudio.Editor.Terminology.WPF.Helpers
{
    /// <summary>
    /// Helper class to open project and termbase settings dialogs.
    /// </summary>
    public class OpenTermbaseSettingsHelper : IOpenTermbaseSettingsHelper
    {
        private readonly IProjectSettingsDialogBuilder _projectSettingsDialogBuilder;
        private readonly IJobService _jobService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IServerProjectService _serverProjectService;
        private readonly IStudioWindow _studioWindow;

        public OpenTermbaseSettingsHelper(IProjectSettingsDialogBuilder projectSettingsDialogBuilder,
            IJobService jobService,
            IExceptionHandlingService exceptionHandlingService,
            IServerProjectService serverProjectService,
            IStudioWindow studioWindow)
        {
            _projectSettingsDialogBuilder = projectSettingsDialogBuilder;
            _jobService = jobService;
            _exceptionHandlingService = exceptionHandlingService;
            _serverProjectService = serverProjectService;
            _studioWindow = studioWindow;
        }

        /// <summary>
        /// Opens the project settings dialog for termbase configuration.
        /// </summary>
        public void OpenProjectSettings(IProject project)
        {
            var permissionsUiFilter = GetPermissionsUIFilter(project);
            // The filter must exist before the dialog is created. The using block disposes the
            // dialog once ShowDialog returns.
            using (var dialog = _projectSettingsDialogBuilder.CreateProjectSettingsDialog(project, permissionsUiFilter))
            {
                dialog.ActivateSettingsPageCategory(new[]
                {
                    "LanguageDirections_Category",
                    "AllLanguages_Category",
                    "ProjectTermbaseSettingsCategory"
                });
                dialog.ShowDialog(_studioWindow.DefaultOwnerWindow);
            }
            // ShowDialog's result is not checked, so the project is saved however the dialog was
            // closed.
            project.Save();
        }

        private ISettingsUIFilter GetPermissionsUIFilter(IProject project)
        {
            // Stays null for projects that are not published.
            ISettingsUIFilter permissionsUiFilter = null;
            if (project.IsPublished)
            {
                bool editProjectPermission = false;
                // If logon does not return Success, no job runs. The filter is still created, with
                // editing permission set to false.
                if (_serverProjectService.EnsureUserLoggedOn(project, false) == Desktop.Platform.ServerConnectionPlugin.LogonStatus.Success)
                {
                    var job = new SuspendAndSynchronizeProjectJobRequest(project, _serverProjectService, "PROJ.edit");
                    // The returned job's status is read right after scheduling. The job request
                    // object also carries the permission result.
                    var job1 = _jobService.ScheduleJob(job);

                    if (job1.Status == JobStatus.Failed)
                    {
                        _exceptionHandlingService.HandleException(job1.Exception, Garletor.TranslationStudio.ProjectManagement.StringResources.ProjectManagementService_SavingServerSettings_SyncFailed);
                    }

                    // A null HasPermission counts as no permission. Editing is allowed only when
                    // the job Completed and the permission is true, so a Failed or any other
                    // status gives false.
                    bool hasPermission = job.HasPermission.HasValue ? job.HasPermission.Value : false;
                    editProjectPermission = job1.Status == JobStatus.Completed && hasPermission;
                }

                permissionsUiFilter = new ServerProjectSettingsUIFilter(editProjectPermission);
            }
            return permissionsUiFilter;
        }
    }
}

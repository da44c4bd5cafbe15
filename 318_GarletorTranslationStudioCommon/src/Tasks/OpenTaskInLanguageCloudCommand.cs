/*
 * Opens the user's browser on the Language Cloud page that fits a scheduled task. Open builds the
 * address through CalculateTaskUrl, which asks DetermineUrl for a page path and then combines it
 * with the selected tenant id through the URI helper; the process starter then launches the
 * browser. CanOpenInLanguageCloud reports whether the service is logged in and the project is an
 * LC project.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Common.Helpers;

namespace Garletor.TranslationStudio.Common.Tasks
{
    public class OpenTaskInLanguageCloudCommand : IOpenTaskInLanguageCloudCommand
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IProject _currentProject;
        private readonly ILanguageCloudUriHelper _uriHelper;
        private readonly IProcessStarter _processStarter;

        public OpenTaskInLanguageCloudCommand(
            ILanguageCloudService languageCloudService,
            IProject currentProject,
            ILanguageCloudUriHelper languageCloudUriHelper,
            IProcessStarter processStarter)
        {
            _languageCloudService = languageCloudService;
            _currentProject = currentProject;
            _uriHelper = languageCloudUriHelper;
            _processStarter = processStarter;
        }

        public bool CanOpenInLanguageCloud => _languageCloudService.IsLoggedIn() && _currentProject.IsLCProject;

        public void Open(IScheduledTask task)
        {
            var taskUrl = CalculateTaskUrl(task);
            _processStarter.StartBrowser(taskUrl);
        }

        /// <summary>
        /// The path from DetermineUrl is localized into an account web page for the tenant
        /// currently selected in the service's API context.
        /// </summary>
        internal string CalculateTaskUrl(IScheduledTask task)
        {
            var taskWebPath = DetermineUrl(task);
            var accountId = _languageCloudService.ApiContext.SelectedTenantId;

            return _uriHelper.GetLocalizedAccountWebpage(accountId, taskWebPath);
        }

        /// <summary>
        /// Picks one of three page formats; the project Guid is converted to Mongo-id form for the
        /// project pages. The status check runs first, so a Completed manual task assigned to the
        /// logged-in user still opens task history, not task details.
        /// </summary>
        internal string DetermineUrl(IScheduledTask task)
        {
            var convertedProjectId = GuidToMongoIdConverter.ConvertToMongoId(_currentProject.Guid);

            if (task.Status == TaskStatus.Completed || task.Status == TaskStatus.Rejected)
            {
                return string.Format(TranslationStudioConstants.LanguageCloud_ProjectTaskHistory, convertedProjectId);
            }

            if (task is IManualTask manualTask)
            {
                // An unassigned task gets an empty id, so the comparison below does not
                // dereference a null assignee.
                var taskUserId = manualTask.AssignedTo == null ? string.Empty : manualTask.AssignedTo.UserId;

                // Only the assignee gets the task details page, keyed by the task's own id
                // converted to Mongo-id form.
                if (taskUserId == _languageCloudService.ApiContext.UserId)
                {
                    return string.Format(TranslationStudioConstants.LanguageCloud_TaskDetailsTaskUrl,
                        GuidToMongoIdConverter.ConvertToMongoId(task.Id));
                }
            }

            // All other cases, including non-manual tasks, go to the project stages page.
            return string.Format(TranslationStudioConstants.LanguageCloud_ProjectStagesUrl, convertedProjectId);
        }
    }
}

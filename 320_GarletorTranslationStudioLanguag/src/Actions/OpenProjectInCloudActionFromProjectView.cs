/*
 * A Projects view command that opens a project's details page on the Language Cloud site. Its
 * AreProjectsSupported override accepts exactly one project that is cloud-based or a Language
 * Cloud project, and only while the user is logged in. OnInit calls UpdateAction after the base
 * setup. Execute converts the project's GUID with GuidToMongoIdConverter and builds the
 * tenant-specific details URL from it.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.TranslationStudio.Common.Helpers;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    class OpenProjectInCloudActionFromProjectView : AbstractSelectedProjectAction
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IProcessStarter _processStarter;
        private readonly ILanguageCloudUriHelper _languageCloudUriHelper;

        public OpenProjectInCloudActionFromProjectView(IStudioWindow studioWindow,
            ILanguageCloudService languageCloudService,
            IProcessStarter processStarter,
            ILanguageCloudUriHelper languageCloudUriHelper,
            IProjectManagementService projectManagementService, 
            IProjectsViewService projectsViewService) : base(studioWindow, projectManagementService, projectsViewService)
        {
            _languageCloudService = languageCloudService;
            _processStarter = processStarter;
            _languageCloudUriHelper = languageCloudUriHelper;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Runs once after base initialization so the action's state is computed at startup.
            UpdateAction();
        }

        public override void Execute()
        {
            // Reads the first selected project, relying on AreProjectsSupported accepting only a
            // one-project selection.
            var guid = GuidToMongoIdConverter.ConvertToMongoId(Projects[0].Guid);
            // The converted id fills ProjectDetailsUrl, and the helper wraps it with the selected
            // tenant id before the browser opens it.
            _processStarter.StartBrowser(_languageCloudUriHelper.GetLocalizedAccountWebpage(_languageCloudService.ApiContext.SelectedTenantId, string.Format(Constants.ProjectDetailsUrl, guid)));
        }

        protected override bool AreProjectsSupported(IProject[] projects)
        {
            // Examples: two selected projects give false whatever their type. One local project
            // that is neither cloud-based nor a Language Cloud project gives false. One Language
            // Cloud project gives true only while logged in.
            if (projects.Length == 1)
            {
                if (projects[0].IsCloudBased || projects[0].IsLCProject)
                {
                    return _languageCloudService.IsLoggedIn();
                }
            }

            return false;
        }
    }
}

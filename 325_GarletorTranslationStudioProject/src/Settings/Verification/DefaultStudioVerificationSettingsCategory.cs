/*
 * Shows the verification settings category for the default project template by pointing the
 * category and the settings site at that template before the base initialization runs.
 */
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Verification
{
    internal class DefaultStudioVerificationSettingsCategory : StudioVerificationSettingsCategory
    {
        private readonly IProjectManagementService _projectManagementService;

        public DefaultStudioVerificationSettingsCategory(IProjectManagementService projectManagementService)
        {
            _projectManagementService = projectManagementService;
        }

        #region AbstractSettingsPageCategory Overrides

        /// <summary>
        /// The template must be set before base.OnInit so the base category reads its configuration
        /// from it.
        /// </summary>
        protected override void OnInit(ISettingsPageCategorySite site)
        {
            ProjectTemplate = _projectManagementService.DefaultProjectTemplate;
            site.DataSource = ProjectTemplate.Settings;

            base.OnInit(site);
        }

        #endregion
    }
}

/*
 * Shows the translation quality assessment pages for the default project template instead of a
 * specific project, reusing the whole page set of the base category.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment
{
    [LicensedFeature("AllowTQA")]
    internal class TranslationQualityAssessmentUserSettingsCategory : TranslationQualityAssessmentSettingsCategory
    {
        private readonly IProjectManagementService _projectManagementService;

        public TranslationQualityAssessmentUserSettingsCategory(ITqaSettingsPageStrategy tqaSettingsPageStrategy, IMessageService messageService, 
            IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
            : base(tqaSettingsPageStrategy, messageService, eventAggregator)
        {
            _projectManagementService = projectManagementService;
        }

        /// <summary>
        /// Order matters: the template and the site's data source are set before base.OnInit, which
        /// reads ProjectConfiguration and would otherwise find no template to load settings from.
        /// </summary>
        protected override void OnInit(ISettingsPageCategorySite site)
        {
            ProjectTemplate = _projectManagementService.DefaultProjectTemplate;
            site.DataSource = ProjectTemplate.Settings;

            base.OnInit(site);
        }
    }
}

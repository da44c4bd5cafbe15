/*
 * Binds the file type administrator settings page to the default project template instead of to a
 * specific project. The constructor hands every service except the project management service to
 * the base category. That service is kept only so OnInit can fetch the default template and point
 * the dialog site at its settings.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// Default implementation of the File Type Administrator Settings Category.
    /// 'Default' because it uses the default project template.
    /// </summary>
    class DefaultStudioFilterAdministratorSettingsCategory : StudioFilterAdministratorSettingsCategory
    {
        private readonly IProjectManagementService _projectManagementService;

        public DefaultStudioFilterAdministratorSettingsCategory(
            IMessageService messageService,
            ISettingsSyncronizer settingsSyncronizer,
            IEnumerable<IFilterSettingsPage> filterSettingsPages,
            ILinkOpen linkOpen,
            IProjectManagementService projectManagementService,
            IJobService jobService,
            IUserSettingsService userSettingsService
            )
            : base(
                  messageService,
                  settingsSyncronizer,
                  filterSettingsPages,
                  linkOpen,
                  jobService,
                  userSettingsService
                  )
        {
            _projectManagementService = projectManagementService;
        }

        protected override void OnInit(ISettingsPageCategorySite site)
        {
            // Both the template and the site's data source are assigned before base.OnInit runs,
            // so base initialization starts with the default template and its settings bundle
            // already in place.
            ProjectTemplate = _projectManagementService.DefaultProjectTemplate;
            site.DataSource = ProjectTemplate.Settings;
            base.OnInit(site);
        }
    }
}

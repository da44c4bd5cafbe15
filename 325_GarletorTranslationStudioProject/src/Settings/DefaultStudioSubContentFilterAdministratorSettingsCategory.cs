/*
 * Points the sub-content filter settings category at the default project template. OnInit uses the
 * project management service to set ProjectTemplate and the site's data source, then calls base
 * initialization. Project stays unset here, so the base category works on the template.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    class DefaultStudioSubContentFilterAdministratorSettingsCategory : StudioSubContentFilterAdministratorSettingsCategory
    {
        private readonly IProjectManagementService _projectManagementService;

        public DefaultStudioSubContentFilterAdministratorSettingsCategory(
            ISettingsSyncronizer settingsSyncronizer,
            IEnumerable<IFilterSettingsPage> filterSettingsPages,
            IProjectManagementService projectManagementService,
            IMessageService messageService)
            : base(
                  settingsSyncronizer,
                  filterSettingsPages,
                  messageService
                  )
        {
            _projectManagementService = projectManagementService;
        }

        protected override void OnInit(ISettingsPageCategorySite site)
        {
            // ProjectTemplate must be set before base.OnInit, because the base loads through
            // FileTypeConfiguration, and that property reads ProjectTemplate whenever Project is
            // null.
            ProjectTemplate = _projectManagementService.DefaultProjectTemplate;
            site.DataSource = ProjectTemplate.Settings;
            base.OnInit(site);
        }
    }
}

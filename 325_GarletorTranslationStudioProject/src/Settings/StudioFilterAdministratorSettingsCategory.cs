/*
 * A file types settings category that works on a project, or on a template when no project is set,
 * so one of the two must be assigned before OnInit. On init it loads the file type configuration,
 * its filter managers and the matching settings bundle, and hooks the dialog host's Saved event.
 * When the dialog saves, it creates the filter manager configuration list and saves the
 * configuration into the bundle. It refuses to remove a file type that the project's source files
 * use, asks before resetting, and unhooks Saved on dispose.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// The file types category of a project's (or template's) settings: lists the file types of its file type
    /// configuration and, when the dialog saves, writes the list into the configuration and the settings.
    /// </summary>
    class StudioFilterAdministratorSettingsCategory : FilterAdministratorSettingsCategory, IProjectAware, IProjectTemplateAware
    {
        private readonly IMessageService _messageService;

        public StudioFilterAdministratorSettingsCategory(
            IMessageService messageService,
            ISettingsSyncronizer settingsSyncronizer,
            IEnumerable<IFilterSettingsPage> filterSettingsPages,
            ILinkOpen linkOpen,
            IJobService jobService,
            IUserSettingsService userSettingsService)
            : base(settingsSyncronizer, filterSettingsPages)
        {
            _messageService = messageService;
        }

        public IProject Project { get; set; }

        public IProjectTemplate ProjectTemplate { get; set; }

        /// <summary>
        /// Evaluated on each access, so it follows whichever of Project or ProjectTemplate is set
        /// at that moment.
        /// </summary>
        private IFileTypeConfiguration FileTypeConfiguration => Project == null ? ProjectTemplate.FileTypeConfiguration : Project.FileTypeConfiguration;

        private ISettingsBundle SettingsBundle => Project != null ? Project.Settings : ProjectTemplate.Settings;

        protected override void OnInit(ISettingsPageCategorySite site)
        {
            base.OnInit(site);
            // Writes happen only when the host reports a save; this handler is removed again in
            // Dispose.
            Site.Host.Saved += SettingsDialog_Save;
            LoadFileTypeConfiguration(FileTypeConfiguration.FileTypeManagerConfiguration, FileTypeConfiguration.FilterManager,
                FileTypeConfiguration.StandardFilterManager, SettingsBundle);
        }

        /// <summary>
        /// Refuses (with an error) to remove a file type that reads source files of the project.
        /// </summary>
        public override bool CanRemoveFileTypeDefinitionProfileItem(FileTypeDefinitionProfileItem fileTypeDefinitionProfileListItem)
        {
            // With no project, removal is allowed at once, and even the base class's check is
            // skipped.
            if (Project == null)
            {
                return true;
            }
            // The id is compared as a string against each translatable source-language file; files
            // with no filter definition are skipped.
            string id = fileTypeDefinitionProfileListItem.FileTypeDefinition.FileTypeInformation.FileTypeDefinitionId.Id;
            if (Array.Exists(Project.GetTranslatableFiles(Project.SourceLanguage),
                file => file.FilterDefinition != null && file.FilterDefinition.FileTypeInformation.FileTypeDefinitionId.Id == id))
            {
                _messageService.ShowError(StringResources.StudioFilterAdministratorSettingsCategory_FilterInUse);
                // Refused here before the base check is reached.
                return false;
            }
            return base.CanRemoveFileTypeDefinitionProfileItem(fileTypeDefinitionProfileListItem);
        }

        public override void ResetToDefaults()
        {
            // The base reset runs only on Yes; any other answer leaves the file types as they
            // were.
            if (_messageService.AskYesNoQuestion(StringResources.StudioFilterAdministratorSettingsCategory_ConfirmResetFilters) == Garletor.Platform.Interfaces.UI.Buttons.Yes)
            {
                base.ResetToDefaults();
            }
        }

        private void SettingsDialog_Save(object sender, EventArgs e)
        {
            // Order matters: the configuration list is created before the file type configuration
            // is saved to the bundle.
            CreateFilterManagerConfigurationList();
            FileTypeConfiguration.Save(SettingsBundle);
        }

        public override void Dispose()
        {
            // Guarded because the Saved event is reached through Site, which may be null.
            if (Site != null)
            {
                Site.Host.Saved -= SettingsDialog_Save;
            }
            base.Dispose();
        }
    }
}

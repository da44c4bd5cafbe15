/*
 * Edits the sub-content file type configuration of either an open project or, when no project is
 * set, a project template. OnInit hooks the settings dialog's Saved and Canceled events and loads
 * the configuration. Removing a file type is refused while a source-language file still uses it,
 * and resetting asks the user first. On save, the filter manager list is rebuilt and the
 * sub-content info is stored. Project or ProjectTemplate must be set before OnInit, since every
 * access goes through the FileTypeConfiguration property.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// Provides the Studio in-project implementation of the platform Filter Type Administrator Settings category.
    /// </summary>
    class StudioSubContentFilterAdministratorSettingsCategory : SubContentFilterAdministratorSettingsCategory, IProjectAware, IProjectTemplateAware
    {
        private readonly IEnumerable<IFilterSettingsPage> _filterSettingsPages;
        private readonly IMessageService _messageService;

        public StudioSubContentFilterAdministratorSettingsCategory(
            ISettingsSyncronizer settingsSyncronizer,
            IEnumerable<IFilterSettingsPage> filterSettingsPages,
            IMessageService messageService)
            : base(settingsSyncronizer, filterSettingsPages)
        {
            _filterSettingsPages = filterSettingsPages;
            _messageService = messageService;
        }

        protected override void OnInit(ISettingsPageCategorySite site)
        {
            base.OnInit(site);
            Site.Host.Saved += new EventHandler(SettingsDialog_Save);
            Site.Host.Canceled += new EventHandler(SettingsDialog_Cancel);
            // When Project is null this reads ProjectTemplate.FileTypeConfiguration, so a template
            // must already be assigned at that point.
            LoadSubContentFileTypeConfiguration(
                FileTypeConfiguration.SubContentFileTypeManagerConfiguration,
                FileTypeConfiguration.FilterManager,
                FileTypeConfiguration.StandardFilterManager,
                _filterSettingsPages
                );
        }

        public override bool CanRemoveFileTypeDefinitionProfileItem(FileTypeDefinitionProfileItem fileTypeDefinitionProfileListItem)
        {
            // With no project, as when template settings are edited, no files can be using the
            // filter. Removal is allowed at once and the base check is skipped.
            if (Project == null) //This is because of default settings category is calling this method.
            {
                return true;
            }

            string filterDefinitionId = fileTypeDefinitionProfileListItem.FileTypeDefinition.FileTypeInformation.FileTypeDefinitionId.Id;

            ITranslatableFile[] files = Project.GetTranslatableFiles(Project.SourceLanguage);

            // Files with no filter definition are ignored. For example, if one source file uses
            // definition id X, removing the X profile shows an error and returns false. Only files
            // in the source language are checked.
            if (Array.Exists(files, (file) => file.FilterDefinition != null && file.FilterDefinition.FileTypeInformation.FileTypeDefinitionId.Id == filterDefinitionId))
            {
                _messageService.ShowError(StringResources.StudioFilterAdministratorSettingsCategory_FilterInUse);
                return false;
            }

            return base.CanRemoveFileTypeDefinitionProfileItem(fileTypeDefinitionProfileListItem);
        }
        public override void ResetToDefaults()
        {
            // The base reset runs only on an explicit Yes; any other answer leaves the settings
            // unchanged.
            if (_messageService.AskYesNoQuestion(StringResources.StudioFilterAdministratorSettingsCategory_ConfirmResetFilters) == Garletor.Platform.Interfaces.UI.Buttons.Yes)
            {
                base.ResetToDefaults();
            }
        }

        #region private implementation
        private void SettingsDialog_Save(object sender, EventArgs e)
        {
            // The list is rebuilt first so that SaveSubContentInfo stores the current edits. When
            // editing a template, a null bundle is passed.
            CreateFilterManagerConfigurationList();
            var bundle = Project != null ? Project.Settings : null;
            FileTypeConfiguration.SaveSubContentInfo(bundle);
        }

        private void SettingsDialog_Cancel(object sender, EventArgs e)
        {
        }
        #endregion //private implementation

        #region IProjectAware Members

        /// <summary>
        /// Initializes the object with some settings and a currently edited project.
        /// </summary>
        public IProject Project { get; set; }
        #endregion

        #region IProjectTemplateAware Members

        public IProjectTemplate ProjectTemplate { get; set; }

        #endregion

        #region FileTypeConfiguration
        /// <summary>
        /// Re-evaluated on every access rather than cached: the project's configuration when
        /// Project is set, otherwise the template's.
        /// </summary>
        private IFileTypeConfiguration FileTypeConfiguration
        {
            get
            {
                if (Project == null)
                {
                    return ProjectTemplate.FileTypeConfiguration;
                }
                else
                {
                    return Project.FileTypeConfiguration;
                }
            }
        }
        #endregion
    }
}

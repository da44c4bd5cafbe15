using System.Collections.Generic;
using Garletor.Desktop.Platform.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// The file types that process content embedded in documents (those with a sub-content component builder), in
    /// the order they are tried, with the sub-content general page.
    /// </summary>
    public abstract class SubContentFilterAdministratorSettingsCategory : FilterAdministratorSettingsCategory
    {
        protected SubContentFilterAdministratorSettingsCategory(ISettingsSyncronizer settingsSyncronizer, IEnumerable<IFilterSettingsPage> filterSettingsPages)
            : base(settingsSyncronizer, filterSettingsPages)
        {
        }

        /// <summary>
        /// Lists the sub-content file types of the manager; the settings' configuration is that of the documents' file
        /// types, so none is synchronized here.
        /// </summary>
        protected void LoadSubContentFileTypeConfiguration(IFileTypeManagerConfiguration subContentConfiguration, IFileTypeManager fileTypeManager,
            IFileTypeManager standardFileTypeManager, IEnumerable<IFilterSettingsPage> filterSettingsPages)
        {
            LoadFileTypeConfiguration(subContentConfiguration, fileTypeManager, standardFileTypeManager, null);
        }

        protected override bool ListsFileType(IFileTypeDefinition definition)
        {
            return definition.ComponentBuilder is ISubContentComponentBuilder;
        }

        protected override ISettingsPageReference CreateGeneralSettingsPageReference()
        {
            return new SettingsPageReference<SubContentSettingsPage>("SubContentSettingsPage", StringResources.GeneralSettingsPage_Name,
                StringResources.SubContentFilterAdministratorSettingsCategory_Description, "Embedded_Content_File_Types");
        }
    }
}

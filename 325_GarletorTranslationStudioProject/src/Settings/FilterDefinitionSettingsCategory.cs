/*
 * Fills the category of one file type with its settings pages in a fixed order. The general page
 * comes first, in its sub-content form when the definition's component builder is an
 * ISubContentComponentBuilder. Then comes one page for each Windows Forms settings page id that
 * the file type information lists and a plug-in registers. Last come the program's own filter
 * pages whose ids the file type names. The plug-in pages are created from the registry's
 * FileTypeSettingsPageAttribute extension point and pointed at the file type's configuration
 * before they are added.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// The category of one file type under the file types category: its general page (name, description, file
    /// extensions), the settings pages of the plug-ins the file type names and the program's filter settings pages it
    /// names.
    /// </summary>
    public class FilterDefinitionSettingsCategory : AbstractSettingsPageCategory
    {
        public FileTypeDefinitionProfileItem FileTypeDefinitionProfileItem { get; set; }

        public FilterAdministratorSettingsCategory FilterAdministratorSettingsCategory { get; set; }

        public bool SupportsPreview { get; set; }

        public IEnumerable<IFilterSettingsPage> FilterSettingsPages { get; set; }

        protected override void OnInit(ISettingsPageCategorySite site)
        {
            base.OnInit(site);
            if (FileTypeDefinitionProfileItem.FileTypeDefinition.ComponentBuilder is ISubContentComponentBuilder)
            {
                AddSettingsPage(new SubContentFilterDefinitionSettingsPageReference(FileTypeDefinitionProfileItem));
            }
            else
            {
                AddSettingsPage(new FilterDefinitionSettingsPageReference(FileTypeDefinitionProfileItem));
            }
            var information = FileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation;
            var extensions = StudioPluginManager.PluginRegistry.GetExtensionPoint<FileTypeSettingsPageAttribute>().Extensions;
            // A null id list counts as empty, and ids that no registered extension carries are
            // skipped without error.
            foreach (var id in information.WinFormSettingsPageIds ?? new string[0])
            {
                var extension = extensions.FirstOrDefault(candidate => candidate.ExtensionAttribute.Id == id);
                if (extension == null)
                {
                    continue;
                }
                // The file type's settings page edits the settings group of the file type's configuration, its id.
                var page = (ISettingsPage)extension.CreateInstance();
                // This is set by reflection only when the page's type has a public
                // FileTypeConfigurationId property; otherwise GetProperty yields null and the page
                // is added as created.
                page.GetType().GetProperty("FileTypeConfigurationId")?.SetValue(page, information.FileTypeDefinitionId.Id);
                var attribute = (FileTypeSettingsPageAttribute)extension.ExtensionAttribute;
                AddSettingsPage(new SettingsPageReference(page, attribute.Id, attribute.Name, attribute.Description, attribute.HelpTopic));
            }
            var pageIds = FileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.SilverlightSettingsPageIds ?? new string[0];
            // Pages follow the order of FilterSettingsPages, not the order of the file type's id
            // list, and a null collection adds no page.
            foreach (var page in (FilterSettingsPages ?? Enumerable.Empty<IFilterSettingsPage>()).Where(page => pageIds.Contains(page.Id)))
            {
                AddSettingsPage(page.CreateSettingsPageReference(FileTypeDefinitionProfileItem.FileTypeDefinition));
            }
        }
    }
}

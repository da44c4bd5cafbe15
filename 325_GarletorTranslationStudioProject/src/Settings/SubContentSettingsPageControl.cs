using Garletor.Desktop.Platform.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// Lists the file types of embedded content as <see cref="GeneralSettingsPageControl"/> lists the others, by name and id.
    /// </summary>
    public class SubContentSettingsPageControl : GeneralSettingsPageControl
    {
        public SubContentSettingsPageControl(ISettingsPageSite site) : base(site)
        {
            FileTypesListView.Columns.RemoveAt(1);
        }

        protected override FilterDefinitionListViewItem CreateFilterDefinitionListViewItem(IFileTypeInformation information)
        {
            return new SubContentFilterDefinitionListViewItem(information.FileTypeName?.Content ?? information.FileTypeDefinitionId.Id, information.FileTypeDefinitionId.Id);
        }
    }
}

/*
 * Ties a file type definition to its profile, its row in a list view and its settings page, so a
 * file type name changed in the page is copied to the list view row.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class FileTypeDefinitionProfileItem
    {
        #region PrivateMembers
        private AbstractFilterAdministratorSettingsPage _page;
        #endregion

        #region Properties
        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public FileTypeProfile Profile { get; set; }

        public FilterDefinitionListViewItem FilterDefinitionListViewItem { get; set; }

        /// <summary>
        /// The setter reads FileTypeDefinition, which must be assigned first. The page must be a
        /// SubContentFilterDefinitionSettingsPage when the component builder is an
        /// ISubContentComponentBuilder, and a FilterDefinitionSettingsPage otherwise, or the cast
        /// throws.
        /// </summary>
        public AbstractFilterAdministratorSettingsPage FilterDefinitionSettingsPage
        {
            get
            {
                return _page;
            }
            set
            {
                _page = value;
                if (FileTypeDefinition.ComponentBuilder is ISubContentComponentBuilder)
                {
                    ((SubContentFilterDefinitionSettingsPage)_page).FileTypeInformationUpdated +=
                        _page_FileTypeInformationUpdated;
                }
                else
                {
                    ((FilterDefinitionSettingsPage)_page).FileTypeInformationUpdated += _page_FileTypeInformationUpdated;
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only the name is copied; the event's icon and description are ignored, and nothing
        /// happens if no list view row has been assigned.
        /// </summary>
        private void _page_FileTypeInformationUpdated(object sender, FileTypeInformationEventArgs e)
        {
            if (FilterDefinitionListViewItem != null)
            {
                FilterDefinitionListViewItem.FileTypeName = e.FileTypeName;
            }
        }
        #endregion
    }
}

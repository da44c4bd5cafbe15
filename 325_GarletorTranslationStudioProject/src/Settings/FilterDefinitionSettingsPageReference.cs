/*
 * Describes a settings page for one file type definition. The constructor derives the page id from
 * the definition and passes it with resource name, description and the fixed
 * "File_Type_Information" string. When the platform creates the FilterDefinitionSettingsPage,
 * OnSettingsPageCreated links page and profile item to each other.
 */
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.TranslationStudio.ProjectManagement;

using System.Windows.Controls;
using System.Windows;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    internal class FilterDefinitionSettingsPageReference :
     Desktop.Platform.Settings.SettingsPageReference<FilterDefinitionSettingsPage>
    {
        #region Fields

        /// <summary>
        /// Profile item handed to each page this reference creates.
        /// </summary>
        private readonly FileTypeDefinitionProfileItem _fileTypeDefinitionProfileItem;

        #endregion

        #region Constructors

        /// <summary>
        /// The id is the file type definition id with GeneralPage appended and no separator, so
        /// MyType gives MyTypeGeneralPage. A null item throws NullReferenceException before the
        /// body runs.
        /// </summary>
        public FilterDefinitionSettingsPageReference(FileTypeDefinitionProfileItem fileTypeDefinitionProfileItem)
            : base(string.Concat(fileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.FileTypeDefinitionId, "GeneralPage"),
            StringResources.GeneralFilterDefinitionsSettingsPage_Name,
            StringResources.GeneralFilterDefinitionsSettingsPage_Description,
            "File_Type_Information")
        {
            _fileTypeDefinitionProfileItem = fileTypeDefinitionProfileItem;
        }

        #endregion

        #region Members

        #region Protected

        protected override void OnSettingsPageCreated(FilterDefinitionSettingsPage settingPage)
        {
            base.OnSettingsPageCreated(settingPage);
            settingPage.FileTypeDefinitionProfileItem = _fileTypeDefinitionProfileItem;
            // Reads back through the page, so it depends on the line above. Each new page
            // overwrites the item's link, leaving it pointing at the latest page.
            settingPage.FileTypeDefinitionProfileItem.FilterDefinitionSettingsPage = settingPage;
           
        }

        #endregion

        #endregion
    }

}

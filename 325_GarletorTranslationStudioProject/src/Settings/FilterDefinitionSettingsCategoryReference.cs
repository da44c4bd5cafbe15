/*
 * Builds the settings-category entry for one file type definition and carries its data into the
 * category once the category is created. The constructor takes the display name and description
 * from the file type information, using an empty string when either is null, and chooses a 16x16
 * icon or a fallback image. The profile item, preview flag and filter pages are kept until the
 * base class creates the category, and `OnSettingsPageCategoryCreated` then copies them onto it.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    internal class FilterDefinitionSettingsCategoryReference : SettingsPageCategoryReference<FilterDefinitionSettingsCategory>
    {
        #region Fields

        private readonly FileTypeDefinitionProfileItem _fileTypeDefinitionProfileItem;
        private readonly bool _supportsPreview;
        private readonly IEnumerable<IFilterSettingsPage> _filterSettingsPages;

        #endregion

        #region Properties

        /// <summary>
        /// Read only when the category is created, so it must be assigned beforehand; assigning it
        /// later does not update a category that already exists.
        /// </summary>
        public FilterAdministratorSettingsCategory FilterAdministratorSettingsCategory { get; set; }
        #endregion

        #region Constructors

        public FilterDefinitionSettingsCategoryReference(string uniqueId,
            FileTypeDefinitionProfileItem fileTypeDefinitionProfileItem,
            bool supportsPreview,
            IEnumerable<IFilterSettingsPage> filterSettingsPages) : base(uniqueId,
            fileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.FileTypeName == null ? string.Empty : fileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.FileTypeName.Content, 
            fileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.Description == null ? string.Empty : fileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.Description.Content)
        {
            _fileTypeDefinitionProfileItem = fileTypeDefinitionProfileItem;
            _supportsPreview = supportsPreview;
            _filterSettingsPages = filterSettingsPages;

            var iconDescriptor = fileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.Icon;

			// An empty or invalid descriptor falls back to the built-in "no icon" image, so the
			// entry always has an icon.
			if (iconDescriptor.IsEmpty || !iconDescriptor.IsValid)
			{
				var hicon = ImageResources.no_icon.GetHicon();
				Icon = Icon.FromHandle(hicon);
			}
			else
			{
				Icon = iconDescriptor.GetIcon(new Size(16, 16));
			}
		}

        #endregion

        #region SettingsPageCategoryReference Implementation

        protected override void OnSettingsPageCategoryCreated(FilterDefinitionSettingsCategory settingPageCategory)
        {
            // The base handler runs first, and only then is the new category given this file
            // type's data.
            base.OnSettingsPageCategoryCreated(settingPageCategory);

            settingPageCategory.FileTypeDefinitionProfileItem = _fileTypeDefinitionProfileItem;
            settingPageCategory.FilterAdministratorSettingsCategory = FilterAdministratorSettingsCategory;
            settingPageCategory.SupportsPreview = _supportsPreview;
            settingPageCategory.FilterSettingsPages = _filterSettingsPages;
        }

        #endregion
    }
}

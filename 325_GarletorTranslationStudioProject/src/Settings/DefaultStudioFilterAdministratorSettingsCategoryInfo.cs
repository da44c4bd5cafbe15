/*
 * Describes a root settings category for filter administration, giving a fixed id, the category
 * type to use, and a name, description and icon taken from resources.
 */
using System;
using System.Drawing;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    internal class DefaultStudioFilterAdministratorSettingsCategoryInfo : ISettingsPageCategoryMetadata
    {
        public string Id => "FilterAdministratorSettingsCategory";
        public string ParentSettingsPageCategoryId => string.Empty;
        public string HelpTopic => string.Empty;
        public string InsertBefore => null;
        public string InsertAfter => null;

        /// <summary>
        /// The type is returned here, not an instance.
        /// </summary>
        public Type SettingsPageCategoryType => typeof(DefaultStudioFilterAdministratorSettingsCategory);
        public bool IsRoot => true;

        /// <summary>
        /// Unlike the fixed members above, name, description and icon are settable and start from
        /// resource values when the object is built.
        /// </summary>
        public string Name { get; set; } = StringResources.FilterAdministratorSettingsCategory_Name;

        public string Description { get; set; } = StringResources.FilterAdministratorSettingsCategory_Description;

        public Icon Icon { get; set; } = ImageResources.FilterAdministratorSettingsCategory;
    }
}

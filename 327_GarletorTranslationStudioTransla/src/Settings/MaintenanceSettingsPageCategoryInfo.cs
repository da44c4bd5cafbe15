/*
 * Metadata for the maintenance settings category: a fixed identifier, the category type to create,
 * and a localized name, description and icon. It is marked as root with an empty parent identifier
 * and asks to be placed before the colors category, with no after-anchor.
 */
using System;
using System.Drawing;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Settings
{
    class MaintenanceSettingsPageCategoryInfo : ISettingsPageCategoryMetadata
    {
        public string Id => "Maintenance_SettingsPageCategory";

        public string ParentSettingsPageCategoryId => string.Empty;

        public string HelpTopic => string.Empty;

        public string InsertBefore => "General.ColorsSettingsPageCategory";

        public string InsertAfter => null;

        public Type SettingsPageCategoryType => typeof(MaintenanceSettingsPageCategory);

        public bool IsRoot => true;

        public string Name { get; set; } = StringResources.Maintenance_SettingsPageCategory;

        public string Description { get; set; } = StringResources.Maintenance_SettingsPageCategory_Description;

        public Icon Icon { get; set; } = ImageResources.TranslationMemoryManagerView_Icon;
    }
}

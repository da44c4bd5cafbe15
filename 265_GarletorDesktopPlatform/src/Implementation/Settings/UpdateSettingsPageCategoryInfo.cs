/*
 * Registers update settings as a root category that the settings UI creates as
 * UpdateSettingsPageCategory; apart from the replaceable name, description and icon, every value
 * is fixed.
 */
using System;
using System.Drawing;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;
using SettingsPageReference = Garletor.Desktop.Platform.Settings.SettingsPageReference;
using Garletor.Desktop.Platform.Implementation.Settings;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    internal class UpdateSettingsPageCategoryInfo : ISettingsPageCategoryMetadata
    {
        public string Id
        {
            get { return "General.UpdateSettingsPageCategory"; }
        }

        public string ParentSettingsPageCategoryId
        {
            get { return string.Empty; }
        }

        public string HelpTopic
        {
            get { return string.Empty; }
        }

        public string Name { get; set; } = StringResources.UpdateSettings_Category;

        public string InsertBefore
        {
            get { return null; }
        }

        public string InsertAfter
        {
            // Anchors this category after the keyboard shortcuts category by its Id, so the two
            // strings must stay in step.
            get { return "General.KeyboardShortcutSettingsPageCategory"; }
        }

        public System.Type SettingsPageCategoryType
        {
            // The type created for this category; its OnInit adds the one update settings page.
            get { return typeof(UpdateSettingsPageCategory); }
        }

        public bool IsRoot
        {
            get { return true; }
        }

        public string Description { get; set; } = StringResources.UpdateSettings_Category_Description;

        public Icon Icon { get; set; } = ImageResources.UpdateSettings_Icon;
    }
}

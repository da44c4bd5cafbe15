/*
 * Describes a root keyboard shortcuts category that the settings UI can list, place and create as
 * KeyboardShortcutsSettingsPageCategory; every value is fixed except the name, description and
 * icon, which start from resources but can be replaced.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.Settings;
using Garletor.Desktop.Platform.Implementation.Settings;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    internal class KeyboardShortcutsSettingsPageCategoryInfo : ISettingsPageCategoryMetadata
    {
        public string Id
        {
            // UpdateSettingsPageCategoryInfo.InsertAfter refers to this exact string, so renaming
            // it moves the update category.
            get { return "General.KeyboardShortcutSettingsPageCategory"; }
        }

        public string ParentSettingsPageCategoryId
        {
            get { return string.Empty; }
        }

        public string HelpTopic
        {
            get { return null; }
        }

        public string Name { get; set; } = StringResources.KeyboardShortcuts_Category;

        public string InsertBefore
        {
            get { return null; }
        }

        public string InsertAfter
        {
            get { return "General.ColorsSettingsPageCategory"; }
        }

        public System.Type SettingsPageCategoryType
        {
            get { return typeof(KeyboardShortcutsSettingsPageCategory); }
        }

        public bool IsRoot
        {
            get { return true; }
        }

        public string Description { get; set; } = StringResources.KeyboardShortcuts_Category_Description;

        public Icon Icon { get; set; } = ImageResources.Keyboard_Icon;
    }
}

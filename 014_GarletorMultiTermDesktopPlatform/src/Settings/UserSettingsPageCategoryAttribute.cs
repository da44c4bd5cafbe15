/*
 * Registers user settings page categories as their own static extension point. It reuses the
 * settings page category attribute's properties and constructors without adding anything.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    [ExtensionPointInfo("User settings categories", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public class UserSettingsPageCategoryAttribute : SettingsPageCategoryAttribute
    {
        public UserSettingsPageCategoryAttribute()
        {
        }

        public UserSettingsPageCategoryAttribute(String id, String name, String description)
            : base(id, name, description)
        {
        }
    }
}

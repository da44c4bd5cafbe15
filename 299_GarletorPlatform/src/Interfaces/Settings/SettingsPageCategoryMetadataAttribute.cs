using System;

namespace Garletor.Platform.Interfaces.Settings
{
    /// <summary>
    /// Marks a class as the metadata of a settings page category (an <see cref="ISettingsPageCategoryMetadata"/>),
    /// which the modules register with the others of their assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class SettingsPageCategoryMetadataAttribute : Attribute
    {
    }
}

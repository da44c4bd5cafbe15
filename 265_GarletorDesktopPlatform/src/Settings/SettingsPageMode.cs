using Garletor.Platform.Interfaces.Settings;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// The settings in which a project settings category is shown, as the modes of its metadata
    /// (<see cref="IProjectSettingsPageCategoryMetadata.Mode"/>) name them.
    /// </summary>
    public static class SettingsPageMode
    {
        /// <summary>
        /// The settings of a project (its settings dialog, the batch tasks wizard's settings page).
        /// </summary>
        public const ProjectConfigurationMode ProjectSettings = ProjectConfigurationMode.ProjectConfiguration;
    }
}

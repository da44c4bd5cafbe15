namespace Garletor.Platform.Interfaces.Settings
{
    /// <summary>
    /// A category of project settings pages, shown for projects, project templates or both.
    /// </summary>
    public interface IProjectSettingsPageCategoryMetadata : ISettingsPageCategoryMetadata
    {
        ProjectConfigurationMode Mode { get; }
    }
}

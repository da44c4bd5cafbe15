namespace Garletor.Platform.Interfaces.Settings
{
    /// <summary>
    /// Where a project settings category is shown: for projects, project templates or both.
    /// </summary>
    public enum ProjectConfigurationMode
    {
        Default,
        ProjectConfiguration,
        TemplateConfiguration,
        ProjectTemplateConfiguration,
        ProjectTemplate,
        Both,
        Any,
        Package,
        IMPORT,
        Advanced
    }
}

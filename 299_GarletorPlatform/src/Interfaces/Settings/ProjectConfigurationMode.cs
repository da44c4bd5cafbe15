namespace Garletor.Platform.Interfaces.Settings
{
    /// <summary>
    /// Where a project settings category is shown: for projects, project templates or both, in packages, on
    /// import. The values are bits, so categories ask for several modes at once and hosts test them with a bitwise
    /// AND.
    /// </summary>
    [System.Flags]
    public enum ProjectConfigurationMode
    {
        Default = 0,
        ProjectConfiguration = 0x01,
        TemplateConfiguration = 0x02,
        ProjectTemplateConfiguration = TemplateConfiguration,
        ProjectTemplate = TemplateConfiguration,
        Both = ProjectConfiguration | TemplateConfiguration,
        Package = 0x04,
        IMPORT = 0x08,
        Advanced = 0x10,
        Any = ProjectConfiguration | TemplateConfiguration | Package | IMPORT | Advanced
    }
}

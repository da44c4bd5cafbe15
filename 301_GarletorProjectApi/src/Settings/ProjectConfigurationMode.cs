/*
 * Bit flags naming where a project configuration applies. Values combine with |, and All sets all
 * four bits (0x0F).
 */
using System;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.ProjectApi.Settings
{
    [Flags]
    public enum ProjectConfigurationMode
    {
        Project = 0x01,
        ProjectTemplate = 0x02,
        ProjectLanguageDirection = 0x04,
        ProjectTemplateLanguageDirection = 0x08,
        All = Project | ProjectTemplate | ProjectLanguageDirection | ProjectTemplateLanguageDirection
    }
}

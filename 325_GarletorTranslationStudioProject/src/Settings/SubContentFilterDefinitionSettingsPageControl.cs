namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// Edits the name, description and wildcard expression of a file type that processes embedded content, as
    /// <see cref="FilterDefinitionSettingsPageControl"/> does for the others.
    /// </summary>
    public class SubContentFilterDefinitionSettingsPageControl : FilterDefinitionSettingsPageControl
    {
    }
}

/*
 * Declares one call returning a project files folder as a string.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings.ExportFileControl
{
    public interface IProjectFilesBrowser
    {
        string BrowseProjectFilesFolder();
    }
}

/*
 * Closes the editor-open files among the selected files of a manual task and returns a success
 * flag.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
    public interface ICloseFilesOpenedInEditorCommand
    {
        bool CloseFiles(IProjectFile[] selectedFiles, IManualTask manualTask);
    }
}

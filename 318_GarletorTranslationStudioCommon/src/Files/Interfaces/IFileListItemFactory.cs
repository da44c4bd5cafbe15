/*
 * Declares a factory that builds a FileListItem from either a project file or a task file.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.Files.Interfaces
{
    public interface IFileListItemFactory
    {
        FileListItem CreateFileListItem(IProjectFile projectFile);
        
        FileListItem CreateFileListItem(ITaskFile taskFile);
    }
}

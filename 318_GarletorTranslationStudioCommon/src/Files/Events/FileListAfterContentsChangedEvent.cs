/*
 * Event payload carrying the project files after a file list change, stored as given.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files.Events
{
    public class FileListAfterContentsChangedEvent
    {
        public FileListAfterContentsChangedEvent(IProjectFile[] files)
        {
            Files = files;
        }

        public IProjectFile[] Files { get; }
    }
}

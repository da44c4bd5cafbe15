/*
 * Event payload carrying the project files selected for removal, stored as given.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files.Events
{
    public class RemoveSelectedFilesEvent
    {
        public RemoveSelectedFilesEvent(IProjectFile[] files)
        {
            Files = files;
        }

        public IProjectFile[] Files { get; }
    }
}

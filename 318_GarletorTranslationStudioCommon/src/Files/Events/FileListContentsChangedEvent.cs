/*
 * Event payload carrying the changed project files and a requested view, which is
 * FileListScheduledView.None when the caller omits it; both are read-only.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files.Events
{
    public class FileListContentsChangedEvent
    {
        public FileListContentsChangedEvent(IProjectFile[] files, FileListScheduledView requestedView = FileListScheduledView.None)
        {
            Files = files;
            RequestedView = requestedView;
        }

        public IProjectFile[] Files { get; }

        public FileListScheduledView RequestedView { get; }
    }
}

/*
 * Event payload carrying whether the file list is now visible, fixed at construction.
 */
namespace Garletor.TranslationStudio.Common.Files.Events
{
    public class FileListVisibilityChangedEvent
    {
        public FileListVisibilityChangedEvent(bool isVisible)
        {
            IsVisible = isVisible;
        }

        public bool IsVisible { get; }
    }
}

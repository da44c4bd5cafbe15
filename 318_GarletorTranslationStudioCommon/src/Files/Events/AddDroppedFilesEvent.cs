/*
 * Event payload carrying the paths of dropped files, stored as the given array.
 */
namespace Garletor.TranslationStudio.Common.Files.Events
{
    public class AddDroppedFilesEvent
    {
        public AddDroppedFilesEvent(string[] paths)
        {
            Paths = paths;
        }

        public string[] Paths { get; }
    }
}

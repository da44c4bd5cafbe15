/*
 * Published by ProjectFolderService each time its selected directory changes.
 */
namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    public class SelectedProjectDirectoryEvent
    {
        public ProjectDirectory SelectedProjectDirectory { get; set; }
    }
}

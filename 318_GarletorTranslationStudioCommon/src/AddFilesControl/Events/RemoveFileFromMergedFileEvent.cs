/*
 * Carries the ProjectFile to remove from a merged file, fixed at construction.
 */
namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    public class RemoveFileFromMergedFileEvent
    {
        public RemoveFileFromMergedFileEvent(ProjectFile projectFile)
        {
            ProjectFile = projectFile;
        }

        public ProjectFile ProjectFile { get; }
    }
}

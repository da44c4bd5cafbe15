/*
 * Payload for a folder-tree change; a new instance starts with Action None and Value null.
 */
namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    public class ProjectFoldersChangedEvent
    {
        public FoldersChangedAction Action { get; set; }

        public object Value { get; set; }

        public ProjectFoldersChangedEvent()
        {
            Action = FoldersChangedAction.None;
            Value = null;
        }
    }
}

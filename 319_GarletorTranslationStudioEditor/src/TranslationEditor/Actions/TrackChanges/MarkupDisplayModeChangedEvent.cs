/*
 * Carries the markup display mode chosen for the editor as a payload object, set once at
 * construction.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    public class MarkupDisplayModeChangedEvent
    {
        public MarkupDisplayModeChangedEvent(MarkupDisplayMode viewMode)
        {
            ViewMode = viewMode;
        }

        public MarkupDisplayMode ViewMode;
    }
}

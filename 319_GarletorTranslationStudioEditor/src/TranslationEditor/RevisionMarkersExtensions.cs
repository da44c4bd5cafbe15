/*
 * Turns off track changes, TQA mode and revision protection on both panes of a side-by-side editor
 * for a while, then restores the first two. The save call records four flags in static properties
 * that the restore call reads back. Calls must therefore come in pairs. A second save before the
 * restore would overwrite the flags from the first.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    public static class RevisionMarkersExtensions
    {
        /// <summary>
        /// These flags are set by SaveAndRemoveRevisionMarkers and are static, so all editors share
        /// them.
        /// </summary>
        private static bool TQASource { get; set; }
        private static bool TrackChangesSource { get; set; }
        private static bool TQATarget { get; set; }
        private static bool TrackChangesTarget { get; set; }
        public static void SaveAndRemoveRevisionMarkers(this ISideBySideEditor sideBySideEditor)
        {
            TQASource = sideBySideEditor.Source.TQAMode;
            TrackChangesSource = sideBySideEditor.Source.TrackChanges;
            TQATarget = sideBySideEditor.Target.TQAMode;
            TrackChangesTarget = sideBySideEditor.Target.TrackChanges;

            // Each mode is switched off only when it is on, so a pane that is already off is not
            // touched.
            if (sideBySideEditor.Target.TrackChanges)
            {
                sideBySideEditor.Target.TrackChanges = false;
            }
            if (sideBySideEditor.Source.TrackChanges)
            {
                sideBySideEditor.Source.TrackChanges = false;
            }

            if (sideBySideEditor.Target.TQAMode)
            {
                sideBySideEditor.Target.TQAMode = false;
            }
            if (sideBySideEditor.Source.TQAMode)
            {
                sideBySideEditor.Source.TQAMode = false;
            }

            // Revision protection is lifted on both panes every time, and RestoreRevisionMarkers
            // does not set it back.
            sideBySideEditor.Source.SetRevisionProtectionEnforced(false);
            sideBySideEditor.Target.SetRevisionProtectionEnforced(false);
        }

        public static void RestoreRevisionMarkers(this ISideBySideEditor sideBySideEditor)
        {
            // Only values that differ from the saved flags are written. For example, if target
            // track changes was saved as true and is now false, it is set back to true. A pane
            // whose value is unchanged is skipped.
            if (sideBySideEditor.Source.TrackChanges != TrackChangesSource)
            {
                sideBySideEditor.Source.TrackChanges = TrackChangesSource;
            }
            if (sideBySideEditor.Target.TrackChanges != TrackChangesTarget)
            {
                sideBySideEditor.Target.TrackChanges = TrackChangesTarget;
            }

            if (sideBySideEditor.Source.TQAMode != TQASource)
            {
                sideBySideEditor.Source.TQAMode = TQASource;
            }
            if (sideBySideEditor.Target.TQAMode != TQATarget)
            {
                sideBySideEditor.Target.TQAMode = TQATarget;
            }
        }
    }
}

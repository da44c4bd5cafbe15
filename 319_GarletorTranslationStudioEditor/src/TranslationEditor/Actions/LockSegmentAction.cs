/*
 * Toggles the lock on the active target segment through the native bilingual document, not the
 * view. The segment is addressed by its paragraph unit id and segment id, and the enabled state
 * follows the active-segment condition.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Locks the active segment, or unlocks it when it is locked, as one edit.
    /// </summary>
    internal class LockSegmentAction : AbstractAction
    {
        private readonly IActiveSegmentCondition _condition;

        public LockSegmentAction(IActiveSegmentCondition condition)
        {
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();
            EnabledCondition = _condition;
        }

        public override void Execute()
        {
            var segment = _condition.ActiveView?.ActiveTargetSegment;
            var document = _condition.ActiveDocument?.NativeBilingualDocument;
            // Does nothing without both an active target segment and a native bilingual document.
            if (segment == null || document == null)
            {
                return;
            }
            var paragraphUnitId = segment.Segment.ParentParagraphUnit.Properties.ParagraphUnitId;
            var segmentId = segment.Segment.Properties.Id;
            // The segment's current IsLocked flag picks the call, so running the action again
            // reverses it.
            if (segment.Segment.Properties.IsLocked)
            {
                document.UnlockSegment(paragraphUnitId, segmentId);
            }
            else
            {
                document.LockSegment(paragraphUnitId, segmentId);
            }
        }
    }
}

/*
 * Enables actions only when the base active-segment condition holds and the active target segment
 * is not locked. On each active view change it moves the SegmentLocked and SegmentUnlocked
 * subscriptions from the old view to the new one, and both events call UpdateValue so the value is
 * recomputed.
 */
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.Conditions
{
    internal class ActiveSegmentNotLockedCondition : ActiveSegmentCondition
    {
        public ActiveSegmentNotLockedCondition(IEditorService editorService)
            : base(editorService)
        {
        }

		protected override void OnActiveDocumentViewChanged(ISideBySideDocumentEditingView oldActiveDocumentView, ISideBySideDocumentEditingView newActiveDocumentView)
		{
			base.OnActiveDocumentViewChanged(oldActiveDocumentView, newActiveDocumentView);

			// Removing the handlers from the old view stops a view that is no longer active from
			// triggering re-evaluation.
			if (oldActiveDocumentView != null)
			{
				oldActiveDocumentView.SegmentLocked -= ActiveDocumentView_SegmentLocked;
				oldActiveDocumentView.SegmentUnlocked -= ActiveDocumentView_SegmentUnlocked;
			}
			if (newActiveDocumentView != null)
			{
				newActiveDocumentView.SegmentLocked += ActiveDocumentView_SegmentLocked;
				newActiveDocumentView.SegmentUnlocked += ActiveDocumentView_SegmentUnlocked;
			}
		}

		/// <summary>
		/// Get the value of the condition.  The condition is true when the active segment is not locked.
		/// </summary>
		protected override bool GetValue()
		{
			// The && short-circuits, so the lock flag is read only when base.GetValue() is true.
			return base.GetValue() && !ActiveView.ActiveTargetSegment.Segment.Properties.IsLocked;
		}

		private void ActiveDocumentView_SegmentUnlocked(object sender, SegmentLockChangedEventArgs e)
		{
            UpdateValue();
        }

		private void ActiveDocumentView_SegmentLocked(object sender, SegmentLockChangedEventArgs e)
		{
            UpdateValue();
        }
    }
}

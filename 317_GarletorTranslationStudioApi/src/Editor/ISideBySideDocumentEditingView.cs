using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// The editor's view that shows the source and target of a document side by side, row by row.
    /// </summary>
    public interface ISideBySideDocumentEditingView : ITranslatableDocumentEditingView
    {
        ISideBySideEditor SideBySideEditor { get; }

        IFrameworkEditControl SourceEditControl { get; }

        IFrameworkEditControl TargetEditControl { get; }

        bool HasSelectedRows { get; }

        /// <summary>
        /// Moves the caret to the segment; false when the document has no such segment.
        /// </summary>
        bool GoToSegmentNumber(string paragraphUnitId, string segmentId, bool focusTarget, bool selectSegment);

        /// <summary>
        /// Moves the caret to the first segment of that number (in the file of that name, in a merged document); false
        /// when the document has no such segment.
        /// </summary>
        bool GoToSegmentNumber(string segmentNumber, bool focusTarget, string fileName = null);

        /// <summary>
        /// Locking keeps the selection from being changed by the user until it is unlocked.
        /// </summary>
        void LockSelection();

        void UnlockSelection();

        bool IsSelectionLocked();
    
        /// <summary>
        /// Raised when a segment of the document is locked.
        /// </summary>
        event System.EventHandler<Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs.SegmentLockChangedEventArgs> SegmentLocked;

        /// <summary>
        /// Raised when a segment of the document is unlocked.
        /// </summary>
        event System.EventHandler<Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs.SegmentLockChangedEventArgs> SegmentUnlocked;

        /// <summary>
        /// Raised when editing of the source is turned on or off.
        /// </summary>
        event System.EventHandler SourceEditingToggled;

        /// <summary>
        /// While on, the source side scrolls with the target's active segment.
        /// </summary>
        bool AutoScrollSource { get; set; }

        /// <summary>
        /// While on, the tags of the target segments can't be deleted or moved.
        /// </summary>
        bool EnableTagProtection { get; set; }

        /// <summary>
        /// Moves to the next segment the filter takes; returns whether the active segment changed.
        /// </summary>
        bool MoveToNextSegment(SegmentNavigationFilter filter);

        bool MoveToPreviousSegment();

        void ScrollSourceToTargetSelection();

        /// <summary>
        /// While off, the source and target sides are not redrawn (during a bulk edit).
        /// </summary>
        bool AutoUpdate { get; set; }

        /// <summary>
        /// Removes the tags the target doesn't display from the range; nothing without a range.
        /// </summary>
        void CleanHiddenTagsInTarget(ContentRange range);

        /// <summary>
        /// Moves the focus between the source and target sides.
        /// </summary>
        void ToggleSourceTargetFocus();

        /// <summary>
        /// Applies the quick tag to the target selection.
        /// </summary>
        void ApplyQuickTagToTargetControl(Garletor.FileTypeSupport.Framework.IntegrationApi.IQuickTag quickTag);

        /// <summary>
        /// Makes the row with the focus the active row.
        /// </summary>
        void ActivateCurrentRow();

        /// <summary>
        /// Selects the row with the focus, or clears its selection when it is selected.
        /// </summary>
        void ChangeFocusedRowSelection();

        void FocusNextRow();

        void FocusPreviousRow();

        /// <summary>
        /// Moves the focus to the next row and adds it to the selected rows.
        /// </summary>
        void SelectNextRow();

        void SelectPreviousRow();

        /// <summary>
        /// Replaces the active segment's target with a copy of its source, as one edit.
        /// </summary>
        void CopySourceToTarget();
    }
}

using System;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// A view that edits a translatable document segment by segment.
    /// </summary>
    public interface ITranslatableDocumentEditingView : ITranslatableDocumentView, IDocumentEditingView, IDocumentViewReference
    {
        /// <summary>
        /// Raised when the caret moves to another segment.
        /// </summary>
        event EventHandler ActiveSegmentChanged;

        /// <summary>
        /// The active segment was confirmed (the sender is the view).
        /// </summary>
        event EventHandler ActiveSegmentConfirmed;

        /// <summary>
        /// Looks up the active segment's matches in the document's translation provider.
        /// </summary>
        void TryTranslateActiveSegment();

        ITranslatableDocument Document { get; }

        bool HasActiveSegment { get; }

        /// <summary>
        /// The target segment that holds the caret; null when there is none.
        /// </summary>
        ISegmentContainerNode ActiveTargetSegment { get; }

        /// <summary>
        /// The target side's selection as a range; null without an editor.
        /// </summary>
        ContentRange ActiveTargetRange { get; }

        /// <summary>
        /// The translation results looked up for the active segment.
        /// </summary>
        IEditorTranslationResults ActiveSegmentTranslationResults { get; }

        void Focus();
    
        /// <summary>
        /// Removes the formatting from the target selection.
        /// </summary>
        void ClearFormattingFromTargetSelection();

        /// <summary>
        /// Deletes from the caret to the end of its row, on the side that has the focus.
        /// </summary>
        void DeleteToEndOfRow();

        void ExtendSelectionToNextRow();

        void ExtendSelectionToPreviousRow();

        /// <summary>
        /// Verifies the active segment again, replacing its verification messages.
        /// </summary>
        void VerifySegment();

        /// <summary>
        /// Selects the place in the document a message points at.
        /// </summary>
        void JumpToMessageLocation(IMessage message);
    }
}

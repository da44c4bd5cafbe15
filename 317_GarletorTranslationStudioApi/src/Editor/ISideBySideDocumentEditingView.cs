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
        /// Locking keeps the selection from being changed by the user until it is unlocked.
        /// </summary>
        void LockSelection();

        void UnlockSelection();

        bool IsSelectionLocked();
    }
}

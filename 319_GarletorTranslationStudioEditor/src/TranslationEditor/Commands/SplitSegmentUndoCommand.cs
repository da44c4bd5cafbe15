using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Commands
{
    /// <summary>
    /// Undoing this command reverts a segment split by merging the new segments back into the old one.
    /// Do and Redo leave the segments unchanged.
    /// </summary>
    internal class SplitSegmentUndoCommand : ActiveSegmentCommand
    {
        private readonly SideBySideDocumentEditingView _sideBySideEditingView;
        private ParagraphUnitId _paragraphUnitId;
        private SegmentId _oldSegmentId;
        private readonly SegmentId[] _newSegmentIds;

        public SplitSegmentUndoCommand(SideBySideDocumentEditingView sideBySideEditingView,
            ParagraphUnitId paragraphUnitId,
            SegmentId oldSegmentId,
            SegmentId[] newSegmentIds,
            int newActiveRowNumber)
            : base(sideBySideEditingView.SideBySideEditor, newActiveRowNumber)
        {
            _sideBySideEditingView = sideBySideEditingView;
            _paragraphUnitId = paragraphUnitId;
            _oldSegmentId = oldSegmentId;
            _newSegmentIds = newSegmentIds;
            Name = "Split Segment Undo";
        }

        public override void Do()
        {
            // The command just exists for accounting purposes
            // and the UI (eg ellipses update)
        }

        public override void Redo()
        {
            // The command just exists for accounting purposes
            // and the UI(eg ellipses update) 
        }

        public override void Undo()
        {
            // base.Undo is not called here, so the active row is left as it is when this command
            // is undone.
            _sideBySideEditingView.OnSegmentsMerged(_paragraphUnitId, _newSegmentIds, _oldSegmentId);
        }
    }
}

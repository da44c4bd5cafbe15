/*
 * Undoable split of one segment of a paragraph unit into several new segments. Do and Redo report
 * the split to the editing view and then let the base class set the active row. Undo is inherited,
 * so it only restores the row that was active before the command was built.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Commands
{
    internal class SplitSegmentCommand : ActiveSegmentCommand
    {
        private readonly SideBySideDocumentEditingView _sideBySideEditingView;
        private ParagraphUnitId _paragraphUnitId;
        private SegmentId _oldSegmentId;
        private readonly SegmentId[] _newSegmentIds;

        public SplitSegmentCommand(SideBySideDocumentEditingView sideBySideEditingView,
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
            // Name labels the command with the same text for both Do and Redo.
            Name = "Split Segment Do";
        }

        public override void Do()
        {
            _sideBySideEditingView.OnSegmentSplit(_paragraphUnitId, _oldSegmentId, _newSegmentIds);
            base.Do();
        }

        public override void Redo()
        {
            _sideBySideEditingView.OnSegmentSplit(_paragraphUnitId, _oldSegmentId, _newSegmentIds);
            base.Redo();
        }
    }
}

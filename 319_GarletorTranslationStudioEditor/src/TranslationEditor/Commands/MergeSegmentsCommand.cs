/*
 * Undoable merge of several segments of one paragraph unit into a single new segment. Do and Redo
 * report the merge to the editing view, and Undo reports the reverse split. Each then calls the
 * base class to set or restore the active row.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Commands
{
    internal class MergeSegmentsCommand : ActiveSegmentCommand
    {
        private readonly SideBySideDocumentEditingView _sideBySideEditingView;
        private ParagraphUnitId _paragraphUnitId;
        private SegmentId _newSegmentId;
        private readonly SegmentId[] _oldSegmentIds;

        public MergeSegmentsCommand(SideBySideDocumentEditingView sideBySideEditingView,
            ParagraphUnitId paragraphUnitId,
            SegmentId[] oldSegmentIds,
            SegmentId newSegmentId,
            int newActiveRowNumber)
            : base(sideBySideEditingView.SideBySideEditor, newActiveRowNumber)
        {
            _sideBySideEditingView = sideBySideEditingView;
            _paragraphUnitId = paragraphUnitId;
            _newSegmentId = newSegmentId;
            _oldSegmentIds = oldSegmentIds;
        }

        public override void Do()
        {
            // The segment change is reported before the base class sets the active row, so the row
            // is applied after the view has the merged segment.
            _sideBySideEditingView.OnSegmentsMerged(_paragraphUnitId, _oldSegmentIds, _newSegmentId);
            base.Do();
        }

        public override void Redo()
        {
            _sideBySideEditingView.OnSegmentsMerged(_paragraphUnitId, _oldSegmentIds, _newSegmentId);
            base.Redo();
        }

        public override void Undo()
        {
            // Undo passes the same ids in the opposite roles: the new segment is split back into
            // the old segment ids.
            _sideBySideEditingView.OnSegmentSplit(_paragraphUnitId, _newSegmentId, _oldSegmentIds);
            base.Undo();
        }
    }
}

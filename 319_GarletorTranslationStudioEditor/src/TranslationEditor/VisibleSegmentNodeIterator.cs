/*
 * Walks the editor's visible segment rows between two rows, either from the current selection or
 * from a content range. It moves down or up according to whether the selection or range is
 * reversed. Each `GetNext` call advances the shared `_currentRow`; `CurrentSegment` is valid only
 * after a call returned true.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    public class VisibleSegmentNodeIterator
    {
        private readonly IRowInfo _fromRow;
        private readonly IRowInfo _uptoRow;
        private readonly bool _downwards;

        private bool _initialized;
        private IRowInfo _currentRow;

        public VisibleSegmentNodeIterator(IFrameworkEditControl editor)
        {
            _initialized = false;
            _fromRow = editor.Selection.FromRow;
            _uptoRow = editor.Selection.UptoRow;
            _downwards = !editor.Selection.IsReversed;
        }

        public VisibleSegmentNodeIterator(IFrameworkEditControl editor, ContentRange range)
        {
            _initialized = false;
            _fromRow = editor.FindRow(range.From);
            _uptoRow = editor.FindRow(range.Upto);
            _downwards = !range.IsReversed;
        }

        public bool GetNext()
        {
            if (!_initialized)
            {
                _initialized = true;
                _currentRow = _fromRow;
                // The first call yields the start row itself if it is a visible segment; otherwise
                // it searches onward from it.
                return IsVisibleSegment(_currentRow) || GetNextVisibleSegment(_currentRow);
            }

            return GetNextVisibleSegment(_currentRow);
        }

        public ISegmentContainerNode CurrentSegment
        {
            get { return _currentRow.SegmentContainer; }
        }

        private bool IsVisibleSegment(IRowInfo row)
        {
            return row != null && row.IsSegment && row.IsVisible();
        }

        private bool GetNextVisibleSegment(IRowInfo row)
        {
            if (row == null)
                return false;

            // Once the current row is the end row, iteration stops, so the end row is yielded at
            // most once.
            if (row == _uptoRow)
                return false;

            var nextRow = _downwards ? row.NextVisibleRow : row.PreviousVisibleRow;
            while (nextRow != null)
            {
                // The segment test comes before the end-row test, so an end row that is a segment
                // is still returned.
                if (nextRow.IsSegment)
                {
                    _currentRow = nextRow;
                    return true;
                }

                if (nextRow == _uptoRow)
                    return false;

                nextRow = _downwards ? nextRow.NextVisibleRow : nextRow.PreviousVisibleRow;
            }

            return false;
        }
    }
}

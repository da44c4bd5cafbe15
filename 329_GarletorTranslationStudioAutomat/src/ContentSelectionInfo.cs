using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    /// <summary>
    /// Class containing a (position of a) start or end of a content selection
    /// </summary>
    public class ContentSelectionInfo
    {
        internal ContentSelectionInfo(IRowInfo rowInfo, Position position)
        {
            // Assumes the row lies in a segment; the caller has already checked SegmentContainer
            // for null.
            SegmentId = rowInfo.SegmentContainer.Segment.Properties.Id.Id;
            RowNumber = rowInfo.RowNumber;
            CursorPosition = CalculateCursorPosition(rowInfo, position);
        }

        /// <summary>
        /// Gets cursor position in entire document in segment.
        /// </summary>
        public long CursorPosition { get; private set; }

        /// <summary>
        /// Gets the row number in the segment
        /// </summary>
        public int RowNumber { get; private set; }

        /// <summary>
        /// Gets the segmentId in the document
        /// </summary>
        public string SegmentId { get; private set; }

        /// <summary>
        /// Counts characters from the segment's start node to the position's node, then adds the
        /// offset within that node.
        /// </summary>
        private long CalculateCursorPosition(IRowInfo rowInfo, Position position)
        {
            var range = new ContentRange(rowInfo.SegmentContainer.StartNode, position.Node);
            string startNodeContent = FilterFrameworkUtilities.GetTextFromRange(range);
            // For example, 12 characters before the position's node plus a text offset of 3 gives
            // 15.
            return startNodeContent.Length + position.TextOffset;
        }
    }
}

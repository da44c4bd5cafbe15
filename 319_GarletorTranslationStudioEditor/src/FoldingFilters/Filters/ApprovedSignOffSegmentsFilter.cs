/*
 * Folding filter in the segment review status group that selects segments confirmed at the
 * ApprovedSignOff level.
 */
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
    internal class ApprovedSignOffSegmentsFilter : IFoldingFilterDropDownElement, IFoldingFilter
    {
        public string Id => "FoldingFilter_ApprovedSignOffSegments";
        public string Name => StringResources.FoldingFilterApprovedSignOffSegments_Name;
        public string GroupId => "FoldingFilterHeaderSegmentReviewStatuses";
        public bool Visible => true;
        /// <summary>
        /// Rows that are not segments return false before the segment is read. Every other
        /// confirmation level also returns false.
        /// </summary>
        public bool SetRowVisibility(IRowInfo row)
        {
            return row.IsSegment && row.SegmentContainer.Segment.Properties.ConfirmationLevel == ConfirmationLevel.ApprovedSignOff;
        }
    }
}

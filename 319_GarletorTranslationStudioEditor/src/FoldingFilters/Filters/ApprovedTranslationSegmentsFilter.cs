/*
 * Folding filter in the segment review status group that selects segments confirmed at the
 * ApprovedTranslation level.
 */
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
    internal class ApprovedTranslationSegmentsFilter : IFoldingFilter, IFoldingFilterDropDownElement
    {
        public string Id => "FoldingFilter_ApprovedTranslationSegments";
        public string Name => StringResources.FoldingFilterApprovedTranslationSegments_Name;
        public string GroupId => "FoldingFilterHeaderSegmentReviewStatuses";
        public bool Visible => true;
        /// <summary>
        /// Only an exact ApprovedTranslation match passes, so segments at the ApprovedSignOff level
        /// fall outside this filter. Non-segment rows return false first.
        /// </summary>
        public bool SetRowVisibility(IRowInfo row)
        {
            return row.IsSegment && row.SegmentContainer.Segment.Properties.ConfirmationLevel == ConfirmationLevel.ApprovedTranslation;
        }
    }
}

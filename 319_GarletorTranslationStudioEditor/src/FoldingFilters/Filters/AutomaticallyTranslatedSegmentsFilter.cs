/*
 * Folding filter in the segment type group that selects segments whose translation origin type
 * equals one of two fixed strings.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
    internal class AutomaticallyTranslatedSegmentsFilter : IFoldingFilterDropDownElement, IFoldingFilter
    {
        public string Id => "FoldingFilter_AutomaticallyTranslatedSegments";
        public string Name => StringResources.FoldingFilterAutomaticallyTranslatedSegments_Name;
        public string GroupId => "FoldingFilterHeaderSegmentTypes";
        public bool Visible => true;
        /// <summary>
        /// The string comparison is ordinal and case-sensitive, so "MT" would not match. A null
        /// origin or a non-segment row returns false.
        /// </summary>
        public bool SetRowVisibility(IRowInfo row)
        {
            return row.IsSegment && row.SegmentContainer.Segment.Properties.TranslationOrigin != null && (row.SegmentContainer.Segment.Properties.TranslationOrigin.OriginType == "mt" || row.SegmentContainer.Segment.Properties.TranslationOrigin.OriginType == "nmt");
        }
    }
}

/*
 * Folding filter in the repetitions group whose row test selects segments marked as repeated.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
    internal class AllRepetitionsFilter : IFoldingFilterDropDownElement, IFoldingFilter
    {
        public string Id => "FoldingFilter_RepetitionsAll";
        public string Name => StringResources.FoldingFilterRepetitionsAll_Name;
        public string GroupId => "FoldingFilterHeaderRepetitions";
        public bool Visible => true;
        /// <summary>
        /// Non-segment rows and segments without a translation origin return false. The origin is
        /// null-checked before IsRepeated is read.
        /// </summary>
        public bool SetRowVisibility(IRowInfo row)
        {
            return row.IsSegment && row.SegmentContainer.Segment.Properties.TranslationOrigin != null && row.SegmentContainer.Segment.Properties.TranslationOrigin.IsRepeated;
        }
    }
}

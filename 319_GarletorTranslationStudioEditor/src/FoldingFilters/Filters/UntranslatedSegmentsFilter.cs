/*
 * A folding filter, listed under the segment-types group, that keeps only segment rows whose
 * confirmation level is Unspecified.
 */
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class UntranslatedSegmentsFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id => "FoldingFilter_NotTranslatedSegments";
		public string Name => StringResources.FoldingFilterNotTranslatedSegments_Name;
		public string GroupId => "FoldingFilterHeaderSegmentTypes";
		public bool Visible => true;

		public bool SetRowVisibility(IRowInfo row)
		{
			// Because && short-circuits, non-segment rows return false before SegmentContainer is
			// read. A segment with any other confirmation level also returns false.
			return row.IsSegment && row.SegmentContainer.Segment.Properties.ConfirmationLevel == ConfirmationLevel.Unspecified;
		}
	}
}

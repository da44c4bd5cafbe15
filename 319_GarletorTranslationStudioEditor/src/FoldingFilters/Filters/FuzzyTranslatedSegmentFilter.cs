/*
 * Folding filter that shows segment rows whose translation origin reports a fuzzy match, meaning a
 * match percent strictly between 0 and 100.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class FuzzyTranslatedSegmentFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_Fuzzy";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterFuzzy_Name;
			}
		}

		public string GroupId
		{
			get
			{
				return "FoldingFilterHeaderSegmentTypes";
			}
		}

		public bool Visible
		{
			get
			{
				return true;
			}
		}

		public bool SetRowVisibility(IRowInfo row)
		{
			if (!row.IsSegment)
			{
				return false;
			}
			// A missing origin hides the row. Both bounds are exclusive, so 0 and 100 fail while
			// 99 passes.
			return row.SegmentContainer.Segment.Properties.TranslationOrigin != null && row.SegmentContainer.Segment.Properties.TranslationOrigin.MatchPercent > 0 && row.SegmentContainer.Segment.Properties.TranslationOrigin.MatchPercent < 100;
		}
	}
}

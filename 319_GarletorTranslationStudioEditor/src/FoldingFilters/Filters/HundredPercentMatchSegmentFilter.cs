/*
 * Folding filter that shows segment rows with exactly a 100 percent match, but only when the
 * origin type is in a fixed list of sources.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class HundredPercentMatchSegmentFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_100PercentMatch";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilter100PercentMatch_Name;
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
			// A null origin, or any percent other than exactly 100, folds the row.
			if (row.IsSegment && row.SegmentContainer.Segment.Properties.TranslationOrigin != null && row.SegmentContainer.Segment.Properties.TranslationOrigin.MatchPercent == 100)
			{
				string originType = row.SegmentContainer.Segment.Properties.TranslationOrigin.OriginType;
				// A full match from any other origin type, such as interactive, is hidden, while a
				// 100 percent origin from tm passes.
				if (originType == "tm" || originType == "nmt" || originType == "mt" || originType == "auto-aligned" || originType == "document-match" || originType == "auto-propagated")
				{
					return true;
				}
				return false;
			}
			return false;
		}
	}
}

/*
 * Folding filter that shows segment rows not marked locked. It is the counterpart of the
 * locked-segments filter in the segment-locking group.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class UnlockedSegmentsFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_UnlockedSegments";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterUnlockedSegments_Name;
			}
		}

		public string GroupId
		{
			get
			{
				return "FoldingFilterHeaderSegmentLocking";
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
			// Non-segment rows fold, so a row is shown only when it is a segment and unlocked.
			return row.IsSegment && !row.SegmentContainer.Segment.Properties.IsLocked;
		}
	}
}

/*
 * Folding filter that shows only segment rows marked locked, grouped under segment locking
 * together with the unlocked filter, which keeps the opposite rows.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class LockedSegmentsFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_LockedSegments";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterLockedSegments_Name;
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
			// Rows that are not segments are folded whatever their lock state.
			return row.IsSegment && row.SegmentContainer.Segment.Properties.IsLocked;
		}
	}
}

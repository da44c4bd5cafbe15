/*
 * Folding filter that shows segment rows whose confirmation level is RejectedSignOff, placed in
 * the review-statuses group of the drop-down.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class RejectedSignOffSegmentsFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_RejectedSignOffSegments";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterRejectedSignOffSegments_Name;
			}
		}

		public string GroupId
		{
			get
			{
				return "FoldingFilterHeaderSegmentReviewStatuses";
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
			// Non-segment rows are folded, and only this exact level passes; RejectedTranslation
			// segments are hidden.
			return row.IsSegment && row.SegmentContainer.Segment.Properties.ConfirmationLevel == Garletor.Core.Globalization.ConfirmationLevel.RejectedSignOff;
		}
	}
}

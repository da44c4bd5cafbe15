/*
 * Folding filter that shows segment rows whose confirmation level is RejectedTranslation, placed
 * in the review-statuses group beside the sign-off rejection filter.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class RejectedTranslationSegmentsFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_RejectedTranslationSegments";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterRejectedTranslationSegments_Name;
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
			// Non-segment rows fold, and only this exact level passes; RejectedSignOff segments
			// are hidden here.
			return row.IsSegment && row.SegmentContainer.Segment.Properties.ConfirmationLevel == Garletor.Core.Globalization.ConfirmationLevel.RejectedTranslation;
		}
	}
}

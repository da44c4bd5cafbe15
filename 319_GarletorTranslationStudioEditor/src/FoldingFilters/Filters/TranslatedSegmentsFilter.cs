/*
 * Folding filter that shows segment rows whose confirmation level is Translated, listed in the
 * review-statuses group.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class TranslatedSegmentsFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_TranslatedSegments";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterTranslatedSegments_Name;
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
			// Only the exact Translated level passes, so ApprovedTranslation and ApprovedSignOff
			// segments are hidden by this filter.
			return row.IsSegment && row.SegmentContainer.Segment.Properties.ConfirmationLevel == Garletor.Core.Globalization.ConfirmationLevel.Translated;
		}
	}
}

/*
 * Folding filter that shows segment rows not yet confirmed, meaning unspecified, draft or either
 * rejected level.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class UnconfirmedFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_Unconfirmed";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterUnconfirmed_Name;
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
			if (row.IsSegment)
			{
				switch (row.SegmentContainer.Segment.Properties.ConfirmationLevel)
				{
				// Translated and both approved levels count as confirmed and are folded.
				case ConfirmationLevel.Translated:
				case ConfirmationLevel.ApprovedTranslation:
				case ConfirmationLevel.ApprovedSignOff:
					return false;
				case ConfirmationLevel.Unspecified:
				case ConfirmationLevel.Draft:
				case ConfirmationLevel.RejectedTranslation:
				case ConfirmationLevel.RejectedSignOff:
					return true;
				}
			}
			// Reached for non-segment rows and for any confirmation level the switch does not
			// list, so such values fold.
			return false;
		}
	}
}

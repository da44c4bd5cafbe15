/*
 * Folding filter that shows confirmed segment rows whose translation was entered interactively or
 * scored below a full match. A missing translation origin counts as both.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class NewlyTranslatedContentFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_NewTranslations";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterNewTranslations_Name;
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
			// A null origin makes both flags true, so a confirmed segment with no origin is always
			// shown.
			bool isBelowFullMatch = row.SegmentContainer.Segment.Properties.TranslationOrigin == null || row.SegmentContainer.Segment.Properties.TranslationOrigin.MatchPercent < 100;
			bool isInteractive = row.SegmentContainer.Segment.Properties.TranslationOrigin == null || row.SegmentContainer.Segment.Properties.TranslationOrigin.OriginType == "interactive";
			Garletor.Core.Globalization.ConfirmationLevel confirmationLevel = row.SegmentContainer.Segment.Properties.ConfirmationLevel;
			bool isConfirmed = confirmationLevel == Garletor.Core.Globalization.ConfirmationLevel.ApprovedSignOff || confirmationLevel == Garletor.Core.Globalization.ConfirmationLevel.ApprovedTranslation || confirmationLevel == Garletor.Core.Globalization.ConfirmationLevel.Translated;
			// The | operator binds tighter than &&, so this reads as isConfirmed && (isInteractive
			// | isBelowFullMatch). For example, a Translated segment with a 100 percent tm origin
			// fails both flags and is hidden.
			return isConfirmed && isInteractive | isBelowFullMatch;
		}
	}
}

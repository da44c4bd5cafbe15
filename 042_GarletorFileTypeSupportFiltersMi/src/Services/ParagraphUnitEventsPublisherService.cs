/*
 * Publishes a paragraph unit and then the markup content of one of its paragraphs through
 * MarkupDataEventsPublisherService. The unit itself is always published first. Content follows
 * only when SkipContentPublish returns false. The active paragraph comes from
 * ActiveContentParagraphService. The non-empty variant falls back to the source paragraph when the
 * active one holds only whitespace, so the markup content is never published from a blank target.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
	internal partial class ParagraphUnitEventsPublisherService
	{
		private static readonly List<string> SkipContentPublishForParagraphUnitsWithMetaKeys = new List<string>
			                                                                                       {
			                                                                                       	"TableAlternativeTextMetaKey",
			                                                                                       	"numbering"
			                                                                                       };
		private readonly MarkupDataEventsPublisherService _markupDataEventsPublisherService;
		private readonly ActiveContentParagraphService _activeContentParagraphService;

		public ParagraphUnitEventsPublisherService(MarkupDataEventsPublisherService markupDataEventsPublisherService,
			ActiveContentParagraphService activeContentParagraphService)
		{
			_markupDataEventsPublisherService = markupDataEventsPublisherService;
			_activeContentParagraphService = activeContentParagraphService;
		}

		/// <summary>
		/// The unit is published even when content publishing is skipped, because the skip check
		/// runs only inside PublishActiveParagraph.
		/// </summary>
		public virtual void PublishParagraphUnitAndActiveParagraph(IParagraphUnit paragraphUnit)
		{
			PublishParagraphUnit(paragraphUnit);
			PublishActiveParagraph(paragraphUnit);
		}

		public virtual void PublishActiveParagraph(IParagraphUnit paragraphUnit)
		{
			// A skipped unit publishes no content here, but a caller that goes through
			// PublishParagraphUnitAndActiveParagraph has already published the unit itself.
			if (SkipContentPublish(paragraphUnit)) return;
			IParagraph activeParagraph = _activeContentParagraphService.GetActiveParagraph(paragraphUnit);
			PublishParagraphMarkupContent(activeParagraph);
		}

		public virtual void PublishParagraphUnitAndNonEmptyActiveParagraph(IParagraphUnit paragraphUnit)
		{
			PublishParagraphUnit(paragraphUnit);
			PublishNonEmptyActiveParagraph(paragraphUnit);
		}

		/// <summary>
		/// Like PublishActiveParagraph, but an active paragraph with no content (a target not
		/// translated) is published from the source, so the paragraph is not written blank.
		/// </summary>
		private void PublishNonEmptyActiveParagraph(IParagraphUnit paragraphUnit)
		{
			if (SkipContentPublish(paragraphUnit)) return;
			IParagraph activeParagraph = _activeContentParagraphService.GetActiveParagraph(paragraphUnit);
			// Emptiness is judged on the trimmed ToString text. For example, a target whose text
			// is "   " counts as empty, and the source paragraph is published in its place.
			if (string.IsNullOrEmpty(activeParagraph.ToString().Trim())) activeParagraph = paragraphUnit.Source;
			PublishParagraphMarkupContent(activeParagraph);
		}

		private void PublishParagraphUnit(IParagraphUnit paragraphUnit)
		{
			_markupDataEventsPublisherService.PublishParagraphUnit(paragraphUnit);
		}

		/// <summary>
		/// All content events for the chosen paragraph come from the markup publisher's
		/// PublishEventsFrom.
		/// </summary>
		private void PublishParagraphMarkupContent(IParagraph paragraph)
		{
			_markupDataEventsPublisherService.PublishEventsFrom(paragraph);
		}
	}
}

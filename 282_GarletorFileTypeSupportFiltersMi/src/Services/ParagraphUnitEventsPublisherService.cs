/*
 * Publishes markup data events for the side of a paragraph unit that the output carries,
 * optionally preceded by the unit's paragraph properties. The plain variants use the active
 * paragraph. The non-empty variant falls back to the source when the target is empty or whitespace
 * only.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class ParagraphUnitEventsPublisherService
    {
        private readonly MarkupDataEventsPublisherService _markupDataEventsPublisherService;
        private readonly ActiveContentParagraphService _activeContentParagraphService;

        public ParagraphUnitEventsPublisherService(MarkupDataEventsPublisherService markupDataEventsPublisherService,
            ActiveContentParagraphService activeContentParagraphService)
        {
            _markupDataEventsPublisherService = markupDataEventsPublisherService;
            _activeContentParagraphService = activeContentParagraphService;
        }

        /// <summary>
        /// Paragraph properties are published before the content events of the paragraph.
        /// </summary>
        public virtual void PublishEventsFromActiveParagraphIncludingProperties(IParagraphUnit paragraphUnit)
        {
            _markupDataEventsPublisherService.PublishParagraphProperties(paragraphUnit);
            PublishEventsFromActiveParagraph(paragraphUnit);
        }

        public virtual void PublishEventsFromActiveParagraph(IParagraphUnit paragraphUnit)
        {
            var paragraph = _activeContentParagraphService.GetActiveParagraph(paragraphUnit);
            _markupDataEventsPublisherService.PublishEventsFrom(paragraph);
        }

        /// <summary>
        /// Same order as the variant above, but an empty target under a target content restriction
        /// is replaced by the source.
        /// </summary>
        public virtual void PublishEventsFromNonEmptyActiveParagraphIncludingProperties(IParagraphUnit paragraphUnit)
        {
            _markupDataEventsPublisherService.PublishParagraphProperties(paragraphUnit);
            PublishEventsFromNonEmptyActiveParagraph(paragraphUnit);
        }

        private void PublishEventsFromNonEmptyActiveParagraph(IParagraphUnit paragraphUnit)
        {
            var paragraph = _activeContentParagraphService.GetNonEmptyActiveParagraph(paragraphUnit);
            _markupDataEventsPublisherService.PublishEventsFrom(paragraph);
        }
    }
}

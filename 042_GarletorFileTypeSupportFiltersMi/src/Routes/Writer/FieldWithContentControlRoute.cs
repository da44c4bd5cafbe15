/*
 * Writes a paragraph unit that holds a field wrapped in a content control. Handle first writes the
 * content-control markup and inner XML, then passes the unit to ParagraphPropertiesConsumer and
 * publishes it as the active paragraph. Only after that, for non-structure units, does it close
 * the paragraph and the content control. Structure units get the opening tags: the content-control
 * start, the sdtContent start and the paragraph start. Non-structure units get the closing tags,
 * unless they sit inside a field with a table sdt or are placeholder paragraphs with translatable
 * content. This order keeps the paragraph's properties and content between its opening and closing
 * tags.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    using System.Linq;
    using Core.Infrastructure.Extensions;
    using Core.Infrastructure.MarkupReader;
    using Core.Routes;
    using Core.Services;
    using Framework.BilingualApi;
    using Infrastructure.Messages;
    using Consumers.Writer;
    using Services;
    using Services.ContentControls;
    internal class FieldWithContentControlRoute : IRoute<FieldWithContentControlParagraphUnitFound>
    {
        private readonly ParagraphPropertiesConsumer _paragraphPropertiesConsumer;
        private readonly ContentControlParagraphWriterService _contentControlParagraphWriterService;
        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;
        private readonly ParagraphUnitEventsPublisherService _eventsPublisherService;

        public FieldWithContentControlRoute(ParagraphPropertiesConsumer paragraphPropertiesConsumer,
            ContentControlParagraphWriterService contentControlParagraphWriterService, ParseStringToEntitiesService parseStringToEntitiesService, ParagraphUnitEventsPublisherService eventsPublisherService)
        {
            _paragraphPropertiesConsumer = paragraphPropertiesConsumer;
            _contentControlParagraphWriterService = contentControlParagraphWriterService;
            _parseStringToEntitiesService = parseStringToEntitiesService;
            _eventsPublisherService = eventsPublisherService;
        }

        public bool CanHandle(FieldWithContentControlParagraphUnitFound paragraphUnitFound)
        {
            return true;
        }

        public void Handle(FieldWithContentControlParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            WriteContentControlParagraph(paragraphUnit);
            _paragraphPropertiesConsumer.Consume(paragraphUnit);
            _eventsPublisherService.PublishActiveParagraph(paragraphUnit);

            // All three conditions must hold for the end tags to be written; a unit that fails any
            // one of them leaves its content control open here.
            if (!paragraphUnit.IsStructure && !IsInsideFieldWithTableSdt(paragraphUnit) && !IsTransPlaceholder(paragraphUnit))
            {
                WriteEndTagsOfContentControl(paragraphUnit);
            }
        }

        private bool IsTransPlaceholder(IParagraphUnit paragraphUnit)
        {
            return paragraphUnit.DefaultContextContainsMetadata("ParagraphForPlaceholderWithTranslatableContent");
        }

        private void WriteContentControlParagraph(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.IsStructure && !IsInsideFieldWithTableSdt(paragraphUnit))
            {
                _contentControlParagraphWriterService.WriteContentControlStartTag(paragraphUnit);
            }

            // Inner XML is written for every unit. For a structure unit it falls between the
            // content-control start tag and the sdtContent start.
            _contentControlParagraphWriterService.WriterInnerXml(paragraphUnit);

            if (paragraphUnit.IsStructure && !IsInsideFieldWithTableSdt(paragraphUnit))
            {
                _contentControlParagraphWriterService.WriteStartSdtContentForBackwardCompatibility(paragraphUnit);
                _contentControlParagraphWriterService.WriteStartParagraph(paragraphUnit);
            }
        }

        /// <summary>
        /// Only the presence of the metadata key is tested, not its value.
        /// </summary>
        private static bool IsInsideFieldWithTableSdt(IParagraphUnit paragraphUnit)
        {
            return paragraphUnit.DefaultContextContainsMetadata("IsInsideFieldWithTableSdtBlockKey");
        }

        private void WriteEndTagsOfContentControl(IParagraphUnit paragraphUnit)
        {
            // The paragraph is closed before the content control, matching the order in which they
            // were opened.
            _contentControlParagraphWriterService.WriteEndParagraph();
            _contentControlParagraphWriterService.WriteContentControlEndTags(paragraphUnit);

            var contentControlInnerXml = paragraphUnit.GetDefaultContextMetadata("ContentControlInnerXml");
            // With no stored inner XML, a single set of content-control end tags is written.
            if (string.IsNullOrEmpty(contentControlInnerXml))
            {
                return;
            }
            
            var entities = _parseStringToEntitiesService.ParseStreamToEntities(contentControlInnerXml);
            // One extra set of end tags is written for each parsed entity named exactly "w:sdt".
            // For example, inner XML with two such entities gives three WriteContentControlEndTags
            // calls in total.
            for (int i = 0; i < entities.Count(e => e.Name == "w:sdt"); i++)
            {
                _contentControlParagraphWriterService.WriteContentControlEndTags(paragraphUnit);
            }
        }
    }
}

/*
 * Writes translated document properties back into the diagram. A paragraph unit qualifies when its
 * default context names a document property type. Its active paragraph text is extracted and
 * stored in the matching field of the current diagram's DocumentProps.
 */
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
    internal class DocumentPropertiesParagraphUnitConsumer : Consumer<ParagraphUnitFound>
    {
        private readonly WriterContext _writerContext;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;
        public DocumentPropertiesParagraphUnitConsumer(WriterContext writerContext, ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _writerContext = writerContext;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        protected override bool CanConsume(ParagraphUnitFound message)
        {
            return message.ParagraphUnit.DefaultContextContainsMetadata(MetadataConstants.DocumentPropertyTypeMetaKey);
        }

        protected override void Consume(ParagraphUnitFound message)
        {
            var pu = message.ParagraphUnit;
            // The metadata value is the property type, compared against the MetadataConstants
            // values in the switch below.
            var documentProperty = pu.GetDefaultContextMetadata(MetadataConstants.DocumentPropertyTypeMetaKey);
            // The text comes from the paragraph's active content through the shared extractor, the
            // same way the other paragraph-unit writers get theirs.
            var text = _paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(pu);
            UpdateDocumentProperty(documentProperty, text);
        }

        private void UpdateDocumentProperty(string propertyName, string targetText)
        {
            // The properties object is read from the writer context's current diagram at each
            // call, so it follows whichever diagram is current at that moment.
            var documentProperties = _writerContext.CurrentDiagram.DocumentProps;
            // Each recognized type sets exactly one property, e.g. the description type sets Desc.
            // A type that matches no case falls through and leaves every property unchanged.
            switch (propertyName)
            {
                case MetadataConstants.DocPropertyTitleTypeMetaValue:
                    documentProperties.Title = targetText;
                    break;
                case MetadataConstants.DocPropertySubjectTypeMetaValue:
                    documentProperties.Subject = targetText;
                    break;
                case MetadataConstants.DocPropertyCreatorTypeMetaValue:
                    documentProperties.Creator = targetText;
                    break;
                case MetadataConstants.DocPropertyManagerTypeMetaValue:
                    documentProperties.Manager = targetText;
                    break;
                case MetadataConstants.DocPropertyCompanyTypeMetaValue:
                    documentProperties.Company = targetText;
                    break;
                case MetadataConstants.DocPropertyCategoryTypeMetaValue:
                    documentProperties.Category = targetText;
                    break;
                case MetadataConstants.DocPropertyKeywordsTypeMetaValue:
                    documentProperties.Keywords = targetText;
                    break;
                case MetadataConstants.DocPropertyDescriptionTypeMetaValue:
                    documentProperties.Desc = targetText;
                    break;
                case MetadataConstants.DocPropertyHyperlinkBaseTypeMetaValue:
                    documentProperties.HyperlinkBase = targetText;
                    break;
            }
        }
    }
}

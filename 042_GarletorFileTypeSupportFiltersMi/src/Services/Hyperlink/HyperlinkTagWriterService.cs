using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink
{
    /// <summary>
    /// The translations of the parts of a hyperlink (address, tooltip) that were offered for
    /// translation as sub-paragraphs of its own.
    /// </summary>
    internal class HyperlinkTagWriterService
    {
        private readonly DocxWriterContext _docxWriterContext;
        private readonly HyperlinkWriterContext _hyperlinkWriterContext;
        private readonly MarkupDataEventsPublisherService _markupDataEventsPublisherService;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;
        private readonly EntityConversionService _entityConversionService;
        private readonly DocxTextConversionService _docxTextConversionService;

        public HyperlinkTagWriterService(DocxWriterContext docxWriterContext, HyperlinkWriterContext hyperlinkWriterContext,
            MarkupDataEventsPublisherService markupDataEventsPublisherService, ParagraphTextConversionService paragraphTextConversionService,
            EntityConversionService entityConversionService, DocxTextConversionService docxTextConversionService)
        {
            _docxWriterContext = docxWriterContext;
            _hyperlinkWriterContext = hyperlinkWriterContext;
            _markupDataEventsPublisherService = markupDataEventsPublisherService;
            _paragraphTextConversionService = paragraphTextConversionService;
            _entityConversionService = entityConversionService;
            _docxTextConversionService = docxTextConversionService;
        }

        public virtual string GetMetadataFromParagraphUnit(IParagraphUnit paragraphUnit, string key)
        {
            return paragraphUnit?.Properties.Contexts == null ? null : paragraphUnit.GetDefaultContextMetadata(key);
        }

        /// <summary>
        /// The translated part of the hyperlink the tag stands for: escaped for an attribute
        /// value, or as text; null when the part was not offered for translation.
        /// </summary>
        public virtual string GetTranslatedPart(IAbstractTag tag, string part, bool forAttribute)
        {
            var paragraphUnitId = tag.TagProperties.GetMetaData(HyperlinkParagraphInfrastructureService.HyperlinkSubParagraphKey + part);
            var paragraphUnit = string.IsNullOrEmpty(paragraphUnitId) ? null : _hyperlinkWriterContext.GetParagraphUnit(paragraphUnitId);
            if (paragraphUnit == null)
            {
                return null;
            }

            var text = _paragraphTextConversionService.BackwardEntityConversionForInstructionText(paragraphUnit);
            return forAttribute ? _docxTextConversionService.ConvertBackwardForAttributeValue(text) : text;
        }

        /// <summary>
        /// The translated address of a hyperlink, written as a URI (its characters escaped where a
        /// URI needs them).
        /// </summary>
        public virtual string GetTranslatedUri(IParagraphUnit addressParagraphUnit)
        {
            var address = _paragraphTextConversionService.BackwardEntityConversionForInstructionText(addressParagraphUnit);
            return _entityConversionService.BackwardUriConversion(address);
        }
    }
}

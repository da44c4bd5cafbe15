using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Gives the text of a paragraph unit's active paragraph (the target when the output replaces
    /// content with the target, else the source), as it is or converted back for the markup.
    /// </summary>
    internal class ParagraphUnitTextExtractor
    {
        private readonly ActiveContentParagraphService _activeContentParagraphService;
        private readonly CommonTextExtractorVisitor _textExtractorVisitor;
        private readonly ITextConversionService _textConversionService;

        public ParagraphUnitTextExtractor(ActiveContentParagraphService activeContentParagraphService,
            CommonTextExtractorVisitor textExtractorVisitor, ITextConversionService textConversionService)
        {
            _activeContentParagraphService = activeContentParagraphService;
            _textExtractorVisitor = textExtractorVisitor;
            _textConversionService = textConversionService;
        }

        public virtual string ExtractTextFromActiveParagraph(IParagraphUnit paragraphUnit)
        {
            return ExtractTextFromParagraph(_activeContentParagraphService.GetActiveParagraph(paragraphUnit));
        }

        public virtual string ExtractTextFromParagraph(IParagraph paragraph)
        {
            return _textExtractorVisitor.ExtractText(paragraph);
        }

        /// <summary>
        /// The text escaped for element content.
        /// </summary>
        public virtual string ExtractBackwardConvertedTextFromParagraph(IParagraph paragraph)
        {
            return _textConversionService.ConvertBackward(ExtractTextFromParagraph(paragraph));
        }

        /// <summary>
        /// The active paragraph's text escaped for an attribute value.
        /// </summary>
        public virtual string ExtractBackwardConvertedTextInAttributeFromActiveParagraph(IParagraphUnit paragraphUnit)
        {
            return _textConversionService.ConvertBackwardForAttributeValue(ExtractTextFromActiveParagraph(paragraphUnit));
        }

        /// <summary>
        /// The active paragraph's text as an escaped address.
        /// </summary>
        public virtual string ExtractUriEscapedTextFromActiveParagraph(IParagraphUnit paragraphUnit)
        {
            return _textConversionService.BackwardUriConversion(ExtractTextFromActiveParagraph(paragraphUnit));
        }
    }
}

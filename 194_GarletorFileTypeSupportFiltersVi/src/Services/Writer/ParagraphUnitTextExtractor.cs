/*
 * Gets plain text from whichever paragraph is active for output. The active-content service picks
 * source or target, then the common text extractor visitor flattens that paragraph to a string.
 */
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Writer
{
    internal class ParagraphUnitTextExtractor
    {
        private readonly ActiveContentParagraphService _activeContentParagraphService;

        private readonly CommonTextExtractorVisitor _commonTextExtractorVisitor;

        public ParagraphUnitTextExtractor(ActiveContentParagraphService activeContentParagraphService, CommonTextExtractorVisitor commonTextExtractorVisitor)
        {
            _activeContentParagraphService = activeContentParagraphService;
            _commonTextExtractorVisitor = commonTextExtractorVisitor;
        }

        /// <summary>
        /// The result follows the content restriction at call time, so the same unit can yield
        /// either source text or target text.
        /// </summary>
        public string ExtractTextFromActiveParagraph(IParagraphUnit paragraphUnit)
        {
            IParagraph activeParagraph = _activeContentParagraphService.GetActiveParagraph(paragraphUnit);
            return _commonTextExtractorVisitor.ExtractText(activeParagraph);
        }
    }
}

/*
 * Adapts PlaceholderTextService to the "nts" formatting type, while the base class drives the
 * processing. This class supplies the formatting name, the test for which style counts as
 * non-translatable, and how a matching tag pair is converted. Both of the last two steps depend on
 * injected collaborators: StyleContext answers the style questions and
 * ConvertTagPairTextToPlaceholderService does the conversion.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class NtsTextService : PlaceholderTextService
    {
        private readonly StyleContext _styleContext;
        private readonly ConvertTagPairTextToPlaceholderService _convertTagPairTextToPlaceholderService;

        public NtsTextService(DocxParserContext docxParserContext, StyleContext styleContext,
            GarletorFrameworkService garletorFrameworkService, FormattingService formattingService,
            ContentFormattingTagNameService contentFormattingTagNameService,
            ConvertTagPairTextToPlaceholderService convertTagPairTextToPlaceholderService)
            : base(docxParserContext, garletorFrameworkService, formattingService, contentFormattingTagNameService)
        {
            _styleContext = styleContext;
            _convertTagPairTextToPlaceholderService = convertTagPairTextToPlaceholderService;
        }

        protected override string FormattingType
        {
            get { return "nts"; }
        }

        /// <summary>
        /// True only for a non-null style id whose style has an nts property that is not set to
        /// true. A style without the property gives false, and so does one whose property is true.
        /// A null id returns false without querying the style context.
        /// </summary>
        protected override bool StyleContainsNonTranslatableProperty(string styleId)
        {
            return (styleId != null) && 
                _styleContext.StyleContainsNtsProperty(styleId) && !_styleContext.StyleContainsNtsPropertyWithTrueValue(styleId);
        }

        /// <summary>
        /// Conversion is delegated with NonTranslatableStyle as the reason to skip the text, so the
        /// converted placeholder records why the text was left out.
        /// </summary>
        protected override void ConvertTagPair(ITagPair elementsContainer)
        {
            _convertTagPairTextToPlaceholderService.ConvertTagPair(elementsContainer,
                                                                   WordFormattingConstants.ReasonToSkipText.NonTranslatableStyle, false);
        }
    }
}

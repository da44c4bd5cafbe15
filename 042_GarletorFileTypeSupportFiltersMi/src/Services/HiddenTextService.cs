/*
 * Specializes the shared placeholder-text handling for hidden formatting. It gives the base class
 * the "hidden" formatting type, a test for which styles count as non-translatable, and a tag-pair
 * conversion tagged with the hidden-text skip reason, while passing the parser, framework,
 * formatting and tag-name services straight to the base constructor.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class HiddenTextService : PlaceholderTextService
    {
        private readonly StyleContext _styleContext;
        private readonly ConvertTagPairTextToPlaceholderService _convertTagPairTextToPlaceholderService;

        public HiddenTextService(DocxParserContext docxParserContext, StyleContext styleContext, 
            GarletorFrameworkService garletorFrameworkService, FormattingService formattingService, ContentFormattingTagNameService contentFormattingTagNameService,
            ConvertTagPairTextToPlaceholderService convertTagPairTextToPlaceholderService)
            : base(docxParserContext, garletorFrameworkService, formattingService, contentFormattingTagNameService)
        {
            _styleContext =  styleContext;
            _convertTagPairTextToPlaceholderService = convertTagPairTextToPlaceholderService;
        }
            
        protected override string FormattingType => "hidden";

        /// <summary>
        /// True only when the style id is non-null, the style declares a hidden property, and that
        /// property is not set to true; a null id returns false without querying the style context.
        /// </summary>
        protected override bool StyleContainsNonTranslatableProperty(string styleId)
        {
            return styleId != null && _styleContext.StyleContainsHiddenProperty(styleId) && !_styleContext.StyleContainsHiddenPropertyWithTrueValue(styleId);
        }

        protected override void ConvertTagPair(ITagPair elementsContainer)
        {
            // Converts the pair's text through the shared conversion service, recording hidden
            // text as the reason the text is skipped.
            _convertTagPairTextToPlaceholderService.ConvertTagPair(elementsContainer, WordFormattingConstants.ReasonToSkipText.HiddenText, false);
        }
    }
}

/*
 * Extracts the default text of a legacy text form field for translation when the w:default element
 * opens. It does so only if the text type stored in the legacy form field parser context is
 * regular. That type is written by the w:type route, so w:type must be processed before w:default
 * for calculated or date/time fields to be skipped.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    internal class TextFormFieldDefaultRoute : IRoute<Entity>
    {
        private readonly LegacyFormFieldParserContext _legacyFormFieldParserContext;
        private readonly LegacyFormFieldExtractorService _legacyFormFieldExtractorService;

        public TextFormFieldDefaultRoute(
            LegacyFormFieldParserContext legacyFormFieldParserContext,
            LegacyFormFieldExtractorService legacyFormFieldExtractorService)
        {
            _legacyFormFieldParserContext = legacyFormFieldParserContext;
            _legacyFormFieldExtractorService = legacyFormFieldExtractorService;
        }

        public bool CanHandle(Entity entity)
        {
            // Any one failing test rejects the entity: a different name, an end tag, or a text
            // type other than exactly "regular". A null text type also fails the comparison.
            if (entity.Name != "w:default" ||
                entity.IsEndTag() ||
                !TextIsExtractable(_legacyFormFieldParserContext.TextType))
            {
                return false;
            }
            
            return true;
        }

        public void Handle(Entity entity)
        {
            // The w:default start tag itself is handed to the extractor service, which does the
            // extraction.
            _legacyFormFieldExtractorService.ExtractDefaultTextForTranslation(entity);
        }

        // Regular text is extractable; Calculated and current date/time are not
        private static bool TextIsExtractable(string type) => type == "regular";
    }
}

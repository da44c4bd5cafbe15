/*
 * Passes the opening w:helpText tag of a legacy form field to the extractor service. It also
 * passes a configuration naming the help-key element type and the help-text context data factory.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    /// <summary>
    /// Offers the help text of a legacy form field (w:helpText) for translation.
    /// </summary>
    internal class HelpKeyTextRoute : IRoute<Entity>
    {
        private readonly LegacyFormFieldExtractorService _legacyFormFieldExtractorService;

        public HelpKeyTextRoute(LegacyFormFieldExtractorService legacyFormFieldExtractorService)
        {
            _legacyFormFieldExtractorService = legacyFormFieldExtractorService;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are skipped, so the extractor runs once per element, on its start tag.
            return entity.Name == "w:helpText" && !entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            // The factory goes in as a method group and is not called here, so context data is
            // made only if the service calls it.
            _legacyFormFieldExtractorService.ExtractHelpTextForTranslation(entity, new LegacyFormFieldExtractorServiceConfiguration
            {
                ElementType = LegacyFormFieldElementType.HelpKey,
                ContextDataFactory = CustomContextDataFactory.CreateFormFieldHelpTextContextData
            });
        }
    }
}

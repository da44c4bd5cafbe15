/*
 * Hands the w:clrSchemeMapping element of the settings part to its consumer. A matching entity is
 * marked handled in the shared parser context and then consumed; any other entity returns at once.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Settings
{
    internal class ColorSchemeMappingRoute
    {
        private readonly DocxParserProcessingContext _docxParserProcessingContext;
        private readonly ColorSchemeMappingConsumer _colorSchemeMappingConsumer;

        public ColorSchemeMappingRoute(DocxParserProcessingContext docxParserProcessingContext, ColorSchemeMappingConsumer colorSchemeMappingConsumer)
        {
            _docxParserProcessingContext = docxParserProcessingContext;
            _colorSchemeMappingConsumer = colorSchemeMappingConsumer;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "w:clrSchemeMapping")
            {
                return;
            }

            // Marking the entity handled first records the claim even if the consumer reads
            // further data from the entity.
            _docxParserProcessingContext.SetEntityHandled();
            _colorSchemeMappingConsumer.Consume(entity);
        }
    }
}

/*
 * Passes the w:clrSchemeMapping element to ColorSchemeMappingConsumer after flagging it as handled
 * in DocxParserContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Settings
{
    internal class ColorSchemeMappingRoute: IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ColorSchemeMappingConsumer _colorSchemeMappingConsumer;

        public ColorSchemeMappingRoute(DocxParserContext docxParserContext, ColorSchemeMappingConsumer colorSchemeMappingConsumer)
        {
            _docxParserContext = docxParserContext;
            _colorSchemeMappingConsumer = colorSchemeMappingConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // The check uses the full prefixed name, so the element is matched only when it has
            // the w: prefix. Start and end tags both match, so the consumer receives each of them.
            return entity.Name == "w:clrSchemeMapping";
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set before the consumer runs.
            _docxParserContext.SetEntityHandled();
            _colorSchemeMappingConsumer.Consume(entity);
        }
    }
}

/*
 * Handles w:rFonts elements during writing. It marks the entity as handled in the shared parser
 * context and then passes it to the styles-fonts consumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class StylesFontsRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly StylesFontsConsumer _stylesFontsConsumer;

        public StylesFontsRoute(DocxParserContext docxParserContext, StylesFontsConsumer stylesFontsConsumer)
        {
            _docxParserContext = docxParserContext;
            _stylesFontsConsumer = stylesFontsConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // Exact, case-sensitive name match; the entity type is not checked, so any entity
            // named w:rFonts is accepted.
            return entity.Name == "w:rFonts";
        }

        public void Handle(Entity entity)
        {
            // The handled mark is set before the consumer runs.
            _docxParserContext.SetEntityHandled();
            _stylesFontsConsumer.Consume(entity);
        }
    }
}

/*
 * Routes each entity named exactly "w:lang", using case-sensitive equality, to
 * ChangeLanguageConsumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class ChangeLanguageRoute : IRoute<Entity>
    {
        private readonly ChangeLanguageConsumer _consumer;
        private readonly DocxParserContext _context;

        public ChangeLanguageRoute(DocxParserContext context, ChangeLanguageConsumer languageConsumer)
        {
            _consumer = languageConsumer;
            _context = context;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:lang";
        }

        public void Handle(Entity entity)
        {
            // The entity is flagged as handled on the DocxParserContext before the consumer
            // receives it. The route itself writes no text.
            _context.SetEntityHandled();
            _consumer.Consume(entity);
        }
    }
}

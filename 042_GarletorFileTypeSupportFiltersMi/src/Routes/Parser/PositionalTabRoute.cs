/*
 * Sends w:ptab positional tab elements to their consumer after flagging them as handled on the
 * shared Word parser context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class PositionalTabRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly PositionalTabConsumer _positionalTabConsumer;

        public PositionalTabRoute(DocxParserContext context, PositionalTabConsumer positionalTabConsumer)
        {
            _context = context;
            _positionalTabConsumer = positionalTabConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the exact qualified name w:ptab is accepted; the entity type is not checked.
            return entity.Name == "w:ptab";
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set first, then the consumer gets the full entity.
            _context.SetEntityHandled();
            _positionalTabConsumer.Consume(entity);
        }
    }
}

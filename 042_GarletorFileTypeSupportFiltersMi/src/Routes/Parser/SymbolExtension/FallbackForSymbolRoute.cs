/*
 * Passes each mc:Fallback tag, start or end, to FallbackForSymExConsumer and does nothing else.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.SymbolExtension
{
    internal class FallbackForSymbolRoute : IRoute<Entity>
    {
        private readonly FallbackForSymExConsumer _consumer;

        public FallbackForSymbolRoute(FallbackForSymExConsumer consumer)
        {
            _consumer = consumer;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "mc:Fallback";
        }

        public void Handle(Entity entity)
        {
            // This method does not mark the entity handled, so WordDispatchRoute treats it as
            // handled only if the consumer or another matching route sets the flag.
            _consumer.Consume(entity);
        }
    }
}

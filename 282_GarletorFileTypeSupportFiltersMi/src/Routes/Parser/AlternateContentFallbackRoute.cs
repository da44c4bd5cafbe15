/*
 * Forwards only markup-compatibility fallback entities to the fallback consumer and ignores all
 * others.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    using Consumers.Parser;
    using Infrastructure.MarkupReader;

    internal class AlternateContentFallbackRoute
    {
        private readonly AlternateContentFallbackConsumer _alternateContentFallbackConsumer;

        public AlternateContentFallbackRoute(AlternateContentFallbackConsumer alternateContentFallbackConsumer)
        {
            _alternateContentFallbackConsumer = alternateContentFallbackConsumer;
        }

        public void Handle(Entity entity)
        {
            // The match on the mc:Fallback name is exact and case-sensitive. A null entity throws
            // here when Name is read.
            if(entity.Name != "mc:Fallback")
            {
                return;
            }

            _alternateContentFallbackConsumer.Consume(entity);
        }
    }
}

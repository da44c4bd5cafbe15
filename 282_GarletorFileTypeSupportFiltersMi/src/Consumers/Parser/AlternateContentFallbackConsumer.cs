/*
 * Keeps a flag in the shared IllustrationParserProcessingContext telling whether parsing is
 * currently between a start and an end tag of the element this consumer is attached to.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser
{
    internal class AlternateContentFallbackConsumer 
    {
        private readonly IllustrationParserProcessingContext _illustrationParserProcessingContext;

        public AlternateContentFallbackConsumer(IllustrationParserProcessingContext illustrationParserProcessingContext)
        {
            _illustrationParserProcessingContext = illustrationParserProcessingContext;
        }

        /// <summary>
        /// Empty tags and other entity types leave the flag unchanged. Because the flag is a single
        /// boolean rather than a depth count, any end tag clears it no matter how many start tags
        /// came before.
        /// </summary>
        public virtual void Consume(Entity entity)
        {
            if (entity.EntityType == EntityType.StartTag)
            {
                _illustrationParserProcessingContext.SetAlternateContentFallbackFound(true);
            }

            if (entity.EntityType == EntityType.EndTag)
            {
                _illustrationParserProcessingContext.SetAlternateContentFallbackFound(false);
            }
        }
    }
}

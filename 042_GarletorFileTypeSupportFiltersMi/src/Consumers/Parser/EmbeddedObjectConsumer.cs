/*
 * Drives illustration parsing for an embedded object element. A start tag opens a new illustration
 * and returns at once. Any other entity, not only an end tag, closes the illustration and has the
 * placeholder factory render the most recently processed one.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class EmbeddedObjectConsumer
    {
        private readonly IllustrationParserService _illustrationParserService;

        private readonly IllustrationPlaceholderFactory _illustrationPlaceholderFactory;

        private readonly IllustrationParserContext _illustrationParserContext;

        public EmbeddedObjectConsumer(
            IllustrationParserService illustrationParserService,
            IllustrationPlaceholderFactory illustrationPlaceholderFactory,
            IllustrationParserContext illustrationParserContext)
        {
            _illustrationParserService = illustrationParserService;
            _illustrationPlaceholderFactory = illustrationPlaceholderFactory;
            _illustrationParserContext = illustrationParserContext;
        }

        public void Consume(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _illustrationParserService.StartNewIllustration(entity);
                return;
            }

            _illustrationParserService.CloseIllustration(entity);
            // This assumes CloseIllustration left at least one processed illustration, since Last
            // throws when the list is empty.
            _illustrationPlaceholderFactory.DisplayIllustrationContent(
                _illustrationParserContext.ProcessedIllustrations.Last());
        }
    }
}

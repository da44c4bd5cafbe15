/*
 * Drives illustration parsing for a drawing element. Its start tag opens a new illustration
 * through the illustration parser service. Its end tag closes that illustration and has the
 * placeholder factory render the most recently processed one. Entities that are neither start nor
 * end tags are ignored.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class DrawingConsumer
    {
        private readonly IllustrationParserService _illustrationService;
        private readonly IllustrationPlaceholderFactory _illustrationPlaceholderFactory;
        private readonly IllustrationParserContext _illustrationParserContext;

        public DrawingConsumer(
            IllustrationParserService illustrationService,
            IllustrationPlaceholderFactory illustrationPlaceholderFactory,
            IllustrationParserContext illustrationParserContext)
        {
            _illustrationService = illustrationService;
            _illustrationPlaceholderFactory = illustrationPlaceholderFactory;
            _illustrationParserContext = illustrationParserContext;
        }

        public void Consume(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _illustrationService.StartNewIllustration(entity);
            }

            if (entity.IsEndTag())
            {
                _illustrationService.CloseIllustration(entity);
                // This relies on CloseIllustration having left at least one entry in
                // ProcessedIllustrations, since Last throws on an empty sequence. The last entry
                // is taken to be the illustration just closed.
                _illustrationPlaceholderFactory.DisplayIllustrationContent(
                    _illustrationParserContext.ProcessedIllustrations.Last());
            }
        }
    }
}

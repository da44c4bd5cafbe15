/*
 * Drives a picture illustration through the parser service and shows the finished result. A start
 * tag begins a new illustration from the entity. The matching end tag closes it and then hands the
 * most recently processed illustration to the placeholder factory for display. Only IsStartTag and
 * IsEndTag are tested, with no separate empty-tag branch as in the group and shape consumers.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class OldPictureConsumer
    {
        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly IllustrationParserService _illustrationParserService;
        private readonly IllustrationPlaceholderFactory _illustrationPlaceholderFactory;

        public OldPictureConsumer(IllustrationParserService illustrationParserService,
            IllustrationPlaceholderFactory illustrationPlaceholderFactory, IllustrationParserContext illustrationParserContext)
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
            }
            if (entity.IsEndTag())
            {
                _illustrationParserService.CloseIllustration(entity);
                // The displayed item is the last entry in the context's ProcessedIllustrations,
                // read after CloseIllustration has run; Enumerable.Last throws
                // InvalidOperationException if that collection is empty.
                _illustrationPlaceholderFactory.DisplayIllustrationContent(_illustrationParserContext.ProcessedIllustrations.Last());
            }
        }
    }
}

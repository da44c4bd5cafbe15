/*
 * Starts a Picture illustration on a start tag and ends it on the matching end tag, both through
 * the shared IllustrationParserService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class PictureConsumer
    {
        private readonly IllustrationParserService _illustrationParserService;

        public PictureConsumer(IllustrationParserService illustrationParserService)
        {
            _illustrationParserService = illustrationParserService;
        }

        public virtual void Consume(Entity entity)
        {
            // Only StartTag and EndTag are handled, so a self-closing picture element triggers
            // neither step.
            if (entity.EntityType == EntityType.StartTag)
            {
                _illustrationParserService.PerformIllustrationStartedSteps(IllustrationType.Picture);
            }
            if (entity.EntityType == EntityType.EndTag)
            {
                _illustrationParserService.PerformIllustrationEndedSteps();
            }
        }
    }
}

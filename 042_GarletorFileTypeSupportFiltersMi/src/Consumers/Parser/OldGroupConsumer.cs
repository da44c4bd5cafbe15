/*
 * Marks the start and end of a group illustration, typed Group2007, through the shared
 * IllustrationParserService. Opening tags run the service's started steps and then property
 * extraction, and closing tags run its ended steps.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class OldGroupConsumer
    {
        private readonly IllustrationParserService _illustrationParserService;

        public OldGroupConsumer(IllustrationParserService illustrationParserService)
        {
            _illustrationParserService = illustrationParserService;
        }

        public virtual void Consume(Entity entity)
        {
            // Started steps run before the properties are extracted from this same entity.
            if (entity.EntityType == EntityType.StartTag || entity.EntityType == EntityType.EmptyTag)
            {
                _illustrationParserService.PerformIllustrationStartedSteps(IllustrationType.Group2007);
                _illustrationParserService.ExtractOldIllustrationProperties(entity);
            }
            // An empty tag matches both branches, so a self-closing group is started and ended in
            // a single call.
            if (entity.EntityType == EntityType.EndTag || entity.EntityType == EntityType.EmptyTag)
            {
                _illustrationParserService.PerformIllustrationEndedSteps();
            }
        }
    }
}

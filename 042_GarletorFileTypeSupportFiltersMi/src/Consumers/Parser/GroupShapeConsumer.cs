/*
 * Marks the bounds of a group shape illustration. A start tag runs the illustration service's
 * started steps with the Group2007 type, and an end tag runs its ended steps. Other entity types,
 * such as empty tags, do nothing, so a self-closing element opens and closes nothing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class GroupShapeConsumer
    {
        private readonly
            IllustrationParserService _illustrationParserService;

        public GroupShapeConsumer(IllustrationParserService illustrationParserService)
        {
            _illustrationParserService = illustrationParserService;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.EntityType == EntityType.StartTag)
            {
                _illustrationParserService.PerformIllustrationStartedSteps(IllustrationType.Group2007);
            }
            if (entity.EntityType == EntityType.EndTag)
            {
                _illustrationParserService.PerformIllustrationEndedSteps();
            }
        }
    }
}

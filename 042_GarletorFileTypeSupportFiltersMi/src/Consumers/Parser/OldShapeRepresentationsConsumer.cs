/*
 * Handles a shape representation element the same way as a shape, starting and ending an
 * illustration through the shared parser service. Opening tags (start or empty) run the started
 * steps with a type chosen from scope and then extract the entity's properties. Closing tags (end
 * or empty) run the ended steps, so an empty tag does both, in that order.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class OldShapeRepresentationsConsumer
    {
        private readonly IllustrationParserService _illustrationParserService;
        private readonly EntityScopeContext _entityScopeContext;

        public OldShapeRepresentationsConsumer(IllustrationParserService illustrationParserService, EntityScopeContext entityScopeContext)
        {
            _illustrationParserService = illustrationParserService;
            _entityScopeContext = entityScopeContext;
        }

        public virtual void Consume(Entity entity)
        {
            // Properties are extracted only after the started steps for the same entity have run.
            if (entity.EntityType == EntityType.StartTag || entity.EntityType == EntityType.EmptyTag)
            {
                _illustrationParserService.PerformIllustrationStartedSteps(GetIllustrationType());
                _illustrationParserService.ExtractOldIllustrationProperties(entity);
            }
            if (entity.EntityType == EntityType.EndTag || entity.EntityType == EntityType.EmptyTag)
            {
                _illustrationParserService.PerformIllustrationEndedSteps();
            }
        }

        /// <summary>
        /// The scope context decides the type: a non-null PreviousScope("w:object") gives
        /// EmbeddedObject, and null gives Shape2007. For example, a representation that appears
        /// inside a w:object element is recorded as an embedded object.
        /// </summary>
        private IllustrationType GetIllustrationType()
        {
            if (_entityScopeContext.PreviousScope("w:object") == null)
            {
                return IllustrationType.Shape2007;
            }
            return IllustrationType.EmbeddedObject;
        }
    }
}

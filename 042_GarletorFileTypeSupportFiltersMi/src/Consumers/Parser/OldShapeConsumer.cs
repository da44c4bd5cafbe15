/*
 * Starts and ends a shape illustration through the parser service, choosing its type from the
 * surrounding scopes. Start and empty tags run the started steps with that type and then extract
 * properties from the entity. End and empty tags run the ended steps, so a self-closing shape
 * opens and closes in one call.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class OldShapeConsumer
    {
        private readonly IllustrationParserService _illustrationParserService;

        private readonly EntityScopeContext _entityScopeContext;

        public OldShapeConsumer(IllustrationParserService illustrationParserService, EntityScopeContext entityScopeContext)
        {
            _illustrationParserService = illustrationParserService;
            _entityScopeContext = entityScopeContext;
        }

        public virtual void Consume(Entity entity)
        {
            // The type is worked out again on each opening tag, from the scope state at that
            // moment.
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
        /// Returns EmbeddedObject when a "w:object" scope comes back from PreviousScope, and
        /// Shape2007 when the lookup returns null. A shape nested in a w:object element is
        /// therefore typed EmbeddedObject, while a shape standing directly in a paragraph run
        /// becomes Shape2007.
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

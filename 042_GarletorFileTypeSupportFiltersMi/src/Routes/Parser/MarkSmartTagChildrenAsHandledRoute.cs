/*
 * Marks entities handled while EntityScopeContext.PreviousScope finds a smart tag scope, whatever
 * the entity's own name or type. CanHandle ignores its argument and depends only on that scope
 * state, so its answer changes as scopes are entered and left.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class MarkSmartTagChildrenAsHandledRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _parserContextcontext;
        private readonly EntityScopeContext _entityScopeContext;

        public MarkSmartTagChildrenAsHandledRoute(DocxParserContext parserContext, EntityScopeContext entityScopeContext)
        {
            _parserContextcontext = parserContext;
            _entityScopeContext = entityScopeContext;
        }

        public bool CanHandle(Entity entity)
        {
            // A null result means no smart tag scope was found, and the route declines the entity.
            var smartTag = _entityScopeContext.PreviousScope(EntityName.SmartTag);
            return smartTag != null;
        }

        public void Handle(Entity entity)
        {
            _parserContextcontext.SetEntityHandled();
        }
    }
}

/*
 * Flags every entity found within a w:styles scope as handled in DocxParserContext, without
 * reading it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Style
{
    internal class MarkStylesChildrenAsHandledRoute:IRoute<Entity>
    {
        private readonly DocxParserContext _parserContextcontext;
        private readonly EntityScopeContext _entityScopeContext;

        public MarkStylesChildrenAsHandledRoute(DocxParserContext parserContext, EntityScopeContext entityScopeContext)
        {
            _parserContextcontext = parserContext;
            _entityScopeContext = entityScopeContext;
        }

        public bool CanHandle(Entity entity)
        {
            // The test is only whether EntityScopeContext.PreviousScope finds a w:styles scope.
            // The entity's own name and type are not checked, so any entity inside that scope
            // qualifies.
            return _entityScopeContext.PreviousScope("w:styles") != null;
        }

        public void Handle(Entity entity)
        {
            _parserContextcontext.SetEntityHandled();
        }
    }
}

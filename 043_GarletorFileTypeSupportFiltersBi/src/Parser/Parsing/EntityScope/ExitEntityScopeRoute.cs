/*
 * Pops the innermost scope from the shared scope stack for every collection end tag, as the
 * counterpart of EnterEntityScopeRoute.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope
{
    //EntityScope/c*/e()
    internal class ExitEntityScopeRoute : FilterRoute<MifEntity>
    {
        private readonly EntityScopeContext _scopeContext;

        public ExitEntityScopeRoute(EntityScopeContext scopeContext)
        {
            _scopeContext = scopeContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // EntityScopeContext throws if an end tag arrives when no scope is open.
            return message.Type == EntityType.CollectionEndTag;
        }

        protected override void Handle(MifEntity message)
        {
            _scopeContext.Process(message);
        }
    }
}

/*
 * Pushes every collection start tag onto the shared scope stack, so routes that later read the
 * current or parent scope see the newly opened collection.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope
{
    //EntityScope/c*
    internal class EnterEntityScopeRoute : FilterRoute<MifEntity>
    {
        private readonly EntityScopeContext _scopeContext;

        public EnterEntityScopeRoute(EntityScopeContext scopeContext)
        {
            _scopeContext = scopeContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Only start tags match; ExitEntityScopeRoute does the matching pop.
            return message.Type == EntityType.CollectionStartTag;
        }

        protected override void Handle(MifEntity message)
        {
            _scopeContext.Process(message);
        }
    }
}

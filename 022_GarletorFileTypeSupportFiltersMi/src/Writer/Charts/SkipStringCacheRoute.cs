/*
 * Drops chart string cache content from the output: the strCache entity and every entity with
 * strCache among its parents are marked handled without being written.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Charts
{
    internal class SkipStringCacheRoute : IRoute<Entity>
    {
        private readonly Core.Context.EntityScopeContext _entityScopeContext;
        private readonly Core.Context.DispatchContext _dispatchContext;

        public SkipStringCacheRoute(Core.Context.EntityScopeContext entityScopeContext, Core.Context.DispatchContext dispatchContext)
        {
            _entityScopeContext = entityScopeContext;
            _dispatchContext = dispatchContext;
        }

        public bool CanHandle(Entity entity)
        {
            // The first test matches the strCache entity itself; the second matches everything
            // nested inside it.
            return entity.LocalNameIs("strCache") || _entityScopeContext.HasSequenceInParents("strCache");
        }

        public void Handle(Entity entity)
        {
            // Nothing is written, so marking the entity handled is what removes it from the
            // output.
            _dispatchContext.SetEntityHandled();
        }
    }
}

using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common
{
    /// <summary>
    /// Keeps the entity scope: registered ahead of the routes that read it, it opens an element's
    /// scope once its start tag has been handled and closes it before its end tag is, so the
    /// routes see a tag among its parents and the content inside it in its scope. Scopes are named
    /// by the given selector (the qualified or the local name).
    /// </summary>
    internal class ScopeContextRoute : IRoute<Entity>
    {
        private readonly Func<Entity, string> _scopeName;
        private readonly EntityScopeContext _entityScopeContext;

        public ScopeContextRoute(Func<Entity, string> scopeName, EntityScopeContext entityScopeContext)
        {
            _scopeName = scopeName;
            _entityScopeContext = entityScopeContext;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            _entityScopeContext.OpenStartedScope();

            switch (entity.EntityType)
            {
                case EntityType.StartTag:
                    _entityScopeContext.StartScope(_scopeName(entity), entity);
                    break;
                case EntityType.EndTag:
                    _entityScopeContext.CloseScope();
                    break;
            }
        }
    }
}

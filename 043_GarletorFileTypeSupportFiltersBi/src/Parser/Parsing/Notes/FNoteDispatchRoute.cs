/*
 * Dispatches the entities of a footnote whose parent scope is Notes. When an FNote collection
 * opens or closes in that scope, it passes the tag type and itself to the active-routes provider.
 * Its child routes then handle the footnote's ID, attach each of its Para collections to the
 * footnote, and hand the paragraph contents to ParaDispatchRoute.
 */
using System;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.MifPara;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Notes
{
    internal class FNoteDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly ActiveRoutesConfigurationProvider _routesProvider;
        private readonly EntityScopeContext _scopeContext;
        private readonly IComponentContext _diContainer;

        public FNoteDispatchRoute(
            IComponentContext diContainer,
            ActiveRoutesConfigurationProvider routesProvider,
            EntityScopeContext scopeContext)
            : base(diContainer)
        {
            _routesProvider = routesProvider;
            _scopeContext = scopeContext;
            _diContainer = diContainer;
        }

        protected override void RegisterRoutes()
        {
            // The dispatcher adds itself to its own route list, so it remains active while the
            // footnote's child routes run.
            AddRoute(this);
            AddRoute(_diContainer.Resolve<FNoteInnerEntities>());
            AddRoute(_diContainer.Resolve<ParaInFNoteRoute>());
            AddRoute(_diContainer.Resolve<ParaDispatchRoute>());
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Both scope names must match, so an FNote under any other parent is not taken here.
            // Leaf entities are never taken by this check.
            return (_scopeContext.ParentScope.Name == "Notes") && (_scopeContext.CurrentScope.Name == "FNote") &&
                (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag);
        }

        protected override void Handle(MifEntity message)
        {
            _routesProvider.Process(message.Type, this);
        }
    }
}

/*
 * Sets up the writer's version of the font catalog dispatch route. It registers routes in a fixed
 * order: the route itself, then the shared writer routes that modify MIF entities, then the writer
 * font dispatch route, the route for fonts inside the catalog, and finally the route that copies
 * source entities to the target. Every route except the route itself comes from the Autofac
 * container.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.FontCatalog;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.ParsingRoutesForWriter
{
    internal class WriterFontCatalogDispatchRoute : FontCatalogDispatchRoute
    {
        /// <summary>
        /// Kept here because RegisterRoutes resolves routes from the container; the same instance
        /// is also passed to the base constructor.
        /// </summary>
        private readonly IComponentContext _diContainer;
        public WriterFontCatalogDispatchRoute(IComponentContext diContainer,
            EntityScopeContext entityScopeContext,
            ActiveRoutesConfigurationProvider activeRoutesConfigurationProvider)
            : base(diContainer, entityScopeContext, activeRoutesConfigurationProvider)
        {
            _diContainer = diContainer;
        }
        protected override void RegisterRoutes()
        {
            // Adding this instance first puts the catalog route at the head of its own route list.
            this.AddRoute(this);
            var routes = WriterRoutesConfiguration.GetRoutesModifyingMifEntity(_diContainer);
            foreach (var route in routes)
            {
                this.AddRoute(route);
            }

            // Font entities nested in the catalog go to the writer-specific font dispatch route,
            // not its parser base.
            this.AddRoute(_diContainer.Resolve<WriterFontDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<FontInFontCatalogRoute>());
            this.AddRoute(_diContainer.Resolve<CopySourceToTargetRoute>());
        }
    }
}

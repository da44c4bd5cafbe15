/*
 * Sets up the writer's version of the font dispatch route. The route adds itself, then the shared
 * writer routes that modify MIF entities, then routes for a font's inner entities and for the end
 * of a font. CopySourceToTargetRoute comes last, after the more specific routes.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.ParsingRoutesForWriter
{
    internal class WriterFontDispatchRoute : FontAndPgfFontDispatchRoute
    {
        /// <summary>
        /// Used only in RegisterRoutes to resolve the routes that this dispatcher adds.
        /// </summary>
        private readonly IComponentContext _diContainer;
        public WriterFontDispatchRoute(IComponentContext diContainer,
                                       EntityScopeContext entityScopeContext,
                                       ActiveRoutesConfigurationProvider activeRoutesConfigurationProvider)
            : base(diContainer, entityScopeContext, activeRoutesConfigurationProvider)
        {
            _diContainer = diContainer;
        }
        protected override void RegisterRoutes()
        {
            // The route comes first in its own list, ahead of the shared and font-specific routes.
            this.AddRoute(this);
            var routes = WriterRoutesConfiguration.GetRoutesModifyingMifEntity(_diContainer);
            foreach (var route in routes)
            {
                this.AddRoute(route);
            }
            // Inner-entity and end-of-font routes follow the shared modifying routes.
            this.AddRoute(_diContainer.Resolve<FontInnerEntitiesRoute>());
            this.AddRoute(_diContainer.Resolve<EndOfFontRoute>());
            this.AddRoute(_diContainer.Resolve<CopySourceToTargetRoute>());
        }
    }
}

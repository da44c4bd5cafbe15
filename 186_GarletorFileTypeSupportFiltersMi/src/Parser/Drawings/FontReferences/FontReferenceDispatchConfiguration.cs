/*
 * Supplies the route sets used for a fontRef element. FontReferenceDispatcherConfiguration
 * registers ScopeContextRoute, then FontReferenceDispatchRoute, then the general DispatchRoute
 * last. When FontReferenceDispatchRoute handles a fontRef, it passes
 * FontReferenceDispatchConfiguration to ActiveDispatchRoutesService. Its Routes list holds the
 * fontRef routes plus the sRGB, scheme and system colour routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences
{
    internal class FontReferenceDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public FontReferenceDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is resolved on the first call and cached, so later calls return the same
            // instances. Resolving here rather than in the constructor keeps construction from
            // resolving FontReferenceDispatchRoute, which itself depends on this configuration.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<FontReferenceRoute>(),
                _container.Resolve<FontReferenceDispatchRoute>(),
                _container.Resolve<SrgbColorRoute>(),
                _container.Resolve<SchemeColorRoute>(),
                _container.Resolve<SystemColorRoute>()
            });
        }
    }

    internal class FontReferenceDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public FontReferenceDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<FontReferenceDispatchRoute>());

            dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
        }
    }
}

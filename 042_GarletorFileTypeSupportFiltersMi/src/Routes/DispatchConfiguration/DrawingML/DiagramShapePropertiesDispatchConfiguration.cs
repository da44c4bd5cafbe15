/*
 * Lazily resolves and caches three routes for diagram shape properties: the 2D transform dispatch
 * route, a SetEntityHandledRoute, and the shape properties dispatch route.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML
{
    internal class DiagramShapePropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Null until Routes() first runs, then the cached list handed back on every call.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public DiagramShapePropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Unlike the configurations that resolve MarkEntityAsHandledRoute with an array of
                // element names, this one resolves SetEntityHandledRoute with no argument, placed
                // between the transform route and this configuration's own dispatch route.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<Objects2DTransformDispatchRoute>(),
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<DiagramShapePropertiesDispatchRoute>()
                };
            }
            return _routes;
        }
    }
}

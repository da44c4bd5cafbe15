/*
 * Gives the route list for a graphic element: the graphic data dispatch route, the graphic
 * dispatch route, a route resolved with a one-name array, and the complex field batch route. The
 * list is built on the first Routes call and then reused on every later call.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class GraphicDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Core.Infrastructure.MarkupReader.Entity>> _routes;

        public GraphicDispatchConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// A single-entry name list, passed by reference to the resolved route on the first Routes
        /// call; it holds the a:-prefixed graphic data element name.
        /// </summary>
        private readonly string[] _knownEntities = new[]
        {
            "a:graphicData"
        };

        public List<IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            return _routes ?? (_routes = new List<IRoute<Core.Infrastructure.MarkupReader.Entity>>
            {
                _container.Resolve<GraphicDataDispatchRoute>(),
                _container.Resolve<GraphicDispatchRoute>(),
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities),
                _container.Resolve<ComplexFieldBatchRoute>()
            });
        }
    }
}

/*
 * Gives the routes for a single diagram point: the point route, dispatch routes for its property
 * set, text body, extension list and shape properties, a route that marks listed tags as handled,
 * and the point's own dispatch route. The list is resolved on the first Routes call and cached.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML;
using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML
{
    internal class DiagramPointDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// This array is handed to MarkEntityAsHandledRoute as its string array argument. It lists
        /// dgm:spPr, although a shape properties dispatch route is also registered, and dgm:extLst
        /// alongside the extension list dispatch route.
        /// </summary>
        private static readonly string[] KnownEntities = { "dgm:spPr", "dgm:extLst" };
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public DiagramPointDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<DiagramPointRoute>(),
                    _container.Resolve<DiagramPropertySetDispatchRoute>(),
                    _container.Resolve<DiagramTextBodyDispatchRoute>(),
                    _container.Resolve<DiagramPointExtensionListDispatchRoute>(),
                    _container.Resolve<DiagramShapePropertiesDispatchRoute>(),
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities),
                    _container.Resolve<DiagramPointDispatchRoute>()
                };
            }

            return _routes;
        }
    }
}

/*
 * Assembles the route list for a diagram data model: dispatch routes for the connection list,
 * point list and point extension list, a route that marks a fixed set of tag names as handled, and
 * then the data model's own dispatch route and plain route. The list is built from the container
 * on the first Routes call and reused afterwards.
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
    internal class DiagramDataModelDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// These tag names reach MarkEntityAsHandledRoute through the container's two-type Resolve
        /// overload. The list includes dgm:cxnLst, even though a connection list dispatch route is
        /// also in the route list.
        /// </summary>
        private static readonly string[] KnownEntities = { "dgm:cxnLst", "dgm:background", "dgm:whole", "dgm:extLst" };
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public DiagramDataModelDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<DiagramConnectionListDispatchRoute>(),
                    _container.Resolve<DiagramPointListDispatchRoute>(),
                    _container.Resolve<DiagramPointExtensionListDispatchRoute>(),
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities),
                    _container.Resolve<DiagramDataModelDispatchRoute>(),
                    _container.Resolve<DiagramDataModelRoute>()
                };
            }

            return _routes;
        }
    }
}

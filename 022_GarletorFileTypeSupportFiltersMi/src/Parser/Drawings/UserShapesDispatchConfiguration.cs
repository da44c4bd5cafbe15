/*
 * Supplies the route list that UserShapesDispatchRoute passes to ActiveDispatchRoutesService for
 * userShapes elements. The list holds DrawingAnchorRoute and DrawingAnchorDispatchRoute, resolved
 * from the Container once and reused.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class UserShapesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// This is null until Routes first runs. Later calls return the same list instance.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public UserShapesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                // Unlike the other dispatch configurations here, this list does not contain its
                // own dispatch route, UserShapesDispatchRoute.
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<DrawingAnchorRoute>(),
                    _container.Resolve<DrawingAnchorDispatchRoute>()
                };
            }

            return _handlers;
        }
    }
}

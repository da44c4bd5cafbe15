/*
 * Builds, on first request, the route list for this dispatch configuration and hands the same list
 * back on every later call. Eleven routes are resolved from the container: SetEntityHandledRoute
 * comes first, followed by five pairs that each put a route before its matching dispatch route,
 * ending with CanvasRoute and CanvasDispatchRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    /// <summary>
    /// The 'Concrete Product' class
    /// </summary>
    internal class CanvasDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Used only inside Routes, so it must be able to build every listed type by the time of
        /// the first call.
        /// </summary>
        private readonly Container _container;
        public CanvasDispatchConfiguration(Container container)
        {
            _container = container;
        }
        private List<IRoute<Core.Infrastructure.MarkupReader.Entity>> _routes;
        public List<IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            // Null means the list is not built yet. Later calls skip resolution and return the
            // same list object, so any change a caller makes to it shows up in every later call.
            if (_routes == null)
            {
                _routes = new List<IRoute<Core.Infrastructure.MarkupReader.Entity>>()
                {
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<PictureRoute>(),
                    _container.Resolve<PictureDispatchRoute>(),
                    _container.Resolve<ShapeRoute>(),
                    _container.Resolve<ShapeDispatchRoute>(),
                    _container.Resolve<GroupShapeRoute>(),
                    _container.Resolve<GroupShapeDispatchRoute>(),
                    _container.Resolve<GroupRoute>(),
                    _container.Resolve<GroupDispatchRoute>(),
                    _container.Resolve<CanvasRoute>(),
                    _container.Resolve<CanvasDispatchRoute>()
                };
            }
            return _routes;
        }
    }
}

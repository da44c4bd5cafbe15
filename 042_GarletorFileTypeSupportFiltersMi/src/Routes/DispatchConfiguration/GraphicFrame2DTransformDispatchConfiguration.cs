/*
 * Supplies the routes for a graphic frame 2D transform: an object position route, an
 * entity-handled route and the transform dispatch route, resolved from the container in that
 * order. The list is created lazily on the first Routes call, and the same instance is returned
 * afterwards.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class GraphicFrame2DTransformDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Core.Infrastructure.MarkupReader.Entity>> _routes;

        public GraphicFrame2DTransformDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            // The container is asked only while _routes is null, that is, on the first call.
            return _routes ?? (_routes = new List<IRoute<Core.Infrastructure.MarkupReader.Entity>>
            {
                _container.Resolve<ObjectPositionRoute>(),
                _container.Resolve<SetEntityHandledRoute>(),
                _container.Resolve<GraphicFrame2DTransformDispatchRoute>()
            });
        }
    }
}

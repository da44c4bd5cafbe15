/*
 * Builds, on first request, the ordered list of six routes used to dispatch the entities under a
 * graphic frame, taking each route from the shared dependency container and keeping the list for
 * later calls.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class GraphicFrameDispatchConfiguration : Core.Routes.DispatchConfiguration.IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until Routes first runs; after that it holds the list that every call hands back.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public GraphicFrameDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The null test makes construction happen once per instance, so a second call returns
            // the same six-entry list and does not resolve the routes again.
            if (_routes == null)
            {
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<NonVisualDrawingPropertiesDispatchRoute>(),
                    _container.Resolve<NonVisualDrawingPropertiesRoute>(),
                    _container.Resolve<GraphicFrame2DTransformDispatchRoute>(),
                    _container.Resolve<GraphicDataDispatchRoute>(),
                    _container.Resolve<GraphicFrameDispatchRoute>()
                };
            }

            return _routes;
        }
    }
}

/*
 * Provides the nine routes used when dispatching the content of a group shape, covering shapes,
 * non-visual drawing properties, graphic frames and nested group shapes. The list is resolved from
 * the container once, on the first Routes call, and cached.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class GroupShapeDispatchConfiguration : Core.Routes.DispatchConfiguration.IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Lazily filled cache; null means Routes has not run yet on this instance.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public GroupShapeDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Unlike the group configuration, this list places the group shape dispatch route
                // before its plain route and includes no picture routes.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<ShapeRoute>(),
                    _container.Resolve<ShapeDispatchRoute>(),
                    _container.Resolve<NonVisualDrawingPropertiesDispatchRoute>(),
                    _container.Resolve<NonVisualDrawingPropertiesRoute>(),
                    _container.Resolve<GraphicFrameRoute>(),
                    _container.Resolve<GraphicFrameDispatchRoute>(),
                    _container.Resolve<GroupShapeDispatchRoute>(),
                    _container.Resolve<GroupShapeRoute>()
                };
            }

            return _routes;
        }
    }
}

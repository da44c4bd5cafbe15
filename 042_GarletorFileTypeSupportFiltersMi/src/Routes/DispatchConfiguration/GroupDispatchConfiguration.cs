/*
 * Assembles the routes for dispatching the children of a group: fourteen routes covering pictures,
 * shapes, nested groups, group shapes and graphic frames. They are resolved from the container the
 * first time Routes is called and reused afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class GroupDispatchConfiguration : Core.Routes.DispatchConfiguration.IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Stays null until the first call to Routes, then caches the resolved list.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public GroupDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Most route kinds appear twice, once as a route and once as its dispatch route.
                // The list keeps the order written here, starting with SetEntityHandledRoute.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<NonVisualDrawingPropertiesDispatchRoute>(),
                    _container.Resolve<NonVisualDrawingPropertiesRoute>(),
                    _container.Resolve<PictureRoute>(),
                    _container.Resolve<PictureDispatchRoute>(),
                    _container.Resolve<ShapeRoute>(),
                    _container.Resolve<ShapeDispatchRoute>(),
                    _container.Resolve<ShapeGroupPropertiesDispatchRoute>(),
                    _container.Resolve<GroupShapeRoute>(),
                    _container.Resolve<GroupShapeDispatchRoute>(),
                    _container.Resolve<GroupRoute>(),
                    _container.Resolve<GroupDispatchRoute>(),
                    _container.Resolve<GraphicFrameRoute>(),
                    _container.Resolve<GraphicFrameDispatchRoute>()
                };
            }

            // The cached instance itself is returned, so any change a caller makes to it is seen
            // by every later caller of this configuration.
            return _routes;
        }
    }
}

/*
 * Lists the routes active inside a grpSp element. These cover group open and close, dispatch into
 * the group's properties and non-visual properties, and dispatch and state routes for shapes,
 * pictures, graphic frames and alternate content. GroupDispatchRoute is in its own list, so a
 * grpSp nested inside a group again selects this same set. The list is resolved on the first
 * Routes call and reused after that.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class GroupDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private List<IRoute<Entity>> _handlers;
        private readonly Container _container;

        public GroupDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                // For shapes and pictures the dispatch route comes before the state route. For
                // graphic frames the order is reversed, with GraphicFrameRoute listed before
                // GraphicFrameDispatchRoute.
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<GroupDispatchRoute>(),
                    _container.Resolve<GroupRoute>(),
                    _container.Resolve<GroupPropertiesDispatchRoute>(),
                    _container.Resolve<GroupNonVisualPropertiesDispatchRoute>(),
                    _container.Resolve<ShapeDispatchRoute>(),
                    _container.Resolve<ShapeRoute>(),
                    _container.Resolve<PictureDispatchRoute>(),
                    _container.Resolve<PictureRoute>(),
                    _container.Resolve<GraphicFrameRoute>(),
                    _container.Resolve<AlternateContentDispatchRoute>(),
                    _container.Resolve<GraphicFrameDispatchRoute>(),
                };
            }

            return _handlers;
        }
    }
}

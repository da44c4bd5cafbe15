/*
 * Supplies the routes that are active inside a grpSp element: those for nested groups, group and
 * non-visual group properties, shapes, graphic frames, pictures and alternate content.
 * GroupDispatchRoute hands this configuration to ActiveDispatchRoutesService.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class GroupDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public GroupDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                // GroupDispatchRoute is itself in the list, so a group nested in a group is
                // dispatched with this same configuration. That route also takes this
                // configuration in its constructor, which is why the list is built on the first
                // call and not in the constructor.
                _handlers = new List<IRoute<Entity>>
                {
                    // Inner illustrations routes
                    _container.Resolve<GroupDispatchRoute>(),
                    _container.Resolve<GroupRoute>(),
                    _container.Resolve<GroupPropertiesDispatchRoute>(),
                    _container.Resolve<NonVisualGroupPropertiesDispatchRoute>(),
                    _container.Resolve<ShapeDispatchRoute>(),
                    _container.Resolve<ShapeRoute>(),
                    _container.Resolve<GraphicFrameRoute>(),
                    _container.Resolve<GraphicFrameDispatchRoute>(),
                    _container.Resolve<PictureDispatchRoute>(),
                    _container.Resolve<PictureRoute>(),
                    _container.Resolve<AlternateContentDispatchRoute>()
                };
            }

            return _handlers;
        }
    }
}

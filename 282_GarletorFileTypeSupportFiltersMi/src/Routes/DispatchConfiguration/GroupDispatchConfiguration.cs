/*
 * Builds, on first request, the ordered handler list for group content and caches it in the
 * instance. It starts with the handled-flag route and adds route pairs for non-visual drawing
 * properties, pictures, shapes and shape groups, plus a shape-group properties dispatch route and
 * the group route. It ends with the group dispatch route. Unlike the canvas list, it has no canvas
 * routes and adds the non-visual and shape-group properties entries.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class GroupDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<Action<Entity>> _routes;

        public GroupDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // Returning the stored list keeps one set of resolved routes, so all callers share the
            // same list object.
            if (_routes != null) return _routes;

            _routes = new List<Action<Entity>>
            {
                //Set or un-set entity handled property
                _container.Resolve<SetEntityHandledRoute>().Handle,
                //Non visual drawing properties
                _container.Resolve<NonVisualDrawingPropertiesDispatchRoute>().Handle,
                _container.Resolve<NonVisualDrawingPropertiesRoute>().Handle,
                //Picture
                _container.Resolve<PictureRoute>().Handle,
                _container.Resolve<PictureDispatchRoute>().Handle,
                //Shape
                _container.Resolve<ShapeRoute>().Handle,
                _container.Resolve<ShapeDispatchRoute>().Handle,
                //Shape group properties
                _container.Resolve<ShapeGroupPropertiesDispatchRoute>().Handle,
                //Shape group
                _container.Resolve<GroupShapeRoute>().Handle,
                _container.Resolve<GroupShapeDispatchRoute>().Handle,
                //Group
                _container.Resolve<GroupRoute>().Handle,
                //Defered until all child entities are processed
                _container.Resolve<GroupDispatchRoute>().Handle
            };
            return _routes;
        }
    }
}

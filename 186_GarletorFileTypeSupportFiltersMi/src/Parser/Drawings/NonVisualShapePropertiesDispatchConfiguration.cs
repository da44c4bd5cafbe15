/*
 * Supplies the routes used inside a shape's non-visual properties element: the shape-properties
 * route itself, drawing properties, text box detection from cNvSpPr, placeholder shapes and
 * hyperlinks. They are resolved once from the container and then cached.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class NonVisualShapePropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public NonVisualShapePropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // On the first call the container resolves each route and the list is stored, so every
            // later call returns that same instance.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<NonVisualShapePropertiesDispatchRoute>(),
                _container.Resolve<NonVisualDrawingPropertiesRoute>(),
				_container.Resolve<NonVisualShapeDrawingPropertiesRoute>(),
				_container.Resolve<PlaceholderShapeRoute>(),
                _container.Resolve<HyperlinkRoute>()
            });
        }
    }
}

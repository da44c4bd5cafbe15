/*
 * Supplies the routes used inside a picture's non-visual properties element: the
 * picture-properties route itself, drawing properties, placeholder shape detection and hyperlinks.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class NonVisualPicturePropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public NonVisualPicturePropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The routes are resolved from the container on the first call only, and the cached
            // list is returned afterwards. Order is kept as listed here.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<NonVisualPicturePropertiesDispatchRoute>(),
                _container.Resolve<NonVisualDrawingPropertiesRoute>(),
                _container.Resolve<PlaceholderShapeRoute>(),
				_container.Resolve<HyperlinkRoute>()
            });
        }
    }
}

/*
 * Supplies the routes used inside a pic element: the picture route itself, PictureRoute, the
 * picture non-visual properties route and the shape properties route. They are resolved once from
 * the container.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class PictureDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public PictureDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is built and stored on the first call and reused afterwards. Resolving
            // lazily lets this configuration be created before PictureDispatchRoute, which depends
            // on it.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<PictureDispatchRoute>(),
                _container.Resolve<PictureRoute>(),
                _container.Resolve<NonVisualPicturePropertiesDispatchRoute>(),
                _container.Resolve<ShapePropertiesDispatchRoute>()
            });
        }
    }
}

/*
 * Supplies the routes for a picture's non-visual properties, created from the container on the
 * first call and cached for every later call.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class PictureNonVisualPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public PictureNonVisualPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers != null)
                return _handlers;

            // Lists its own dispatch route first, followed by DrawingNonVisualPropertiesRoute and
            // DrawingHyperlinkRoute. Resolving lazily lets
            // PictureNonVisualPropertiesDispatchRoute, which needs this configuration in its
            // constructor, be part of the list.
            _handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<PictureNonVisualPropertiesDispatchRoute>(),
                _container.Resolve<DrawingNonVisualPropertiesRoute>(),
                _container.Resolve<DrawingHyperlinkRoute>()
            };
            
            return _handlers;
        }
    }
}

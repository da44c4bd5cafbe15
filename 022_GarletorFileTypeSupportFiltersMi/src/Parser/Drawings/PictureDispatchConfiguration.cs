/*
 * Supplies the routes used inside a picture element, building the list from the container on the
 * first request and returning that same list afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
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
            if (_handlers != null)
                return _handlers;

            // Resolution waits until the first call because PictureDispatchRoute, the first entry,
            // takes this configuration in its constructor and would need this object while it is
            // still being built.
            _handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<PictureDispatchRoute>(),
                _container.Resolve<PictureRoute>(),
                _container.Resolve<PictureNonVisualPropertiesDispatchRoute>(),
                _container.Resolve<ShapePropertiesDispatchRoute>()
            };
            
            return _handlers;
        }
    }
}

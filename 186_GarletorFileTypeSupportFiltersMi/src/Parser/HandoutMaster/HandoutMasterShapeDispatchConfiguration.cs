/*
 * Lists the routes used while the contents of a handout master shape are dispatched: shape open
 * and close handling, nested shape dispatch, non-visual and shape property dispatch, and storing
 * of text bodies and font references, each paired with its dispatch route. The list is resolved
 * from the container on first use and then reused.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster
{
    /// <summary>
    /// Configure dispatch route for handling the contents within a handout master shape.
    /// </summary>
    internal class HandoutMasterShapeDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<IRoute<Entity>> _handlers;

        public HandoutMasterShapeDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Resolution is deferred to the first call because HandoutMasterShapeDispatchRoute,
            // one of the listed routes, is itself constructed with this configuration.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<HandoutMasterShapeRoute>(),
                    _container.Resolve<HandoutMasterShapeDispatchRoute>(),
                    _container.Resolve<NonVisualShapePropertiesDispatchRoute>(),
                    _container.Resolve<ShapePropertiesDispatchRoute>(),
                    _container.Resolve<StoreTextBodyRoute>(),
                    _container.Resolve<StoreTextBodyDispatchRoute>(),
                    _container.Resolve<StoreFontReferenceRoute>(),
                    _container.Resolve<StoreFontReferenceDispatchRoute>()
                };
            }

            // Later calls return this same list and the same route instances.
            return _handlers;
        }
    }
}

/*
 * Lists the routes for storing a fontRef entity in DrawingContext: StoreFontReferenceRoute for the
 * fontRef start tag, StoreFontReferenceEntityRoute, which accepts every entity, and
 * StoreFontReferenceDispatchRoute, which points back at this same configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences
{
    internal class StoreFontReferenceDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public StoreFontReferenceDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is resolved lazily and cached, which keeps construction free of the cycle
            // through StoreFontReferenceDispatchRoute.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<StoreFontReferenceRoute>(),
                _container.Resolve<StoreFontReferenceEntityRoute>(),
                _container.Resolve<StoreFontReferenceDispatchRoute>()
            });
        }
    }
}

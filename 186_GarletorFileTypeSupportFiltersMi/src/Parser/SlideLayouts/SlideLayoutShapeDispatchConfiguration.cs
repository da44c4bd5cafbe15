/*
 * Supplies the routes used for the children of a shape inside a slide layout. These are the shape
 * route with its own dispatch route, the non-visual and visual shape property dispatch routes, and
 * route pairs that store the text body and font references. The list is built from the container
 * on the first call to Routes and then cached. Every later call returns the same list instance, so
 * any change a caller makes to it is seen by all later callers.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
    internal class SlideLayoutShapeDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public SlideLayoutShapeDispatchConfiguration(Container container)
        {
            _container = container;
        }
        public List<IRoute<Entity>> Routes()
        {
            // The routes are resolved here rather than in the constructor, so building this
            // configuration does not build them. One of them, SlideLayoutShapeDispatchRoute,
            // itself takes this configuration type as a dependency.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                                {
                                    _container.Resolve<SlideLayoutShapeRoute>(),
                                    _container.Resolve<SlideLayoutShapeDispatchRoute>(),
                                    _container.Resolve<NonVisualShapePropertiesDispatchRoute>(),
                                    _container.Resolve<ShapePropertiesDispatchRoute>(),
                                    _container.Resolve<StoreTextBodyRoute>(),
                                    _container.Resolve<StoreTextBodyDispatchRoute>(),
                                    _container.Resolve<StoreFontReferenceRoute>(),
                                    _container.Resolve<StoreFontReferenceDispatchRoute>(),
                                };
            }
            return _handlers;
        }
    }
}

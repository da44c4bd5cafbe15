/*
 * Lists the routes that apply while the children of a slide layout element are dispatched.
 * SlideLayoutDispatchRoute itself is in the list, next to routes for the layout, its shape tree,
 * its shapes, pictures, graphic frames, groups and alternate content. Each route is resolved from
 * the container on the first call to Routes, and later calls reuse that result.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
    internal class SlideLayoutDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        public SlideLayoutDispatchConfiguration(Container container)
        {
            _container = container;
        }

        private List<IRoute<Entity>> _handlers;

        public List<IRoute<Entity>> Routes()
        {
            // The ?? assignment fills _handlers only while it is null, so later calls return the
            // same list object and resolve nothing again.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<SlideLayoutDispatchRoute>(),
                _container.Resolve<SlideLayoutRoute>(),
                _container.Resolve<ShapeTreeRoute>(),
                _container.Resolve<SlideLayoutShapeDispatchRoute>(),
                _container.Resolve<SlideLayoutShapeRoute>(),
                _container.Resolve<PictureRoute>(),
                _container.Resolve<PictureDispatchRoute>(),
                _container.Resolve<GraphicFrameRoute>(),
                _container.Resolve<GraphicFrameDispatchRoute>(),
                _container.Resolve<GroupRoute>(),
                _container.Resolve<GroupDispatchRoute>(),
                _container.Resolve<AlternateContentDispatchRoute>()
            });
        }
    }
}

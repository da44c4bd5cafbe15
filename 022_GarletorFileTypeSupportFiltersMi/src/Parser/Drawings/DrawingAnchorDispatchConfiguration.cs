/*
 * Defines the routes that are active inside a drawing anchor. They cover the anchor's own dispatch
 * and plain routes, AlternateContent, the from and to anchor points, and the shape, picture, group
 * and graphic frame elements, each as a plain route with a dispatch companion. The from and to
 * dispatch routes switch to AnchorStartDispatchConfiguration and AnchorEndDispatchConfiguration,
 * and AlternateContent switches to its own configuration.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class DrawingAnchorDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public DrawingAnchorDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is built once and cached. The trailing comma after
            // GraphicFrameDispatchRoute is allowed by C# and adds no entry, so the list holds 13
            // routes in the order written.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<DrawingAnchorDispatchRoute>(),
                    _container.Resolve<DrawingAnchorRoute>(),
                    _container.Resolve<AlternateContentDispatchRoute>(),
                    _container.Resolve<AnchorStartDispatchRoute>(),
                    _container.Resolve<AnchorEndDispatchRoute>(),
                    _container.Resolve<ShapeRoute>(),
                    _container.Resolve<ShapeDispatchRoute>(),
                    _container.Resolve<PictureRoute>(),
                    _container.Resolve<PictureDispatchRoute>(),
                    _container.Resolve<GroupRoute>(),
                    _container.Resolve<GroupDispatchRoute>(),
                    _container.Resolve<GraphicFrameRoute>(),
                    _container.Resolve<GraphicFrameDispatchRoute>(),
                };
            }
            return _handlers;
        }
    }
}

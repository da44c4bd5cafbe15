/*
 * Lists the routes that are active inside a Choice element: the shape and graphic frame routes,
 * each with its dispatch variant, and ChoiceTagDispatchRoute, so that the closing Choice tag is
 * matched. Picture and group routes, which DrawingAnchorDispatchConfiguration includes, are absent
 * here.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class ChoiceTagDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public ChoiceTagDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is built once and cached. Here each dispatch route precedes its plain
            // route, the reverse of the order in DrawingAnchorDispatchConfiguration.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ShapeDispatchRoute>(),
                    _container.Resolve<ShapeRoute>(),
                    _container.Resolve<GraphicFrameDispatchRoute>(),
                    _container.Resolve<GraphicFrameRoute>(),
                    _container.Resolve<ChoiceTagDispatchRoute>()
                };
            }
            return _handlers;
        }
    }
}

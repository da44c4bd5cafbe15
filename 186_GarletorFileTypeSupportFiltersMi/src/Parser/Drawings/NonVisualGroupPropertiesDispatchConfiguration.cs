/*
 * Supplies the routes used inside a group shape's non-visual properties element: the
 * group-properties route itself and the shared drawing-properties route, both resolved from the
 * container.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class NonVisualGroupPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public NonVisualGroupPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is built on the first call and cached, so later calls return the same
            // instance. Because resolution waits until the first call, this configuration can
            // exist before the route that takes it as a constructor argument.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<NonVisualGroupPropertiesDispatchRoute>(),
                _container.Resolve<NonVisualDrawingPropertiesRoute>()
            });
        }
    }
}

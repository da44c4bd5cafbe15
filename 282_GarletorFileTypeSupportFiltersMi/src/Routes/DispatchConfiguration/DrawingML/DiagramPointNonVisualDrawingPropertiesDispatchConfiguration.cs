/*
 * Supplies the handler list for a diagram point's non-visual drawing properties: their dispatch
 * route, their properties route, the hyperlink-on-click route, and a MarkEntityAsHandledRoute
 * configured with _knownEntities. The list is resolved from the container once and cached in
 * _routes.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML
{
    internal class DiagramPointNonVisualDrawingPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        /// <summary>
        /// Names of DrawingML child elements passed to MarkEntityAsHandledRoute at resolution; each
        /// configuration instance has its own array.
        /// </summary>
        private readonly string[] _knownEntities = { "a:hlinkHover", "a:extLst" };

        public DiagramPointNonVisualDrawingPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            return _routes ?? (_routes = new List<Action<Entity>>
            {
                _container.Resolve<DiagramPointNonVisualDrawingPropertiesDispatchRoute>().Handle,
                _container.Resolve<DiagramPointNonVisualDrawingPropertiesRoute>().Handle,
                _container.Resolve<HyperlinkOnClickRoute>().Handle,
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities).Handle
            });
        }
    }
}

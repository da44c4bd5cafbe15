/*
 * Lazily builds and caches four routes for the non-visual drawing properties of a diagram point.
 * They are a dispatch route, the properties route, a hyperlink route, and a handled-marking route
 * given two element names, resolved from the stored container on the first Routes() call.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML
{
    internal class DiagramPointNonVisualDrawingPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Unlike the static arrays in the sibling configurations, this array is an instance field,
        /// so each configuration object allocates and passes its own array of the two element
        /// names.
        /// </summary>
        private readonly string[] _knownEntities = new[] { "a:hlinkHover", "a:extLst" };

        private List<IRoute<Entity>> _routes;

        public DiagramPointNonVisualDrawingPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }
        
        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Here the dispatch route comes before the plain properties route, the reverse of
                // their order in DiagramPointExtensionDispatchConfiguration.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<DiagramPointNonVisualDrawingPropertiesDispatchRoute>(),
                    _container.Resolve<DiagramPointNonVisualDrawingPropertiesRoute>(),
                    _container.Resolve<HyperlinkOnClickRoute>(),
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities)
                };
            }
            return _routes;
        }
    }
}

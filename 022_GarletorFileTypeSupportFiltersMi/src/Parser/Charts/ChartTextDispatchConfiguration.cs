/*
 * Builds, on the first request, the route list for chart text content: ChartTextRoute,
 * ChartTextDispatchRoute itself, and the drawing paragraph and paragraph dispatch routes. Each one
 * is resolved from the stored container.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    class ChartTextDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Null until the first Routes call; every later call returns this same list.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public ChartTextDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The routes are resolved here rather than in the constructor because
            // ChartTextDispatchRoute is built with this configuration. Resolving it during
            // construction would recurse without end.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>{
                    _container.Resolve<ChartTextRoute>(),

                    _container.Resolve<ChartTextDispatchRoute>(),
                    _container.Resolve<DrawingParagraphRoute>(),
                    _container.Resolve<DrawingParagraphDispatchRoute>(),
                };
            }

            return _handlers;
        }
    }
}

/*
 * Builds and caches the route list this IDispatchRoutesConfiguration exposes for diagram point
 * extension content. The constructor only stores the container. The first Routes() call resolves
 * five routes from it, and every later call returns that same list object.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML
{
    internal class DiagramPointExtensionDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Container supplied by the caller; it is used only inside Routes(), and only while the
        /// cached list is still null.
        /// </summary>
        private readonly Container _container;

        /// <summary>
        /// Null until the first Routes() call; afterwards it holds the list every later call
        /// returns, so the container is not asked for these routes again.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public DiagramPointExtensionDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The list keeps the order written here: the two non-visual drawing property
                // routes, then the extension block route, the dispatch route for this same
                // extension element, and the complex field batch route.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<DiagramPointNonVisualDrawingPropertiesRoute>(),
                    _container.Resolve<DiagramPointNonVisualDrawingPropertiesDispatchRoute>(),
                    _container.Resolve<DrawingDataModelExtensionBlockRoute>(),
                    _container.Resolve<DiagramPointExtensionDispatchRoute>(),
                    _container.Resolve<ComplexFieldBatchRoute>()
                };
            }
            return _routes;
        }
    }
}

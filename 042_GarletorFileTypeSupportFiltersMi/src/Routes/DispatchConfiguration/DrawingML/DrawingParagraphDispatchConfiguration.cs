/*
 * Lazily resolves and caches the largest route list in this group: nine routes covering a
 * handled-marking route, paragraph properties, runs, breaks and paragraphs. Apart from the
 * handled-marking route, each plain route is followed by its matching dispatch route.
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
    internal class DrawingParagraphDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Null until the first Routes() call, then the cached list returned on every call.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public DrawingParagraphDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // SetEntityHandledRoute is first here, whereas
                // DiagramShapePropertiesDispatchConfiguration places it between its other two
                // routes. The list ends with DrawingParagraphRoute and
                // DrawingParagraphDispatchRoute, the same pair that
                // DiagramTextBodyDispatchConfiguration lists at its start.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<DrawingParagraphPropertiesRoute>(),
                    _container.Resolve<DrawingParagraphPropertiesDispatchRoute>(),
                    _container.Resolve<DrawingRunRoute>(),
                    _container.Resolve<DrawingRunDispatchRoute>(),
                    _container.Resolve<DrawingBreakRoute>(),
                    _container.Resolve<DrawingBreakDispatchRoute>(),
                    _container.Resolve<DrawingParagraphRoute>(),
                    _container.Resolve<DrawingParagraphDispatchRoute>()
                };
            }
            return _routes;
        }
    }
}

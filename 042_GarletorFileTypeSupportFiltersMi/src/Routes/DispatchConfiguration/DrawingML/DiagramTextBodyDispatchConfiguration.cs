/*
 * Lazily resolves and caches four routes for a diagram text body. They are the paragraph route and
 * paragraph dispatch route, a handled-marking route for two element names, and the text body's own
 * dispatch route.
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
    internal class DiagramTextBodyDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Because the array is static, every instance reuses the same two-name array, and each
        /// build of the route list passes that array to the container.
        /// </summary>
        private static readonly string[] KnownEntities = new[]
        {
            "dgm:bodyPr", 
            "dgm:lstStyle"
        };

        private List<IRoute<Entity>> _routes;

        public DiagramTextBodyDispatchConfiguration(Container container)
        {
            _container = container;
        }
        
        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The two paragraph route types listed first here also close the list in
                // DrawingParagraphDispatchConfiguration, in the same order.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<DrawingParagraphRoute>(),
                    _container.Resolve<DrawingParagraphDispatchRoute>(),
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities),
                    _container.Resolve<DiagramTextBodyDispatchRoute>()
                };
            }
            return _routes;
        }
    }
}

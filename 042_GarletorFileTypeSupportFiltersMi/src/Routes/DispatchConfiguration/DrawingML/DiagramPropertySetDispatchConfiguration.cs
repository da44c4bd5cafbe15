/*
 * Lazily resolves and caches the routes for a diagram property set. They are the diagram style
 * dispatch route, a handled-marking route constructed with one element name, and the property
 * set's own dispatch route.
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
    internal class DiagramPropertySetDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// A single-element array, shared by all instances because it is static, and passed as the
        /// string[] argument when MarkEntityAsHandledRoute is resolved.
        /// </summary>
        private static readonly string[] KnownEntities = new[] { "dgm:presLayoutVariables" };

        private List<IRoute<Entity>> _routes;
        
        public DiagramPropertySetDispatchConfiguration(Container container)
        {
            _container = container;
        }
        
        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The null check means repeated Routes() calls skip the container once the list
                // exists; the property set's own dispatch route sits last in the list.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<DiagramStyleDispatchRoute>(),
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities),
                    _container.Resolve<DiagramPropertySetDispatchRoute>()
                };
            }
            return _routes;
        }
    }
}

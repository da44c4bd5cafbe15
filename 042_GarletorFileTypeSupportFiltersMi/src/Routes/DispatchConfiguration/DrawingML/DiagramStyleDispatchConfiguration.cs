/*
 * Lazily resolves and caches the routes for diagram style content. They are the font reference
 * route, a handled-marking route built from three element names, and the style dispatch route
 * itself.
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
    internal class DiagramStyleDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Three element names kept in one static array, shared by every instance and passed as the
        /// string[] argument when the handled-marking route is resolved.
        /// </summary>
        private static readonly string[] KnownEntities = new[] { "dgm:effectRef", "dgm:fillRef", "dgm:lnRef" };

        private List<IRoute<Entity>> _routes;

        public DiagramStyleDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The style's own dispatch route comes last here, while
                // DiagramPropertySetDispatchConfiguration resolves the same route type first in
                // its list.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<DrawingFontReferenceRoute>(),
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities),
                    _container.Resolve<DiagramStyleDispatchRoute>()
                };
            }
            return _routes;
        }
    }
}

/*
 * Lazily assembles and caches the routes for a diagram point extension list. They are the
 * extension dispatch route, a handled-marking route given a fixed array of element names, and the
 * list's own dispatch route, all resolved from the container on the first Routes() call.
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
    internal class DiagramPointExtensionListDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Element names handed to the resolved MarkEntityAsHandledRoute; because the array is
        /// static, one array is shared by every instance of this class.
        /// </summary>
        private static readonly string[] KnownEntities = new[] { "a:ext" };

        private List<IRoute<Entity>> _routes;

        public DiagramPointExtensionListDispatchConfiguration(Container container)
        {
            _container = container;
        }
        
        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Built only when _routes is null, so after the first call the container is not
                // consulted again and callers receive the identical list instance.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<DiagramPointExtensionDispatchRoute>(),
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities),
                    _container.Resolve<DiagramPointExtensionListDispatchRoute>()
                };
            }
            return _routes;
        }
    }
}

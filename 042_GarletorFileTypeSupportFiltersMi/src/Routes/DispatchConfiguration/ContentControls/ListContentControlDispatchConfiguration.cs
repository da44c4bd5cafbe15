/*
 * Supplies the route list for list-type content controls. The container is stored at construction,
 * and the first call to Routes resolves three routes from it, in the order shown, and caches them.
 * Every later call returns that same list instance.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.ContentControls
{
    internal class ListContentControlDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until Routes first runs. After that it holds the cached list, so route resolution
        /// happens once per instance.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public ListContentControlDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            return _routes ??
                   (_routes =
                       new List<IRoute<Entity>>
                       {
                           _container.Resolve<ListItemRoute>(),
                           _container.Resolve<SaveStructuredDocumentTagInnerXmlToContextRoute>(),
                           _container.Resolve<ListContentControlDispatchRoute>()
                       });
        }
    }
}

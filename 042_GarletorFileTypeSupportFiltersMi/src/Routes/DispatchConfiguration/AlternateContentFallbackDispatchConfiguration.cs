/*
 * Resolves once and caches the routes for entities inside an alternate-content fallback branch,
 * which can hold drawings, pictures, older picture markup and nested fallback content. Unlike the
 * choice configuration, this list adds PictureDispatchRoute and uses the fallback routes instead
 * of the choice ones.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class AlternateContentFallbackDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public AlternateContentFallbackDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Later calls return the cached list, so the route objects resolved here are shared by
            // every user of this configuration object.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<DrawingRoute>(),
                _container.Resolve<DrawingDispatchRoute>(),
                _container.Resolve<PictureDispatchRoute>(),
                _container.Resolve<OldPictureRoute>(),
                _container.Resolve<OldPictureDispatchRoute>(),
                _container.Resolve<AlternateContentFallbackRoute>(),
                _container.Resolve<AlternateContentFallbackDispatchRoute>()
            });
        }
    }
}

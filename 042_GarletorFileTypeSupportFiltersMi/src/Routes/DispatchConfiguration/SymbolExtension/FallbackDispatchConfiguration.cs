/*
 * Supplies the routes for the fallback branch of symbol-extension alternate content. Unlike the
 * choice branch, it also carries text and symbol routes plus a symbol-specific fallback route. The
 * six routes are resolved from the container together on the first Routes call and cached.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.SymbolExtension;

using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.SymbolExtension
{
    internal class FallbackDispatchConfiguration:IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until Routes runs; then holds the list handed to every caller.
        /// </summary>
        private List<IRoute<MarkupReader.Entity>> _routes;

        public FallbackDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<MarkupReader.Entity>> Routes()
        {
            // CollectAlternateContentRoute is shared with the choice configuration, while the
            // dispatch route at the end differs per branch.
            return _routes ??
                   (
                       _routes = new List<IRoute<MarkupReader.Entity>>
                       {
                           _container.Resolve<SetEntityHandledRoute>(), _container.Resolve<TextRoute>(), _container.Resolve<SymbolRoute>(),
                           _container.Resolve<CollectAlternateContentRoute>(), _container.Resolve<FallbackForSymbolRoute>(), 
                           _container.Resolve<AlternateContentFallbackDispatchRoute>()
                       }
                   );
        }
    }
}

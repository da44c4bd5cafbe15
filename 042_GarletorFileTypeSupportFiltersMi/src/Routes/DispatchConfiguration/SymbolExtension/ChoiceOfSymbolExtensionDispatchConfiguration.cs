/*
 * Provides the routes for the choice branch of symbol-extension alternate content. It resolves
 * three routes from the container once and returns the cached list on every later call.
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
    internal class ChoiceOfSymbolExtensionDispatchConfiguration:IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Filled on the first Routes call; the null-coalescing assignment means it is never
        /// rebuilt afterwards.
        /// </summary>
        private List<IRoute<MarkupReader.Entity>> _routes;

        public ChoiceOfSymbolExtensionDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<MarkupReader.Entity>> Routes()
        {
            // The order mirrors the other symbol-extension configurations: SetEntityHandledRoute
            // first, a collector next, and the dispatch route for the choice branch last.
            return _routes ??
                   (
                       _routes = new List<IRoute<MarkupReader.Entity>>
                       {
                           _container.Resolve<SetEntityHandledRoute>(), _container.Resolve<CollectAlternateContentRoute>(),
                           _container.Resolve<AlternateContentChoiceDispatchRoute>()  
                       }
                   );
        }
    }
}

/*
 * Gives the route list for alternate-content markup around symbol-extension properties: a
 * handled-marking route, a property collector and a further dispatch route. They are resolved from
 * the container on the first Routes call and cached.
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
    internal class AlternateContentForPropertiesDispatchConfiguration:IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<MarkupReader.Entity>> _routes;

        /// <summary>
        /// A null container is accepted here, but the first Routes call would then throw
        /// NullReferenceException when it resolves the routes.
        /// </summary>
        public AlternateContentForPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<MarkupReader.Entity>> Routes()
        {
            // Because the list is kept in the field, a second call does no resolving and returns
            // the identical instance.
            return _routes ??
                   (
                       _routes = new List<IRoute<MarkupReader.Entity>>
                       {
                           _container.Resolve<SetEntityHandledRoute>(), _container.Resolve<CollectSymbolExtensionPropertiesRoute>(), 
                           _container.Resolve<AlternateContentForPropertiesDispatchRoute>()  
                       }
                   );
        }
    }
}

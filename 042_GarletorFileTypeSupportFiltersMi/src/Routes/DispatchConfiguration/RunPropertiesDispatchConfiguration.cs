/*
 * Supplies the ordered routes for run properties. The list runs from a complex field batch route
 * and a formatting route to a mark-as-handled route seeded with the known formatting entity names.
 * A table run properties end route, an alternate content route for properties and the run
 * properties dispatch route follow. As in the other configurations, resolution waits for the first
 * Routes call and the result is cached.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.SymbolExtension;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class RunPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<IRoute<Entity>> _routes;

        public RunPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Here MarkEntityAsHandledRoute gets WordFormattingConstants.KnownEntities instead of
            // the paragraph-content names the text configurations pass.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<ComplexFieldBatchRoute>(),
                _container.Resolve<FormattingRoute>(),
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(WordFormattingConstants.KnownEntities),
                _container.Resolve<TableRunPropertiesEndRoute>(),
                _container.Resolve<AlternateContentForPropertiesDispatchRoute>(),
                _container.Resolve<RunPropertiesDispatchRoute>()
            });
        }
    }
}

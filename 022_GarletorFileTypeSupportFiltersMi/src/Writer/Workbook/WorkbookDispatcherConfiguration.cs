/*
 * Registers the routes a dispatcher uses for workbook entities, resolving each from the container
 * only when Configure runs. WorkbookFallbackWriterRoute accepts every entity, and it writes an
 * entity only when no other route has flagged it as handled. It is registered last, after the
 * routes that rename, scope, update sheet references and rewrite calculation properties.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames.ReferenceUpdate;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook
{
    internal class WorkbookDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public WorkbookDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<WorksheetNameWriterRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<WorksheetRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SheetReferenceInWorkbookUpdateRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<CalculationPropertiesRoute>());
            // Keep the fallback route last, because its CanHandle returns true for every entity.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<WorkbookFallbackWriterRoute>());
        }
    }
}

/*
 * Registers a factory lambda with the container for each table-parsing type. Each lambda receives
 * the container and resolves the constructor's dependencies from it, so the parts are joined by
 * type rather than built directly here.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables
{
    internal static class TablesRegistrar
    {
        public static void Register(Container container)
        {
            // Dependencies are resolved inside the lambdas through c, so each lookup happens when
            // that factory runs, not at this point.
            container.Register(c => new StoreTableDispatchConfiguration(c));
            container.Register(c => new StoreTableDispatchRoute(c.Resolve<StoreTableDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));
            // TableContentProcessor needs TableDispatcherConfiguration, which is registered
            // further down. This works because the lookup happens only when this factory is
            // called.
            container.Register(c => new TableContentProcessor(c.Resolve<TableDispatcherConfiguration>(), c.Resolve<IllustrationContentLocator>()));
            // The row route uses ContextInfoService to enter a garletor:table-row context on the
            // start tag and leave it on the end tag.
            container.Register(c => new TableRowRoute(c.Resolve<ContextInfoService>()));
            container.Register(c => new TableCellRoute(c.Resolve<ContextInfoService>()));
            container.Register(c => new TableDispatcherConfiguration(c));
            container.Register(c => new TableDispatchConfiguration(c));
            // Receives the TableDispatchConfiguration registered just above and passes it to
            // ActiveDispatchRoutesService whenever a tbl element arrives.
            container.Register(c => new TableDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<TableDispatchConfiguration>()));
            container.Register(c => new StoreTableEntityRoute(c.Resolve<DrawingContext>()));
            container.Register(c => new StoreTableEntitiesRoute(c.Resolve<DrawingContext>()));
            // SlideContentLocator is written with its SlideContentLocation namespace because that
            // namespace is not imported at the top of the file.
            container.Register(c => new TableTextBodyRoute(c.Resolve<DrawingFormattingContext>(), c.Resolve<SlideContentLocation.SlideContentLocator>()));
        }
    }
}

/*
 * Registers the services that write tables with the container, each as a factory lambda that
 * resolves its own dependencies when it is built. Routes, dispatch configurations, the writer and
 * the formula routes for tables, columns and totals rows all take TableWriterContext. That context
 * is the registration marked AsSingleInstance, so what the paragraph-unit routes collect is what
 * TablesWriter and the formula routes later read. The slicer registrations are added last, through
 * SlicersRegistrar.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables.Slicers;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
	internal static class TablesRegistrar
	{
		public static void Register(Container container)
		{
			// Each dispatch configuration receives the container itself rather than already
			// resolved dependencies.
			container.Register(c => new TableColumnsDispatchConfiguration(c));
			container.Register(c => new TableColumnsDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<TableColumnsDispatchConfiguration>()));
			// The last argument is the Resolve method passed as a delegate, not a resolved
			// instance, so the message reporter is obtained only when TableColumnRoute invokes it.
			container.Register(c => new TableColumnRoute(c.Resolve<TableWriterContext>(), c.Resolve<SharedStrings.SharedStringsWriterContext>(), c.Resolve<SharedStringTextFilter>(), c.Resolve<MessageReporterService>));

			container.Register(c => new TableDispatchConfiguration(c));
			container.Register(c => new TableDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<TableDispatchConfiguration>()));
			container.Register(c => new TableRoute(c.Resolve<TableWriterContext>()));
			// This is the registration marked AsSingleInstance, and every table service here
			// depends on it, so all of them share one table list, current table and markup writer.
			container.Register(c => new TableWriterContext()).AsSingleInstance();
			// TableDispatcherConfiguration is registered on the next line, which works because
			// this lambda runs only when TablesWriter is resolved.
			container.Register(c => new TablesWriter(c.Resolve<ExcelWriterContext>(), c.Resolve<TableWriterContext>(), c.Resolve<TableDispatcherConfiguration>(), c.Resolve<ExcelTargetFileWriter>()));
			container.Register(c => new TableDispatcherConfiguration(c));
			container.Register(c => new TableParagraphUnitRoute(c.Resolve<TableWriterContext>(), c.Resolve<ParagraphUnitTextExtractor>()));
			container.Register(c => new TableFallbackWriterRoute(c.Resolve<TableWriterContext>()));

			container.Register(c => new TableColumnDispatchConfiguration(c));
			container.Register(c => new TableColumnDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<TableColumnDispatchConfiguration>()));
			// Both formula routes use TableColumnReferencesUpdater to rewrite column names inside
			// formulas.
			container.Register(c => new CalculatedColumnFormulaRoute(c.Resolve<EntityScopeContext>(), c.Resolve<TableWriterContext>(), c.Resolve<TableColumnReferencesUpdater>()));
			container.Register(c => new TableColumnReferencesUpdater());
			container.Register(c => new TotalsRowFormulaRoute(c.Resolve<EntityScopeContext>(), c.Resolve<TableWriterContext>(), c.Resolve<TableColumnReferencesUpdater>()));
			container.Register(c => new TableExtensionRoute(c.Resolve<TableWriterContext>()));
			container.Register(c => new TableNamespacesRoute(c.Resolve<TableWriterContext>(), c.Resolve<XmlNamespaceService>()));
			container.Register(c => new TableColumnHeaderParagraphUnitRoute(c.Resolve<TableWriterContext>(), c.Resolve<ParagraphUnitTextExtractor>()));

			SlicersRegistrar.Register(container);
		}
	}
}

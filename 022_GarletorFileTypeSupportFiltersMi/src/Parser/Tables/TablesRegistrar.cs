/*
 * Registers with the container the factories for table parsing: the dispatch configurations and
 * routes, the parser, the shared table context, the column and extension routes and the output
 * services. Slicer registration is delegated at the end. Each factory resolves its dependencies
 * from the container when it is built. TableParserContext is the only registration marked
 * single-instance here, which lets TablePartRoute and TableRoute share the table file path and the
 * table list.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
	internal static class TablesRegistrar
	{
		public static void Register(Container container)
		{
			container.Register(
				c => new TableDispatchConfiguration(c));

			container.Register(
				c => new TableDispatcherConfiguration(c));

			container.Register(
				c => new TableDispatchRoute(
					c.Resolve<DispatchContext>(),
					c.Resolve<ActiveDispatchRoutesService>(),
					c.Resolve<TableDispatchConfiguration>()));

			// c.Resolve<IBilingualContentHandler> is passed as a method group, so the handler is
			// resolved each time the service invokes the delegate, not when the service is built.
			container.Register(
				c => new TableParagraphUnitOutputService(
					c.Resolve<IBilingualContentHandler>,
					c.Resolve<GarletorFrameworkService>()));

			container.Register(
				c => new TableParser(
					c.Resolve<IFileService>(),
					c.Resolve<DispatchingParserService>(),
					c.Resolve<TableDispatcherConfiguration>(),
					c.Resolve<ProgressTracker>()));

			// Single instance so that values written by TablePartRoute are seen by TableRoute,
			// TableColumnRoute and TableExtensionRoute.
			container.Register(
				c => new TableParserContext()).AsSingleInstance();

			// Depends on TableParser, which is registered above.
			container.Register(
				c => new TablePartRoute(
					c.Resolve<ExcelParserContext>(),
					c.Resolve<WorksheetRelationshipsContext>(),
					c.Resolve<TableParserContext>(),
					c.Resolve<TableParser>()));

			container.Register(
				c => new TablePartsDispatchConfiguration(c));

			// Its configuration resolves TablePartRoute and this route itself from the container.
			container.Register(
				c => new TablePartsDispatchRoute(
					c.Resolve<DispatchContext>(),
					c.Resolve<ActiveDispatchRoutesService>(),
					c.Resolve<TablePartsDispatchConfiguration>()));

			container.Register(
				c => new TableRoute(
					c.Resolve<TableParserContext>(),
					c.Resolve<ExcelParserContext>(),
					c.Resolve<EntityScopeContext>()));

			// Gets the same shared TableParserContext as the table route.
			container.Register(
				c => new TableExtensionRoute(
					c.Resolve<ExcelParserContext>(),
					c.Resolve<TableParserContext>(),
					c.Resolve<XlsxTextConversionService>()));

			// Also uses the bilingual handler as a delegate and adds context and formatting
			// services for column header output.
			container.Register(
				c => new TableColumnHeaderParagraphUnitOutputService(
					c.Resolve<IBilingualContentHandler>,
					c.Resolve<GarletorFrameworkService>(),
					c.Resolve<ContextInfoContext>(),
					c.Resolve<FormattingMapper>()));

			container.Register(
				c => new TableColumnRoute(
					c.Resolve<ExcelParserContext>(),
					c.Resolve<TableParserContext>(),
					c.Resolve<XlsxTextConversionService>()));

			// Slicer types are registered after the table types in the same container.
			Slicers.SlicersRegistrar.Register(container);
		}
	}
}

/*
 * Wires the worksheet writer into the container: a single shared WorksheetWriterContext, the
 * writer and parser, the dispatcher configuration, the worksheet routes and the relationship
 * writers. The context is registered as a single instance, so the routes, writer, parser and rels
 * writer that resolve it all read and write the same worksheet state.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DataValidation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Marginals;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
	internal static class WorksheetRegistrar
	{
		public static void Register(Container container)
		{
			container.Register(c => new WorksheetWriterContext()).AsSingleInstance();
			// The first argument is the Resolve method group, not a call, so the writer receives a
			// delegate and the conversion properties are resolved only when it invokes that
			// delegate.
			container.Register(c => new WorksheetWriter(
				c.Resolve<Framework.NativeApi.IPersistentFileConversionProperties>,
				c.Resolve<ExcelWriterContext>(),
				c.Resolve<Excel.Writer.Markup.MarkupWriterContext>(),
				c.Resolve<WorksheetWriterContext>(),
				c.Resolve<WorksheetParser>(),
				c.Resolve<IFileService>()));

            // The container itself is passed in so the configuration can resolve its routes later,
            // when Configure runs.
            container.Register(c => new WorksheetDispatcherConfiguration(c));

            container.Register(c => new WorksheetParser(
                c.Resolve<ExcelWriterContext>(),
                c.Resolve<WorksheetDispatcherConfiguration>(),
                c.Resolve<IFileService>(),
                c.Resolve<DispatchingParserService>()));

            container.Register(c => new WorksheetFallbackWriterRoute(
                c.Resolve<DispatchContext>(),
                c.Resolve<WorksheetWriterContext>()));

			container.Register(c => new SheetViewWriterRoute(
				c.Resolve<DispatchContext>(),
				c.Resolve<WorksheetWriterContext>(),
				c.Resolve<ExcelWriterContext>()));

			container.Register(c => new WorksheetNamespaceMappingRoute(
				c.Resolve<WorksheetWriterContext>(),
				c.Resolve<XmlNamespaceService>()));

			container.Register(c => new LegacyDrawingRoute(
				c.Resolve<Worksheet.WorksheetWriterContext>(),
				c.Resolve<CommentWriterContext>(),
				c.Resolve<EntityScopeContext>()));

			// The part writers run in list order for each worksheet: comment relationships first,
			// then hyperlink relationships.
			container.Register(c => new WorksheetRelsWriter(
				c.Resolve<ExcelWriterContext>(),
				c.Resolve<WorksheetWriterContext>(),
				new System.Collections.Generic.List<IWorksheetRelsPartWriter>
				{
					c.Resolve<WorksheetCommentsRelsWriter>(),
					c.Resolve<WorksheetHyperlinksRelsWriter>()
				}));

			// Comment relationships need the comment context and the relationships file processor
			// as well as the file and XML services.
			container.Register(c => new WorksheetCommentsRelsWriter(
				c.Resolve<CommentWriterContext>(),
				c.Resolve<ExcelWriterContext>(),
				c.Resolve<RelationshipsFileProcessor>(),
				c.Resolve<IFileService>(),
				c.Resolve<IXmlDocumentService>()));

			container.Register(c => new RowIdDetectionRoute(
				c.Resolve<WorksheetWriterContext>(),
				c.Resolve<CellLocationService>()));
			// CellLocationService has no dependencies and is built directly.
			container.Register(c => new CellLocationService());
			container.Register(c => new RowIdDetectionRoute(
				c.Resolve<WorksheetWriterContext>(),
				c.Resolve<CellLocationService>()));
		}
	}
}

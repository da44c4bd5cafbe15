/*
 * Registers every service the Excel writer resolves, in one container. The main method adds the
 * shared contexts and top-level services first. It then fills four groups through private helpers:
 * shared strings, cells, comments and drawings, and marginals. Last come the per-part registrars.
 * Each factory lambda resolves its dependencies by type from the container passed to it. Contexts
 * marked as single instances are the common state through which paragraph unit routes hand
 * translated content to the routes and part writers that emit XML. Several factories take a
 * resolver delegate instead of an instance, so that dependency is fetched only when it is used.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.QuickTags;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ContentTypes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DataValidation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.FontMapping;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Marginals;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Markup;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables.Timelines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SignatureLines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables.Slicers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;
using Garletor.FileTypeSupport.Framework.Integration.QuickInserts;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer
{
    /// <summary>
    /// Wires the writer's shared contexts, the routes that keep the translated paragraph units,
    /// the routes and part writers that write them into the workbook, and every per-part registrar
    /// into one container.
    /// </summary>
    internal static class ExcelWriterRegistrar
    {
        /// <summary>
        /// Called once per container before anything is resolved. The order of the group helpers
        /// and registrars below is kept as it stands, because a registrar may rely on types an
        /// earlier call added.
        /// </summary>
        public static void Register(Container container)
        {
            // One context instance is shared: routes, part writers and the language provider all
            // read the same target language and writer information from it.
            container.Register(c => new ExcelWriterContext()).AsSingleInstance();
            // The lambda resolves ExcelWriterContext itself. Because that type is a single
            // instance, anything asking for ILanguageProvider gets the same object the routes and
            // writers use, not a separate copy.
            container.Register<ILanguageProvider>(c => c.Resolve<ExcelWriterContext>());
            // Writing needs no progress feedback, so a reporter that does nothing is supplied.
            container.Register<IProgressReporter>(c => new NoProgressReporter());

            // The per-document writer state is kept in single instances, so what the paragraph
            // unit routes store is what the part writers find.
            container.Register(c => new MarkupWriterContext()).AsSingleInstance();
            container.Register(c => new SharedStringsWriterContext()).AsSingleInstance();
            container.Register(c => new StylesWriterContext()).AsSingleInstance();
            // Among the routes registered here, only NumericCellWriterRoute takes this context.
            container.Register(c => new CellsWriterContext()).AsSingleInstance();
            container.Register(c => new CommentWriterContext()).AsSingleInstance();
            container.Register(c => new DrawingWriterContext()).AsSingleInstance();
            // Shared by CompatExtensionWriterRoute, ControlPropertiesWriterRoute and
            // ControlWriterRoute, which all receive this one instance.
            container.Register(c => new FormControlAlternativeTextWriterContext()).AsSingleInstance();
            container.Register(c => new IllustrationHyperlinksContext()).AsSingleInstance();
            // MarginalsParagraphUnitRoute and MarginalsWriterRoute receive this same instance.
            // That is how text kept from a header or footer paragraph unit reaches the route that
            // writes it.
            container.Register(c => new MarginalsWriterContext()).AsSingleInstance();

            // IPersistentFileConversionProperties is passed as the method group c.Resolve, with no
            // call. The service therefore receives a Func and resolves the properties only when it
            // invokes it, not while it is being built.
            container.Register(c => new WriterSetupService(
                c.Resolve<IPersistentFileConversionProperties>,
                c.Resolve<ExcelWriterContext>(),
                c.Resolve<MarkupWriterContext>(),
                c.Resolve<StylesParser>(),
                c.Resolve<XmlNamespaceService>(),
                c.Resolve<ParseStringToEntitiesService>(),
                c.Resolve<StylesWriterContext>(),
                c.Resolve<ArchivePartPathsIdentifierWriter>()));
            // Receives the container itself, so it can resolve its own dependencies when it needs
            // them. OriginalSharedStringsDispatcherConfiguration and the drawing dispatcher
            // configuration are built the same way.
            container.Register(c => new ExcelWriterConfiguration(c));
            // Wraps the general TargetFileWriter. DrawingsWriter is given the unwrapped
            // TargetFileWriter directly.
            container.Register(c => new ExcelTargetFileWriter(c.Resolve<TargetFileWriter>()));
            // TryMapFont returns false for a blank name, when the interpreter says mapping cannot
            // apply, or when the mapped name is blank or the same as the source. For example, a
            // source font "Arial" mapped to "Arial" gives false and no new name.
            container.Register(c => new ExcelFontMappingService(c.Resolve<FontMappingRulesInterpreter>()));

            container.Register(c => new QuickTagMetadataRepository());
            // The builder is a single instance. The repository is resolved once, when the builder
            // is first built, and that builder keeps it.
            container.Register(c => new XlsxQuickTagBuilder(c.Resolve<QuickTagMetadataRepository>())).AsSingleInstance();
            container.Register<IQuickInsertDefinitionsManager>(c => new QuickInsertDefinitionsManager());

            // Each helper registers one kind of content. Its routes and writers take the
            // single-instance contexts added above.
            RegisterSharedStrings(container);
            RegisterCells(container);
            RegisterComments(container);
            RegisterDrawings(container);
            RegisterMarginals(container);

            // The archive registrar runs before the per-part registrars; each of these adds the
            // writers and routes of one kind of part.
            ExcelArchiveRegistrar.Register(container);
            WorkbookRegistrar.Register(container);
            WorksheetRegistrar.Register(container);
            SheetNamesRegistrar.Register(container);
            DocumentPropertiesRegistrar.Register(container);
            FormulasRegistrar.Register(container);
            DataValidationRegistrar.Register(container);
            HyperlinksRegistrar.Register(container);
            DiagramsRegistrar.Register(container);
            ChartsRegistrar.Register(container);
            TablesRegistrar.Register(container);
            PivotTablesRegistrar.Register(container);
            SignatureLineRegistrar.Register(container);
            ThreadedCommentsRegistrar.Register(container);
            ExtensionsRegistrar.Register(container);
        }

        private static void RegisterSharedStrings(Container container)
        {
            // Handed to SharedStringItemBuilder for ordering formatting entities.
            container.Register(c => new FormattingEntityOrderingComparer());
            // CommentsWriter also resolves this builder, so comment text and shared strings are
            // built through one type.
            container.Register(c => new SharedStringItemBuilder(
                c.Resolve<XlsxTextConversionService>(),
                c.Resolve<TextToAbstractMarkupDataConverter>(),
                c.Resolve<FormattingEntityOrderingComparer>(),
                c.Resolve<MarkupWriterContext>()));
            // Receives the shared-strings writer context and the item builder.
            // ActiveContentParagraphService is also passed to CommentsWriter,
            // DrawingTextWriterRoute and MarginalTextBuilder.
            container.Register(c => new SharedStringParagraphUnitRoute(
                c.Resolve<SharedStringsWriterContext>(),
                c.Resolve<ActiveContentParagraphService>(),
                c.Resolve<SharedStringItemBuilder>()));
            container.Register(c => new OriginalSharedStringsDispatcherConfiguration(c));
            // Receives the same SharedStringsWriterContext as SharedStringParagraphUnitRoute,
            // StringCellWriterRoute and NumericCellWriterRoute, so all four work on one context.
            container.Register(c => new SharedStringsWriter(
                c.Resolve<MarkupWriterContext>(),
                c.Resolve<ExcelWriterContext>(),
                c.Resolve<SharedStringsWriterContext>(),
                c.Resolve<IFileService>()));
            // CacheFieldRoute uses this filter to turn a stored shared string into a field name.
            container.Register(c => new SharedStringTextFilter());
        }

        private static void RegisterCells(Container container)
        {
            // Takes CellLocationService along with the worksheet writer context.
            container.Register(c => new CellPreserveAttributesRoute(
                c.Resolve<WorksheetWriterContext>(),
                c.Resolve<CellLocationService>()));
            // Receives both the writer's SharedStringsWriterContext and the parser's
            // SharedStringsParserContext.
            container.Register(c => new StringCellWriterRoute(
                c.Resolve<DispatchContext>(),
                c.Resolve<EntityScopeContext>(),
                c.Resolve<WorksheetWriterContext>(),
                c.Resolve<SharedStringsWriterContext>(),
                c.Resolve<SharedStringsParserContext>()));
            // The only cell route given CellsWriterContext.
            container.Register(c => new NumericCellWriterRoute(
                c.Resolve<CellsWriterContext>(),
                c.Resolve<DispatchContext>(),
                c.Resolve<EntityScopeContext>(),
                c.Resolve<WorksheetWriterContext>(),
                c.Resolve<SharedStringsWriterContext>()));
            // Updates cell formulas through FormulaUpdater. It also takes
            // XlsxTextConversionService.
            container.Register(c => new CellFormulaRoute(
                c.Resolve<DispatchContext>(),
                c.Resolve<EntityScopeContext>(),
                c.Resolve<WorksheetWriterContext>(),
                c.Resolve<FormulaUpdater>(),
                c.Resolve<XlsxTextConversionService>()));
        }

        private static void RegisterComments(Container container)
        {
            // Receives only the comment writer context.
            container.Register(c => new CommentParagraphUnitRoute(c.Resolve<CommentWriterContext>()));
            // Receives both comment contexts. The file conversion properties are passed as a
            // resolver delegate, so they are fetched when the route uses them.
            container.Register(c => new CommentMarkerFoundRoute(
                c.Resolve<ExcelWriterContext>(),
                c.Resolve<CommentWriterContext>(),
                c.Resolve<ThreadedCommentWriterContext>(),
                c.Resolve<IPersistentFileConversionProperties>));
            container.Register(c => new CommentNamespacesRoute(
                c.Resolve<CommentWriterContext>(),
                c.Resolve<XmlNamespaceService>()));
            // Reads the parser's CommentsContext and both writer contexts. CommentsWriter receives
            // this builder.
            container.Register(c => new AuthorsBuilder(
                c.Resolve<CommentsContext>(),
                c.Resolve<CommentWriterContext>(),
                c.Resolve<ThreadedCommentWriterContext>()));
            // The comments part writer combines the parser's CommentsContext, the authors builder
            // and the shared-string item builder. It writes output through IFileService.
            container.Register(c => new CommentsWriter(
                c.Resolve<ExcelWriterContext>(),
                c.Resolve<CommentWriterContext>(),
                c.Resolve<CommentsContext>(),
                c.Resolve<AuthorsBuilder>(),
                c.Resolve<SharedStringItemBuilder>(),
                c.Resolve<ActiveContentParagraphService>(),
                c.Resolve<XlsxTextConversionService>(),
                c.Resolve<IFileService>()));
            // Takes the same ExcelWriterContext, CommentWriterContext and CommentsContext as
            // CommentsWriter.
            container.Register(c => new VmlDrawingWriter(
                c.Resolve<ExcelWriterContext>(),
                c.Resolve<CommentWriterContext>(),
                c.Resolve<CommentsContext>(),
                c.Resolve<IFileService>()));
            // Works from ExcelWriterContext with IXmlDocumentService and IFileService.
            container.Register(c => new ContentTypesWriter(
                c.Resolve<ExcelWriterContext>(),
                c.Resolve<IXmlDocumentService>(),
                c.Resolve<IFileService>()));
        }

        private static void RegisterDrawings(Container container)
        {
            // Receives only the single-instance DrawingWriterContext. Every drawing route and
            // writer below shares that instance.
            container.Register(c => new DrawingParagraphUnitRoute(c.Resolve<DrawingWriterContext>()));
            // The type is named with its Drawings namespace here and in the DrawingsWriter
            // factory. Both lines therefore refer to the same type.
            container.Register(c => new Drawings.DrawingDispatcherConfiguration(c));
            container.Register(c => new DrawingsWriter(
                c.Resolve<ExcelWriterContext>(),
                c.Resolve<DrawingWriterContext>(),
                c.Resolve<Drawings.DrawingDispatcherConfiguration>(),
                c.Resolve<TargetFileWriter>()));
            // Besides the drawing context, takes IllustrationHyperlinksContext and
            // SheetNameFormulaUpdater. CameraToolCellRangeUpdateRoute also takes
            // SheetNameFormulaUpdater.
            container.Register(c => new DrawingsRelationshipsWriter(
                c.Resolve<DrawingWriterContext>(),
                c.Resolve<IllustrationHyperlinksContext>(),
                c.Resolve<ExcelWriterContext>(),
                c.Resolve<IFileService>(),
                c.Resolve<IXmlDocumentService>(),
                c.Resolve<SheetNameFormulaUpdater>()));
            // Takes ParagraphUnitTextExtractor, as IllustrationHyperlinkWriterService,
            // CompatExtensionWriterRoute and ControlPropertiesWriterRoute do.
            container.Register(c => new NonVisualDrawingPropertiesRoute(
                c.Resolve<DispatchContext>(),
                c.Resolve<DrawingWriterContext>(),
                c.Resolve<ParagraphUnitTextExtractor>()));
            // Shares the single-instance IllustrationHyperlinksContext with
            // DrawingsRelationshipsWriter.
            container.Register(c => new IllustrationHyperlinkWriterService(
                c.Resolve<DrawingWriterContext>(),
                c.Resolve<IllustrationHyperlinksContext>(),
                c.Resolve<DispatchContext>(),
                c.Resolve<ParagraphUnitTextExtractor>()));
            // Hands its work to the IllustrationHyperlinkWriterService registered just above.
            container.Register(c => new IllustrationHyperlinkRoute(
                c.Resolve<DrawingWriterContext>(),
                c.Resolve<IllustrationHyperlinkWriterService>()));
            // Handed to DrawingTextWriterRoute, which also takes CommonTextExtractorVisitor.
            container.Register(c => new DrawingTextMarkupDataVisitor(
                c.Resolve<DrawingWriterContext>(),
                c.Resolve<ExcelWriterContext>(),
                c.Resolve<ParseStringToEntitiesService>(),
                c.Resolve<XlsxTextConversionService>()));
            container.Register(c => new DrawingTextWriterRoute(
                c.Resolve<DispatchContext>(),
                c.Resolve<DrawingWriterContext>(),
                c.Resolve<ActiveContentParagraphService>(),
                c.Resolve<DrawingTextMarkupDataVisitor>(),
                c.Resolve<CommonTextExtractorVisitor>(),
                c.Resolve<XlsxTextConversionService>()));
            // Takes XmlNamespaceService, as CommentNamespacesRoute and UserShapesRoute do.
            container.Register(c => new DrawingNamespacesRoute(
                c.Resolve<DrawingWriterContext>(),
                c.Resolve<XmlNamespaceService>()));
            container.Register(c => new UserShapesRoute(
                c.Resolve<DispatchContext>(),
                c.Resolve<DrawingWriterContext>(),
                c.Resolve<XmlNamespaceService>()));
            container.Register(c => new CameraToolCellRangeUpdateRoute(
                c.Resolve<DispatchContext>(),
                c.Resolve<DrawingWriterContext>(),
                c.Resolve<SheetNameFormulaUpdater>()));
            // Takes only the dispatch context and the drawing context.
            container.Register(c => new DrawingFallbackWriterRoute(
                c.Resolve<DispatchContext>(),
                c.Resolve<DrawingWriterContext>()));
            container.Register(c => new CompatExtensionWriterRoute(
                c.Resolve<DrawingWriterContext>(),
                c.Resolve<FormControlAlternativeTextWriterContext>(),
                c.Resolve<ParagraphUnitTextExtractor>()));
            // The only route in this group that also takes WorksheetWriterContext.
            container.Register(c => new ControlPropertiesWriterRoute(
                c.Resolve<DrawingWriterContext>(),
                c.Resolve<FormControlAlternativeTextWriterContext>(),
                c.Resolve<WorksheetWriterContext>(),
                c.Resolve<DispatchContext>(),
                c.Resolve<ParagraphUnitTextExtractor>()));
            container.Register(c => new ControlWriterRoute(c.Resolve<FormControlAlternativeTextWriterContext>()));
        }

        private static void RegisterMarginals(Container container)
        {
            container.Register(c => new MarginalsParagraphUnitRoute(c.Resolve<MarginalsWriterContext>()));
            // MarginalsMarkupDataVisitor keeps one StringBuilder and clears it at the start of
            // each BuildMarginalContent call. Each section's text therefore starts from empty.
            container.Register(c => new MarginalsMarkupDataVisitor(c.Resolve<TextToAbstractMarkupDataConverter>()));
            // MessageReporterService is passed as a resolver delegate, as in CacheFieldRoute, so
            // it is resolved only when a message is reported.
            container.Register(c => new MarginalTextBuilder(
                c.Resolve<ActiveContentParagraphService>(),
                c.Resolve<MarginalsMarkupDataVisitor>(),
                c.Resolve<MessageReporterService>,
                c.Resolve<XlsxTextConversionService>()));
            // Writes the kept marginal text. It reads the same MarginalsWriterContext that
            // MarginalsParagraphUnitRoute receives.
            container.Register(c => new MarginalsWriterRoute(
                c.Resolve<MarginalsWriterContext>(),
                c.Resolve<WorksheetWriterContext>(),
                c.Resolve<EntityScopeContext>(),
                c.Resolve<DispatchContext>(),
                c.Resolve<MarginalTextBuilder>()));
        }
    }
}

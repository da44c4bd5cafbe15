/*
 * Registers, in the dependency container, the stage that outputs a sheet's grid.
 * ProcessSheetGridRoute hands the sheet to SheetVisitor, which passes each grid element to one of
 * the processors registered here. Those processors in turn call the chart, diagram, hyperlink and
 * paragraph-unit services. The illustration, graphic frame, group, chart and diagram processors
 * exchange state through three context objects registered as single instances. Each registration
 * is a factory lambda. Every type these factories resolve but that is not registered here must
 * therefore be in the container before any of them runs.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid
{
    /// <summary>
    /// Registers what outputs the grid of a sheet after it is read: the route that walks it, the
    /// visitor and the processor of each kind of element, with the contexts of the illustration,
    /// chart and diagram being processed.
    /// </summary>
    internal static class GridRegistrar
    {
        /// <summary>
        /// Only adds factories, and nothing is created during this call. The lambdas resolve their
        /// dependencies only when the container runs them, so registration order need not follow
        /// dependency order.
        /// </summary>
        public static void Register(Container container)
        {
            // The route is the entry point of this stage; every processor below is reached through
            // the SheetVisitor it is given.
            container.Register(c => new ProcessSheetGridRoute(c.Resolve<ExcelParserContext>(), c.Resolve<SheetVisitor>()));
            // The visitor gets one processor per kind of grid element, plus the comment dispatcher
            // configuration and comment contexts. Arguments are matched to the constructor by
            // position. Supporting a new element kind means registering its processor and adding
            // it to this call in the matching place.
            container.Register(c => new SheetVisitor(c.Resolve<ExcelParserContext>(), c.Resolve<CellProcessor>(), c.Resolve<ThreadedCommentProcessor>(),
                c.Resolve<CommentDispatcherConfiguration>(), c.Resolve<CommentTextContext>(), c.Resolve<CommentsContext>(), c.Resolve<DataValidationProcessor>(),
                c.Resolve<GraphicFrameProcessor>(), c.Resolve<GroupProcessor>(), c.Resolve<IllustrationWithTextBoxProcessor>(),
                c.Resolve<IllustrationWithoutTextBoxProcessor>(), c.Resolve<PivotTableProcessor>(), c.Resolve<SignatureLineProcessor>(),
                c.Resolve<TableColumnHeaderProcessor>(), c.Resolve<TableProcessor>(), c.Resolve<HyperlinksProcessor>(), c.Resolve<MarginalsProcessor>()));

            // These three contexts are registered as single instances. Every processor that
            // resolves one shares the same object, so what the graphic frame, group and text box
            // processors store is what the chart and diagram processors read.
            container.Register(c => new IllustrationProcessorContext()).AsSingleInstance();
            container.Register(c => new ChartProcessorContext()).AsSingleInstance();
            container.Register(c => new DiagramProcessorContext()).AsSingleInstance();

            // The conversion properties are passed as the method group
            // c.Resolve<IPersistentFileConversionProperties>, without a call. CellProcessor thus
            // receives a delegate that resolves them whenever it is invoked, not a value fixed at
            // construction.
            container.Register(c => new CellProcessor(c.Resolve<IPersistentFileConversionProperties>, c.Resolve<CellContext>(), c.Resolve<ExcelParserContext>(),
                c.Resolve<SharedStringsParserContext>(), c.Resolve<InlineStringsDispatcherConfiguration>(), c.Resolve<CellParagraphUnitOutputService>(),
                c.Resolve<SharedStringContainerService>(), c.Resolve<NumericCellValueContainerBuilder>()));
            container.Register(c => new ThreadedCommentProcessor(c.Resolve<ThreadedCommentDispatcherConfiguration>(), c.Resolve<ExcelParserContext>(),
                c.Resolve<ThreadedCommentTextContext>(), c.Resolve<ThreadedCommentsContext>()));
            // A handler factory is resolved rather than a handler, so the bilingual content
            // handler is fetched each time output is sent.
            container.Register(c => new DataValidationProcessor(c.Resolve<GarletorFrameworkService>(), c.Resolve<Func<IBilingualContentHandler>>(), c.Resolve<ExcelParserContext>()));
            container.Register(c => new IllustrationHyperlinksProcessor(c.Resolve<IllustrationHyperlinkParagraphUnitService>()));
            container.Register(c => new ChartLegendParagraphUnitOutputService(c.Resolve<GarletorFrameworkService>(), c.Resolve<Func<IBilingualContentHandler>>(),
                c.Resolve<ITextConversionService>()));
            // ChartProcessor shares the single ChartProcessorContext with the other processors. It
            // needs the legend output service registered just above.
            container.Register(c => new ChartProcessor(c.Resolve<ChartTextDispatcherConfiguration>(), c.Resolve<ChartProcessorContext>(),
                c.Resolve<ContextInfoService>(), c.Resolve<ChartLegendParagraphUnitOutputService>()));
            // The hyperlink processor for diagram points gets the same DiagramProcessorContext as
            // DiagramProcessor, so it sees the diagram currently being processed.
            container.Register(c => new DiagramPointHyperlinksProcessor(c.Resolve<DiagramProcessorContext>(), c.Resolve<IllustrationHyperlinkParagraphUnitService>()));
            container.Register(c => new DiagramProcessor(c.Resolve<ExcelParserContext>(), c.Resolve<DiagramProcessorContext>(),
                c.Resolve<TextBodyDispatcherConfiguration>(), c.Resolve<DiagramPointAltTextParagraphUnitOutputService>(),
                c.Resolve<DiagramPointHyperlinksProcessor>(), c.Resolve<ContextInfoService>()));
            // The graphic frame processor combines the chart and diagram processors with the alt
            // text, timeline and slicer output services.
            container.Register(c => new GraphicFrameProcessor(c.Resolve<IllustrationProcessorContext>(), c.Resolve<IllustrationHyperlinksProcessor>(),
                c.Resolve<ChartProcessor>(), c.Resolve<DiagramProcessor>(), c.Resolve<IllustrationAltTextParagraphUnitOutputService>(),
                c.Resolve<ExcelParserContext>(), c.Resolve<TimelinesParagraphUnitOutputService>(), c.Resolve<SlicerParagraphUnitOutputService>()));
            // The group and illustration processors resolve the same single
            // IllustrationProcessorContext as GraphicFrameProcessor.
            container.Register(c => new GroupProcessor(c.Resolve<ExcelParserContext>(), c.Resolve<IllustrationProcessorContext>(),
                c.Resolve<IllustrationHyperlinksProcessor>(), c.Resolve<IllustrationAltTextParagraphUnitOutputService>(), c.Resolve<ContextInfoService>()));
            container.Register(c => new IllustrationWithTextBoxProcessor(c.Resolve<IllustrationProcessorContext>(), c.Resolve<TextBoxDispatcherConfiguration>(),
                c.Resolve<IllustrationHyperlinksProcessor>(), c.Resolve<IllustrationAltTextParagraphUnitOutputService>(), c.Resolve<ExcelParserContext>(),
                c.Resolve<ContextInfoService>()));
            container.Register(c => new IllustrationWithoutTextBoxProcessor(c.Resolve<IllustrationProcessorContext>(), c.Resolve<IllustrationHyperlinksProcessor>(),
                c.Resolve<IllustrationAltTextParagraphUnitOutputService>(), c.Resolve<ExcelParserContext>()));
            // The pivot table, signature line, table and hyperlink processors each pair an output
            // service with the shared parser context; the table column header processor takes only
            // its output service.
            container.Register(c => new PivotTableProcessor(c.Resolve<PivotTableParagraphUnitOutputService>(), c.Resolve<ExcelParserContext>()));
            container.Register(c => new SignatureLineProcessor(c.Resolve<SignatureLineParagraphUnitOutputService>(), c.Resolve<ExcelParserContext>()));
            container.Register(c => new TableColumnHeaderProcessor(c.Resolve<TableColumnHeaderParagraphUnitOutputService>()));
            container.Register(c => new TableProcessor(c.Resolve<ExcelParserContext>(), c.Resolve<TableParagraphUnitOutputService>()));
            container.Register(c => new HyperlinksProcessor(c.Resolve<ExcelParserContext>(), c.Resolve<HyperlinkParagraphUnitOutputService>(), c.Resolve<CellContext>()));
            // The qualified name Common.Text resolves against the enclosing Excel namespace, so
            // this is the Excel text conversion service that MarginalsProcessor applies to raw
            // header and footer text.
            container.Register(c => new MarginalsProcessor(c.Resolve<ExcelParserContext>(), c.Resolve<MarginalParser>(), c.Resolve<MarginalElementsVisitor>(),
                c.Resolve<IntermediateContentVisitor>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<ContextInfoContext>(),
                c.Resolve<Func<IBilingualContentHandler>>(), c.Resolve<Common.Text.XlsxTextConversionService>()));
        }
    }
}

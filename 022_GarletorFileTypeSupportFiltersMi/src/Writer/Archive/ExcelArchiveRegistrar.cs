/*
 * Registers container factories for the Excel archive writer and for the component that writes
 * archive part path identifiers. Each factory is a lambda that resolves its own dependencies from
 * the container only when it runs. Every type it names must therefore be resolvable by the time
 * ArchiveWriter or ArchivePartPathsIdentifierWriter is requested. Both writers take the shared
 * strings, theme, comment, threaded comment and persons writer contexts from the same container,
 * so whether they share those instances depends on how the contexts themselves are registered.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ContentTypes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Persons;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables.Timelines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables.Slicers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Themes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Archive;

internal static class ExcelArchiveRegistrar
{
    /// <summary>
    /// The container is expected to hold or gain registrations for every parser, context, service
    /// and part writer resolved below before either writer is resolved.
    /// </summary>
    public static void Register(Container container)
    {
        // ArchiveWriter takes parser and writer contexts, the content copier, the parsers for
        // shared strings, comments, threaded comments and themes, and a list of
        // IArchivePartWriter. That list is built anew each time this factory runs. Its order is
        // the order ArchiveWriter receives the writers in: document properties, styles, theme and
        // workbook come first, then tables, pivots, slicers, timelines, worksheets and shared
        // strings, then relationships, drawings, charts, diagrams and comments, with worksheet
        // relationships and content types last.
        container.Register<ArchiveWriter>(c => new ArchiveWriter(c.Resolve<ExcelWriterContext>(),
            c.Resolve<ExcelParserContext>(), c.Resolve<ArchiveContentCopier>(),
            c.Resolve<SharedStringsParser>(), c.Resolve<OriginalSharedStringsDispatcherConfiguration>(),
            c.Resolve<CommentsParser>(), c.Resolve<ThreadedCommentsParser>(), c.Resolve<IFileService>(),
            c.Resolve<SharedStringsWriterContext>(), c.Resolve<CommentWriterContext>(),
            c.Resolve<ThreadedCommentWriterContext>(), c.Resolve<PersonsWriterContext>(), c.Resolve<ThemeWriterContext>(),
            c.Resolve<ThemeParser>(), c.Resolve<ThemeContext>(), new List<IArchivePartWriter>
            {
                c.Resolve<SummaryPropertiesWriter>(),
                c.Resolve<CustomPropertiesWriter>(),
                c.Resolve<StylesWriter>(),
                c.Resolve<ExcelThemeWriter>(),
                c.Resolve<WorkbookWriter>(),
                c.Resolve<TablesWriter>(),
                c.Resolve<PivotTablesWriter>(),
                c.Resolve<TableSlicersWriter>(),
                c.Resolve<TimelineFileWriter>(),
                c.Resolve<WorksheetWriter>(),
                c.Resolve<SharedStringsWriter>(),
                c.Resolve<WorkbookRelsWriter>(),
                c.Resolve<DrawingsWriter>(),
                c.Resolve<DrawingsRelationshipsWriter>(),
                c.Resolve<ChartsWriter>(),
                c.Resolve<DiagramsWriter>(),
                c.Resolve<DiagramsDataModelRelsWriter>(),
                c.Resolve<CommentsWriter>(),
                c.Resolve<ThreadedCommentsWriter>(),
                c.Resolve<PersonsWriter>(),
                c.Resolve<VmlDrawingWriter>(),
                c.Resolve<WorksheetRelsWriter>(),
                c.Resolve<ContentTypesWriter>()
            }));

        // The registered type is inferred from the lambda's return type. This writer gets the
        // styles, drawing and document-properties contexts in addition to the shared ones, along
        // with the XML document service and the progress tracker.
        container.Register(c => new ArchivePartPathsIdentifierWriter(
            c.Resolve<SharedStringsWriterContext>(),
            c.Resolve<StylesWriterContext>(),
            c.Resolve<ThemeWriterContext>(),
            c.Resolve<IXmlDocumentService>(),
            c.Resolve<CommentWriterContext>(),
            c.Resolve<ThreadedCommentWriterContext>(),
            c.Resolve<PersonsWriterContext>(),
            c.Resolve<ProgressTracker>(),
            c.Resolve<DrawingWriterContext>(),
            c.Resolve<XlsxDocumentPropertiesWriterContext>()));
    }
}

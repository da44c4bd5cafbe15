/*
 * Sets up the Excel parser by handing one shared dependency container to each feature area's
 * static registrar in turn. These areas cover workbook and worksheet structure, strings, cells,
 * drawings, charts, comments, tables, hyperlinks, merged cells and others. Every registrar gets
 * the same instance, so all of their registrations build up in that one container. The method
 * returns nothing; its only effect is what the registrars add to the container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.MergeCells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser
{
    /// <summary>
    /// Static and stateless, with no fields. Calling Register a second time repeats every
    /// registration, and the result then depends on how the container handles duplicates.
    /// </summary>
    internal static class ExcelParserRegistrar
    {
        public static void Register(Container container)
        {
            // The calls run in exactly the written order, from context and archive first to merge
            // cells last. Whether any registrar relies on an earlier one having run is decided
            // inside those registrars and the container.
            ExcelContextRegistrar.Register(container);
            ExcelArchiveRegistrar.Register(container);
            DocumentPropertiesRegistrar.Register(container);
            GridRegistrar.Register(container);
            WorkbookRegistrar.Register(container);
            StringsRegistrar.Register(container);
            SharedStringsRegistrar.Register(container);
            WorksheetRegistrar.Register(container);
            CellsRegistrar.Register(container);
            InlineStringRegistrar.Register(container);
            MarginalsRegistrar.Register(container);
            DrawingsRegistrar.Register(container);
            ChartsRegistrar.Register(container);
            DiagramsRegistrar.Register(container);
            PersonsRegistrar.Register(container);
            CommentsRegistrar.Register(container);
            ThreadedCommentsRegistrar.Register(container);
            TablesRegistrar.Register(container);
            PivotTablesRegistrar.Register(container);
            HyperlinksRegistrar.Register(container);
            ExtensionsRegistrar.Register(container);
            SignatureLineRegistrar.Register(container);
            MergeCellsRegistrar.Register(container);
        }
    }
}

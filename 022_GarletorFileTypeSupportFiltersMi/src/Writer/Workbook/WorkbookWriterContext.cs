/*
 * Holds the markup writer for the workbook part, shared between WorkbookWriter and the routes run
 * while the workbook is parsed.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook
{
    internal class WorkbookWriterContext
    {
        public MarkupWriter WorkbookWriter { get; set; }
    }
}

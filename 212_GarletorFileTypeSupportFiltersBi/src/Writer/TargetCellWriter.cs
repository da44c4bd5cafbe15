/*
 * The visitor gathers the translation's plain text before any cell is touched. It skips
 * placeholders and deleted revisions, and that text decides the number case. The target cell is
 * found or created through the writer context. A string is always appended to the shared string
 * table as a new entry and never matched against existing ones.
 */
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml.Spreadsheet;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.WriterContentProcessors;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Writer
{
    /// <summary>
    /// Writes a paragraph unit's translation into its target cell: a number (where the source cell is a number and
    /// the translation is plain text that reads as one) as the cell's value, any other translation as a new rich
    /// text shared string. A unit without a translation leaves its target cell as it is.
    /// </summary>
    internal class TargetCellWriter
    {
        private readonly IWriterContext _writerContext;
        private readonly SharedStringItemProcessor _sharedStringItemProcessor;

        public TargetCellWriter(IWriterContext writerContext, SharedStringItemProcessor sharedStringItemProcessor)
        {
            _writerContext = writerContext;
            _sharedStringItemProcessor = sharedStringItemProcessor;
        }

        public void Write(ParagraphUnitFound message)
        {
            var paragraphUnit = message.ParagraphUnit;
            var translation = paragraphUnit.Target;
            var visitor = new MarkupDataElementVisitorService();
            foreach (var markupData in translation)
            {
                markupData.AcceptVisitor(visitor);
            }
            // A translation with neither text nor tags, such as an empty one, returns here before
            // any cell is created.
            if (!translation.AllSubItems.Any(item => item is IText || item is IAbstractTag))
            {
                return;
            }

            var targetCell = _writerContext.GetOrCreateCell(paragraphUnit.GetDefaultContextMetadata("Target cell"));
            // Any tag in the translation rules out the number case, even when its text reads as a
            // number.
            if (IsNumber(message.SourceCell) && !translation.AllSubItems.OfType<IAbstractTag>().Any()
                && CellProcessingHelpers.IsNumberContent(visitor.Text))
            {
                // With no data type, the cell's value is read as a number.
                targetCell.DataType = null;
                targetCell.CellValue = new CellValue(visitor.Text);
                return;
            }

            var sharedStringTable = _writerContext.SharedStringTable;
            var item = new SharedStringItem { InnerXml = _sharedStringItemProcessor.ConstructContentForSharedString(paragraphUnit, translation) };
            sharedStringTable.AppendChild(item);
            // The new item is the last child, so its index is the count minus one. For example, a
            // table of 10 items gains item 11 at index 10. Both Count and UniqueCount are set to
            // the number of items.
            var count = sharedStringTable.ChildElements.Count;
            sharedStringTable.UniqueCount = (uint)count;
            sharedStringTable.Count = (uint)count;
            // The inline string and formula are removed so that the cell holds only the shared
            // string reference.
            targetCell.InlineString = null;
            targetCell.CellFormula = null;
            targetCell.DataType = CellValues.SharedString;
            targetCell.CellValue = new CellValue((count - 1).ToString(CultureInfo.InvariantCulture));
        }

        private static bool IsNumber(Cell cell)
        {
            // A cell with no data type counts as a number, as the spreadsheet format defines. A
            // missing cell or a missing value is never a number.
            return cell?.CellValue != null && (cell.DataType == null || cell.DataType.Value == CellValues.Number);
        }
    }
}

/*
 * Handles each RowFound message the parser publishes, using the column letters and flags of the
 * parser context's settings, the shared strings the parser stored there before any row, and the
 * context's pending sheet id. A row is dropped when its source cell has no text or the content
 * processor returns nothing for it; otherwise the unit goes out as ParagraphUnitFound together
 * with the source cell. The segment counter lives as long as the instance and runs on across every
 * sheet.
 */
using System;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml.Spreadsheet;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Common;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Font = Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles.Font;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser
{
    /// <summary>
    /// Makes a row whose source column holds text a paragraph unit of one segment pair: the source cell's content
    /// as the source, the target cell's as its translation (an empty segment where the row has none), the comment
    /// cell's text as a comment. The unit's default context names its cells and, on the first unit of a sheet, the
    /// sheet, so that the writer finds them again.
    /// </summary>
    internal class RowProcessor
    {
        private readonly IParserContext _parserContext;
        private readonly CellContentProcessor _cellContentProcessor;
        private readonly StringItemProcessor _stringItemProcessor;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IMessagePublisher _messagePublisher;
        /// <summary>
        /// Raised for each row whose source cell has text, even one dropped later, so ids can skip
        /// a number.
        /// </summary>
        private int _segmentNumber;

        public RowProcessor(IParserContext parserContext, CellContentProcessor cellContentProcessor,
            StringItemProcessor stringItemProcessor, IGarletorFrameworkService garletorFrameworkService, IMessagePublisher messagePublisher)
        {
            _parserContext = parserContext;
            _cellContentProcessor = cellContentProcessor;
            _stringItemProcessor = stringItemProcessor;
            _garletorFrameworkService = garletorFrameworkService;
            _messagePublisher = messagePublisher;
        }

        public void Process(RowFound message)
        {
            var settings = _parserContext.Settings;
            var row = message.Row;
            // A row without an index gives 0, used only to build cell references.
            var rowNumber = (int)(row.RowIndex?.Value ?? 0);
            var sourceCell = FindCell(row, settings.SourceColumn);
            if (!HasContent(sourceCell))
            {
                return;
            }

            var targetCell = FindCell(row, settings.TargetColumn);
            var hasTranslation = HasContent(targetCell);
            // A translation is confirmed or locked only when the target cell has text and the
            // matching setting is on.
            var segmentPairProperties = _garletorFrameworkService.CreateSegmentPairProperties(
                hasTranslation && settings.ConfirmExistingTranslations, hasTranslation && settings.LockExistingTranslations);
            // Pre-increment: the first unit's id is "1", the second "2".
            segmentPairProperties.Id = new SegmentId((++_segmentNumber).ToString(CultureInfo.InvariantCulture));

            var source = _cellContentProcessor.ProcessCell(sourceCell, segmentPairProperties);
            if (source == null)
            {
                return;
            }
            // A textless or absent target cell, or one the processor returns null for, falls back
            // to processing a null cell, which gives the empty translation segment.
            var target = _cellContentProcessor.ProcessCell(hasTranslation ? targetCell : null, segmentPairProperties)
                         ?? _cellContentProcessor.ProcessCell(null, segmentPairProperties);

            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit();
            paragraphUnit.Source.Add(source);
            paragraphUnit.Target.Add(target);
            // The source cell's own reference wins; the one built from the column and row number,
            // such as B and 7, is used only when the cell has none.
            paragraphUnit.SetDefaultContextMetadata("Source cell", sourceCell.CellReference?.Value ?? new CellReference(settings.SourceColumn, rowNumber).FullReference);
            // Built from the settings even when the row has no target cell, so the unit still
            // names where its translation belongs.
            paragraphUnit.SetDefaultContextMetadata("Target cell", new CellReference(settings.TargetColumn, rowNumber).FullReference);
            if (!string.IsNullOrEmpty(settings.CommentColumn))
            {
                paragraphUnit.SetDefaultContextMetadata("Comment cell", new CellReference(settings.CommentColumn, rowNumber).FullReference);
                AddComment(paragraphUnit, FindCell(row, settings.CommentColumn));
            }
            // Only the first unit after the parser sets a sheet id carries it; clearing it here
            // keeps it off later units of that sheet.
            if (_parserContext.PendingSheetId != null)
            {
                paragraphUnit.SetDefaultContextMetadata("Sheet status", _parserContext.PendingSheetId);
                _parserContext.PendingSheetId = null;
            }
            // The source cell's own font wraps its content as a tag pair; the translation keeps the target cell's
            // font instead.
            var cellFont = _stringItemProcessor.GetFont(sourceCell);
            // The flag is set only when the source cell's format applies a font that sets at least
            // one value.
            if (!cellFont.IsEmpty && !cellFont.IsEqual(Font.Default))
            {
                paragraphUnit.SetDefaultContextMetadata("IgnoreSourceCellFormatting", bool.TrueString);
            }

            _messagePublisher.Publish(new ParagraphUnitFound(paragraphUnit, sourceCell));
        }

        private void AddComment(IParagraphUnit paragraphUnit, Cell commentCell)
        {
            var text = PlainText(commentCell);
            // A blank or whitespace-only comment cell leaves the unit without comments.
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }
            paragraphUnit.Properties.Comments = _garletorFrameworkService.CreateCommentProperties();
            paragraphUnit.Properties.Comments.Add(_garletorFrameworkService.CreateComment(text));
        }

        private static Cell FindCell(Row row, string column)
        {
            if (string.IsNullOrEmpty(column))
            {
                return null;
            }
            // The column name is compared ignoring case, so a setting of "b" finds cell B12; cells
            // without a reference are skipped.
            return row.Elements<Cell>().FirstOrDefault(cell => cell.CellReference != null &&
                string.Equals(CellReference.FromFullReference(cell.CellReference.Value).ColumnReference.Name, column, StringComparison.OrdinalIgnoreCase));
        }

        private bool HasContent(Cell cell)
        {
            return !string.IsNullOrEmpty(PlainText(cell));
        }

        /// <summary>
        /// The text of a cell: its shared string's runs, its inline string or its value.
        /// </summary>
        private string PlainText(Cell cell)
        {
            if (cell == null)
            {
                return null;
            }
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString && cell.CellValue != null)
            {
                // A shared-string cell holds the item's index; its text is the runs' text joined,
                // so runs "Hel" and "lo" give "Hello".
                return string.Concat(_parserContext.GetStringItem(cell.CellValue.Text).Runs.Select(run => run.Text));
            }
            if (cell.DataType != null && cell.DataType.Value == CellValues.InlineString)
            {
                return cell.InlineString?.InnerText;
            }
            // Any other cell gives its raw value, so a number such as 42 counts as content.
            return cell.CellValue?.Text;
        }
    }
}

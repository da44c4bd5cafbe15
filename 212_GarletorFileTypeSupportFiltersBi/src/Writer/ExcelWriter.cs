/*
 * Sends each paragraph unit to its worksheet cell during writing, raising Dispatch with the unit
 * and the matching Cell. A unit with "Sheet status" metadata first changes the current worksheet.
 * The metadata gives either a relationship id, or "New sheet", which takes the next sheet in
 * workbook order. The cell is then found from the "Source cell" metadata. Call Initialize before
 * each document so that sheet counting starts from the first sheet.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Writer
{
    // ReSharper disable once UnusedMember.Global
    internal class ExcelWriter : IExcelWriter
    {
        private readonly IWriterContext _writerContext;
        /// <summary>
        /// This counts the "New sheet" markers handled so far and is used as the index into
        /// GetSheets.
        /// </summary>
        private int _currentWorksheetNumber;
        public event Action<IMessage> Dispatch;

        public ExcelWriter(IWriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        public void Initialize()
        {
            _currentWorksheetNumber = 0;
        }

        public void Process(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.DefaultContextContainsMetadata("Sheet status"))
                LoadNextSheet(paragraphUnit.GetDefaultContextMetadata("Sheet status"));

            Cell sourceCell = _writerContext.GetCell(paragraphUnit.GetDefaultContextMetadata("Source cell"));

            Publish(paragraphUnit, sourceCell);
        }

        private void LoadNextSheet(string metadataSheetRelId)
        {
            string sheetRelId = GetSheetRelationshipId(metadataSheetRelId);
            _writerContext.CurrentWorksheet = _writerContext.GetWorksheet(sheetRelId);
        }

        private string GetSheetRelationshipId(string metadataSheetRelId)
        {
            // For example, the first "New sheet" resolves to sheet 0's Id and the second to sheet
            // 1's Id. If there are more markers than sheets, ElementAt throws.
            if (metadataSheetRelId != "New sheet")
                return metadataSheetRelId;

            Sheet sheet = _writerContext.GetSheets().ElementAt(_currentWorksheetNumber);
            _currentWorksheetNumber++;

            return sheet.Id;
        }

        private void Publish(IParagraphUnit paragraphUnit, Cell sourceCell)
        {
            // If no handler is subscribed, the unit is not dispatched.
            Dispatch?.Invoke(new ParagraphUnitFound(paragraphUnit, sourceCell));
        }
    }
}

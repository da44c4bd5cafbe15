/*
 * Opens the spreadsheet at FilePath through an injected document opener to check whether the
 * package can be read, to run schema validation and to test for cells. FilePath must be set before
 * any call. Each check opens the document read-only and closes it before returning.
 * OpenSpreadsheetDocument instead hands the open document to the caller, who must close it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Validation;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.OpenXmlSdk;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services
{
    internal class ExcelService : IExcelService
    {
        private readonly ISpreadsheetDocument _spreadsheetDocument;
        private readonly IOpenXmlValidator _validator;
        private readonly IEncryptedArchiveDetector _encryptionDetector;

        public ExcelService(ISpreadsheetDocument spreadsheetDocument,
            IOpenXmlValidator validator,
            IEncryptedArchiveDetector encryptionDetector)
        {
            _spreadsheetDocument = spreadsheetDocument;
            _validator = validator;
            _encryptionDetector = encryptionDetector;
        }

        public string FilePath { get; set; }

        public SpreadsheetDocument OpenSpreadsheetDocument(bool isEditable)
        {
            return _spreadsheetDocument.Open(FilePath, isEditable);
        }

        public ArchiveState ArchiveStructureStatus()
        {
            try
            {
                SpreadsheetDocument spreadsheetDocument = OpenSpreadsheetDocument(false);
                CloseDocument(spreadsheetDocument);
            }
            catch (Exception e) when (e is InvalidDataException || e is FileFormatException)
            {
                // Opening an encrypted file fails with the same exception types as a damaged one,
                // so the detector is asked which of the two it is.
                return FileProtectedByPassword(FilePath)
                    ? ArchiveState.EncryptedDocument
                    : ArchiveState.Corrupt;
            }
            catch (OpenXmlPackageException)
            {
                // Package-level errors count as corruption without an encryption check. Exception
                // types not caught here propagate to the caller.
                return ArchiveState.Corrupt;
            }

            return ArchiveState.Valid;
        }

        public IEnumerable<ValidationErrorInfo> ValidateSpreadsheetDocument()
        {
            var spreadsheetDocument = OpenSpreadsheetDocument(false);
            var result = _validator.Validate(spreadsheetDocument);
            CloseDocument(spreadsheetDocument);
            return result;
        }

        public bool IsFileWithoutCells()
        {
            SpreadsheetDocument spreadsheetDocument = OpenSpreadsheetDocument(false);
            var noSpreadsheetContentInFile = !ContainsCells(spreadsheetDocument.WorkbookPart);
            CloseDocument(spreadsheetDocument);
            return noSpreadsheetContentInFile;
        }

        protected virtual bool ContainsCells(WorkbookPart workbookPart)
        {
            // Returns false when there are no worksheet parts or no worksheet has any cell, which
            // makes IsFileWithoutCells report true. The search stops at the first cell found.
            return workbookPart.WorksheetParts.Any(worksheetPart => worksheetPart.Worksheet.Descendants<Cell>().Any());
        }

        private bool FileProtectedByPassword(string filePath)
        {
            return _encryptionDetector.ArchiveHasEncryptedFormat(filePath);
        }

        private void CloseDocument(OpenXmlPackage document)
        {
            document.Close();
        }
    }
}

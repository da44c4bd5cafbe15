/*
 * Collects signature lines in order, and the last one added is the current line. Each setter
 * writes to that current line, so InitializeSignatureLine must run before any of them. On an empty
 * list, CurrentSignatureLine is null and a setter throws a NullReferenceException. Lines are
 * looked up by exact, case-sensitive worksheet-path equality.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SignatureLines
{
    internal class SignatureLineWriterContext
    {
        private readonly List<SignatureLine> _signatureLines;

        /// <summary>
        /// LastOrDefault returns null until the first initialization.
        /// </summary>
        public SignatureLine CurrentSignatureLine => _signatureLines.LastOrDefault();

        public SignatureLineWriterContext()
        {
            _signatureLines = new List<SignatureLine>();
        }

        public void InitializeSignatureLine(string id)
        {
            var signatureLine = new SignatureLine
            {
                Id = id
            };

            // Appending makes the new line current, and earlier lines are not modified further.
            _signatureLines.Add(signatureLine);
        }

        public void AddTitleToSignatureLine(string title)
        {
            CurrentSignatureLine.Title = title;
        }

        public void AddNameToSignatureLine(string name)
        {
            CurrentSignatureLine.Name = name;
        }

        public void AddEmailToSignature(string email)
        {
            CurrentSignatureLine.Email = email;
        }

        public void AddWorksheetRelativePathToSignature(string worksheetRelativePath)
        {
            CurrentSignatureLine.WorksheetRelativePath = worksheetRelativePath;
        }

        public bool HasSignatureLinesOnCurrentWorksheet(string worksheetRelativePath)
        {
            // Exact string equality, so paths must match character for character.
            return _signatureLines.Exists(signatureLine => signatureLine.WorksheetRelativePath == worksheetRelativePath);
        }

        public IEnumerable<SignatureLine> GetSignatureLinesForWorksheet(string worksheetRelativePath)
        {
            // Where is lazily evaluated, so results reflect lines added before enumeration begins.
            return _signatureLines.Where(signatureLine => signatureLine.WorksheetRelativePath == worksheetRelativePath);
        }

        /// <summary>
        /// Writes Id, whereas ShapeId is set only by AddShapeIdToSignature.
        /// </summary>
        public void AddIdToSignatureLine(string shapeId)
        {
            CurrentSignatureLine.Id = shapeId;
        }

        public void AddAlternativeTextToSignature(string alternativeText)
        {
            CurrentSignatureLine.AlternativeText = alternativeText;
        }

        public void AddShapeIdToSignature(string shapeId)
        {
            CurrentSignatureLine.ShapeId = shapeId;
        }
    }
}

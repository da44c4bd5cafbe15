using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines
{
    /// <summary>
    /// The VML shape (v:shape of a legacy drawing) being read: its id, whether it is hidden, its
    /// alternative text and, when it is a signature line, the signature line it gives with its
    /// signer, title, e-mail and anchor cell.
    /// </summary>
    internal class OldShapeContext
    {
        private string _shapeId;
        private bool _isHidden;
        private string _alternativeText;

        public SignatureLine SignatureLine { get; private set; }

        public void SetShapeId(string shapeId)
        {
            _shapeId = shapeId;
            if (SignatureLine != null)
            {
                SignatureLine.ShapeId = shapeId;
            }
        }

        public string GetShapeId()
        {
            return _shapeId;
        }

        public void SetHiddenState(bool isHidden)
        {
            _isHidden = isHidden;
            if (SignatureLine != null)
            {
                SignatureLine.IsHidden = isHidden;
            }
        }

        public bool IsHidden()
        {
            return _isHidden;
        }

        public void SetAlternativeText(string alternativeText)
        {
            _alternativeText = alternativeText;
            if (SignatureLine != null)
            {
                SignatureLine.AlternativeText = alternativeText;
            }
        }

        /// <summary>
        /// The shape is a signature line: it takes what was read of the shape so far.
        /// </summary>
        public void InitializeSignature()
        {
            SignatureLine = new SignatureLine
            {
                ShapeId = _shapeId,
                IsHidden = _isHidden,
                AlternativeText = _alternativeText
            };
        }

        public void SetSheetRelativePath(string sheetRelativePath)
        {
            SignatureLine.WorksheetRelativePath = sheetRelativePath;
        }

        public void SetName(string name)
        {
            SignatureLine.Name = name;
        }

        public void SetTitle(string title)
        {
            SignatureLine.Title = title;
        }

        public void SetEmail(string email)
        {
            SignatureLine.Email = email;
        }

        public void SetId(string id)
        {
            SignatureLine.Id = id;
        }

        /// <summary>
        /// Reads the top left cell from a VML anchor ("left column, left offset, top row, top
        /// offset, …", counted from 0).
        /// </summary>
        public void SetCellReference(string anchor)
        {
            var values = anchor.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length < 3 ||
                !int.TryParse(values[0].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var column) ||
                !int.TryParse(values[2].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var row))
            {
                return;
            }

            SignatureLine.TopLeftCellReference = new CellReference(new ColumnReference(column + 1), row + 1);
        }

        /// <summary>
        /// Forgets the shape read, for the next one.
        /// </summary>
        public void ResetContext()
        {
            _shapeId = null;
            _isHidden = false;
            _alternativeText = null;
            SignatureLine = null;
        }
    }
}

using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    /// <summary>
    /// The cell formats of the styles part (cellXfs), in their order there: a cell's style index
    /// is a position in this list.
    /// </summary>
    internal class CellFormats
    {
        private readonly IList<CellFormat> _cellFormats = new List<CellFormat>();

        public void AddCellFormat(CellFormat cellFormat)
        {
            _cellFormats.Add(cellFormat);
        }

        /// <summary>
        /// A format index the list does not hold (a workbook without styles) gives the default
        /// format, which applies the default font.
        /// </summary>
        public CellFormat GetCellFormat(int index)
        {
            return index >= 0 && index < _cellFormats.Count ? _cellFormats[index] : new CellFormat();
        }
    }
}

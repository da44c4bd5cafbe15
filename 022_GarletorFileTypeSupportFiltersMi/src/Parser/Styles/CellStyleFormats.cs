using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    /// <summary>
    /// The cell style formats of the styles part (cellStyleXfs), in their order there: a cell
    /// format names the style format it is based on by its position in this list.
    /// </summary>
    internal class CellStyleFormats
    {
        private readonly IList<CellFormat> _cellStyleFormats = new List<CellFormat>();

        public void AddCellStyleFormat(CellFormat cellStyleFormat)
        {
            _cellStyleFormats.Add(cellStyleFormat);
        }

        public bool TryGetCellStyleFormat(int index, out CellFormat cellStyleFormat)
        {
            cellStyleFormat = index >= 0 && index < _cellStyleFormats.Count ? _cellStyleFormats[index] : null;
            return cellStyleFormat != null;
        }
    }
}

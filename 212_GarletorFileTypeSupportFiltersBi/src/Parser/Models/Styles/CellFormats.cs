/*
 * Keeps cell formats in insertion order for lookup by position.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles
{
    internal class CellFormats
    {
        private readonly IList<CellFormat> _cellFormats;

        public CellFormats()
        {
            _cellFormats = new List<CellFormat>();
        }

        public void AddCellFormat(CellFormat cellFormat)
        {
            _cellFormats.Add(cellFormat);
        }

        public CellFormat GetCellFormat(int index) 
        {
            // A fresh default format is returned only when the list is empty. Otherwise the index
            // goes straight to the list, which throws if it is out of range.
            if (index >= _cellFormats.Count && _cellFormats.Count == 0)
            {
                return new CellFormat();
            }
            return _cellFormats[index];
        }

    }
}

using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    /// <summary>
    /// The styles of the workbook being read: the path of its styles part, its fonts, cell style
    /// formats, cell formats and indexed color palette.
    /// </summary>
    internal class StylesContext
    {
        private Fonts _fonts = new Fonts();
        private CellStyleFormats _cellStyleFormats = new CellStyleFormats();
        private CellFormats _cellFormats = new CellFormats();
        private IList<string> _indexedColors = new List<string>();

        public string StylesPath { get; set; }

        public void StoreFonts(Fonts fonts)
        {
            _fonts = fonts;
        }

        public void StoreCellStyleFormats(CellStyleFormats cellStyleFormats)
        {
            _cellStyleFormats = cellStyleFormats;
        }

        public void StoreCellFormats(CellFormats cellFormats)
        {
            _cellFormats = cellFormats;
        }

        /// <summary>
        /// Replaces the default palette with the workbook's own (ARGB values in index order).
        /// </summary>
        public void StoreIndexedColors(IList<string> indexedColors)
        {
            _indexedColors = indexedColors;
        }

        public bool TryGetFont(int fontIndex, out Font font)
        {
            return _fonts.TryGetFont(fontIndex, out font);
        }

        public bool TryGetCellStyleFormat(int index, out CellFormat cellStyleFormat)
        {
            return _cellStyleFormats.TryGetCellStyleFormat(index, out cellStyleFormat);
        }

        public CellFormat GetCellFormat(int formatIndex)
        {
            return _cellFormats.GetCellFormat(formatIndex);
        }

        /// <summary>
        /// The ARGB value of a palette color: the workbook's palette where it has one, else the
        /// default palette of SpreadsheetML.
        /// </summary>
        public bool TryGetIndexedColor(int index, out string argb)
        {
            var palette = _indexedColors.Count > 0 ? _indexedColors : IndexedColorsExtractor.DefaultIndexedColors;
            argb = index >= 0 && index < palette.Count ? palette[index] : null;
            return argb != null;
        }
    }
}

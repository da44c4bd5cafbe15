using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Context
{
    /// <summary>
    /// The styles of the workbook being read or written: its fonts and cell formats (fonts first, as formats name
    /// their font by index), and the indexed color palette of SpreadsheetML.
    /// </summary>
    internal class StylesContext
    {
        /// <summary>
        /// The default palette of SpreadsheetML: the ARGB values of indexed colors 0 to 65.
        /// </summary>
        private static readonly IList<string> DefaultIndexedColors = new List<string>
        {
            "FF000000", "FFFFFFFF", "FFFF0000", "FF00FF00", "FF0000FF", "FFFFFF00", "FFFF00FF", "FF00FFFF",
            "FF000000", "FFFFFFFF", "FFFF0000", "FF00FF00", "FF0000FF", "FFFFFF00", "FFFF00FF", "FF00FFFF",
            "FF800000", "FF008000", "FF000080", "FF808000", "FF800080", "FF008080", "FFC0C0C0", "FF808080",
            "FF9999FF", "FF993366", "FFFFFFCC", "FFCCFFFF", "FF660066", "FFFF8080", "FF0066CC", "FFCCCCFF",
            "FF000080", "FFFF00FF", "FFFFFF00", "FF00FFFF", "FF800080", "FF800000", "FF008080", "FF0000FF",
            "FF00CCFF", "FFCCFFFF", "FFCCFFCC", "FFFFFF99", "FF99CCFF", "FFFF99CC", "FFCC99FF", "FFFFCC99",
            "FF3366FF", "FF33CCCC", "FF99CC00", "FFFFCC00", "FFFF9900", "FFFF6600", "FF666699", "FF969696",
            "FF003366", "FF339966", "FF003300", "FF333300", "FF993300", "FF993366", "FF333399", "FF333333",
            "FF000000", "FFFFFFFF"
        };

        private Fonts _fonts = new Fonts();
        private CellFormats _cellFormats = new CellFormats();

        public void StoreFonts(Fonts fonts)
        {
            _fonts = fonts;
        }

        public void StoreCellFormats(CellFormats cellFormats)
        {
            _cellFormats = cellFormats;
        }

        public Font GetFont(int fontIndex)
        {
            return _fonts.GetFont(fontIndex);
        }

        public CellFormat GetCellFormat(int formatIndex)
        {
            return _cellFormats.GetCellFormat(formatIndex);
        }

        public bool TryGetIndexedColor(int index, out string argb)
        {
            argb = index >= 0 && index < DefaultIndexedColors.Count ? DefaultIndexedColors[index] : null;
            return argb != null;
        }
    }
}

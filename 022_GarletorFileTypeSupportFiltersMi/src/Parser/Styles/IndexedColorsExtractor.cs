/*
 * Reads the indexed color palette that a workbook defines in its styles part, as a list of ARGB
 * strings in palette order. The styles context looks colors up by index in this list. It uses the
 * built-in default palette when the list is empty, so an empty result means the workbook keeps the
 * default.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    /// <summary>
    /// Reads the workbook's own indexed color palette (colors/indexedColors/rgbColor) from the
    /// styles part.
    /// </summary>
    internal class IndexedColorsExtractor
    {
        /// <summary>
        /// The palette SpreadsheetML uses when a workbook does not define its own; indexes 64 and
        /// 65 are the system foreground and background.
        /// </summary>
        public static readonly IList<string> DefaultIndexedColors = new List<string>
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

        public IList<string> ExtractColors(XElement stylesXmlRoot)
        {
            // Elements are matched by local name, whatever their namespace. A null root, or a
            // styles part without colors or indexedColors, gives an empty list.
            var colors = stylesXmlRoot?.Elements().FirstOrDefault(e => e.Name.LocalName == StylesConstants.Colors);
            var indexedColors = colors?.Elements().FirstOrDefault(e => e.Name.LocalName == StylesConstants.IndexedColors);
            if (indexedColors == null)
            {
                return new List<string>();
            }

            // Only rgbColor children are read. One without an rgb value, or with an empty one, is
            // left out, and values are kept as written.
            return indexedColors.Elements()
                .Where(e => e.Name.LocalName == StylesConstants.RgbColor)
                .Select(e => (string)e.Attribute(StylesConstants.Rgb))
                .Where(rgb => !string.IsNullOrEmpty(rgb))
                .ToList();
        }
    }
}

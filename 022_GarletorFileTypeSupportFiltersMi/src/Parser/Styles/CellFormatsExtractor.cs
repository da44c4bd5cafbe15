/*
 * Builds the cell style formats and cell formats of the styles part from its XML. Both go through
 * ExtractCellFormat, which resolves a format's font through the fonts already stored in the styles
 * context. Cell formats also look up their base style format there. So the fonts and the cell
 * style formats must be stored before ExtractCellFormats runs. A value that a format does not give
 * is taken from its base, or else keeps the CellFormat default.
 */
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    /// <summary>
    /// Reads the cell style formats (cellStyleXfs) and cell formats (cellXfs) of the styles part.
    /// Fonts are looked up in the styles context, so they are extracted before the formats.
    /// </summary>
    internal class CellFormatsExtractor
    {
        private readonly StylesContext _stylesContext;

        public CellFormatsExtractor(StylesContext stylesContext)
        {
            _stylesContext = stylesContext;
        }

        public CellStyleFormats ExtractCellStyleFormats(XElement stylesXmlRoot)
        {
            var cellStyleFormats = new CellStyleFormats();
            foreach (var formatElement in GetFormatElements(stylesXmlRoot, StylesConstants.CellStyleFormats))
            {
                // Style formats have no base, so any values they lack keep CellFormat's defaults.
                cellStyleFormats.AddCellStyleFormat(ExtractCellFormat(formatElement, null));
            }

            return cellStyleFormats;
        }

        /// <summary>
        /// A cell format that does not apply a font or reading order of its own takes those of the
        /// cell style format it is based on (xfId).
        /// </summary>
        public CellFormats ExtractCellFormats(XElement stylesXmlRoot)
        {
            var cellFormats = new CellFormats();
            foreach (var formatElement in GetFormatElements(stylesXmlRoot, StylesConstants.CellFormats))
            {
                CellFormat cellStyleFormat = null;
                // A missing or non-integer xfId, or one past the end of the style formats, leaves
                // the base null.
                var cellStyleId = ParseInteger((string)formatElement.Attribute(StylesConstants.CellStyleId));
                if (cellStyleId.HasValue)
                {
                    _stylesContext.TryGetCellStyleFormat(cellStyleId.Value, out cellStyleFormat);
                }

                cellFormats.AddCellFormat(ExtractCellFormat(formatElement, cellStyleFormat));
            }

            return cellFormats;
        }

        private static System.Collections.Generic.IEnumerable<XElement> GetFormatElements(XElement stylesXmlRoot, string collectionName)
        {
            // Only the first child with the collection's local name is read, whatever its
            // namespace. A null root or a missing collection gives no formats.
            var collection = stylesXmlRoot?.Elements().FirstOrDefault(e => e.Name.LocalName == collectionName);
            return collection == null
                ? Enumerable.Empty<XElement>()
                : collection.Elements().Where(e => e.Name.LocalName == StylesConstants.CellFormat);
        }

        private CellFormat ExtractCellFormat(XElement formatElement, CellFormat cellStyleFormat)
        {
            var cellFormat = new CellFormat();

            var fontId = ParseInteger((string)formatElement.Attribute(StylesConstants.FontId));
            var applyFont = (string)formatElement.Attribute(StylesConstants.ApplyFont);
            // A fontId that is missing or matches no font falls back to the base's font. Without a
            // base, the format keeps Font.Default.
            if (fontId.HasValue && _stylesContext.TryGetFont(fontId.Value, out var font))
            {
                cellFormat.Font = font;
            }
            else if (cellStyleFormat != null)
            {
                cellFormat.Font = cellStyleFormat.Font;
            }

            if (applyFont != null)
            {
                // Only "1" and "true" turn the font on; any other value, such as "0" or "TRUE",
                // turns it off. An absent applyFont keeps true and is not taken from the base.
                cellFormat.ApplyFont = applyFont == "1" || applyFont == "true";
            }

            var alignment = formatElement.Elements().FirstOrDefault(e => e.Name.LocalName == StylesConstants.Alignment);
            var readingOrder = (string)alignment?.Attribute(StylesConstants.ReadingOrder);
            if (readingOrder != null)
            {
                // Any reading order value besides the right-to-left and context values means left
                // to right.
                cellFormat.ReadingOrder = readingOrder == StylesConstants.RightToLeftReadingOrderValue
                    ? ReadingOrder.RightToLeft
                    : readingOrder == StylesConstants.ContextReadingOrderValue ? ReadingOrder.ContextDependent : ReadingOrder.LeftToRight;
            }
            else if (cellStyleFormat != null)
            {
                cellFormat.ReadingOrder = cellStyleFormat.ReadingOrder;
            }

            return cellFormat;
        }

        private static int? ParseInteger(string value)
        {
            // For example, "3" gives 3, while null, "" or "x" give null.
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : null;
        }
    }
}

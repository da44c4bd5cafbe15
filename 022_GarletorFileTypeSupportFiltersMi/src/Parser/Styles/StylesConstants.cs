/*
 * Element, attribute and value strings for fonts, colors and cell formats in the styles part, plus
 * a metadata key and the default font index.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    internal static class StylesConstants
    {
        public const string Fonts = "fonts";
        public const string Font = "font";

        public const string Colors = "colors";
        public const string IndexedColors = "indexedColors";
        public const string RgbColor = "rgbColor";

        public const string Bold = "b";
        public const string Italic = "i";
        public const string StrikeThrough = "strike";
        public const string Underline = "u";
        public const string VerticalTextAlignment = "vertAlign";
        public const string Size = "sz";
        public const string Color = "color";
        public const string Indexed = "indexed";
        public const string Name = "name";
        public const string Family = "family";
        public const string Scheme = "scheme";
        public const string CharSet = "charset";
        /// <summary>
        /// auto, indexed, rgb, theme and tint are attribute names on a color element, and some of
        /// them combine, such as theme with tint.
        /// </summary>
        public const string AutoColor = "auto";
        public const string Rgb = "rgb";
        public const string ThemeColor = "theme";
        public const string Tint = "tint";
        public const string Value = "val";

        public const string CellFormat = "xf";
        public const string CellStyleFormats = "cellStyleXfs";
        public const string CellFormats = "cellXfs";
        public const string FontId = "fontId";
        public const string ApplyFont = "applyFont";
        /// <summary>
        /// xfId ties a cell format in cellXfs to a cell style format in cellStyleXfs by index.
        /// </summary>
        public const string CellStyleId = "xfId";
        public const string ApplyAlignment = "applyAlignment";
        public const string Alignment = "alignment";
        public const string ReadingOrder = "readingOrder";
        /// <summary>
        /// These match ReadingOrder by ordinal: "0" is ContextDependent and "2" is RightToLeft, so
        /// (ReadingOrder)2 gives RightToLeft.
        /// </summary>
        public const string ContextReadingOrderValue = "0";
        public const string RightToLeftReadingOrderValue = "2";

        public const string CellFormatIndexMetaKey = "CellFormatIndex";

        /// <summary>
        /// Index 0 points at the first font entry in the fonts list.
        /// </summary>
        public const byte DefaultFormattingFontIndex = 0;
    }
}

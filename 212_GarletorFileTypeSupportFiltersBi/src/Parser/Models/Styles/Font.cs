using CellType = DocumentFormat.OpenXml.Spreadsheet.CellType;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Formatting;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles
{
    /// <summary>
    /// A font of the styles part, or the font a run's properties set: every value is nullable, and null means the
    /// font does not set it.
    /// </summary>
    internal class Font
    {
        /// <summary>
        /// A font that sets nothing, for cells whose format applies no font.
        /// </summary>
        public static Font Default => new Font();

        public string Name { get; set; }

        public bool? Bold { get; set; }

        public bool? Italic { get; set; }

        public UnderlineStyle? Underline { get; set; }

        public bool? StrikeThrough { get; set; }

        public double? Size { get; set; }

        public FontColor Color { get; set; }

        public VerticalTextAlignment? VerticalTextAlignment { get; set; }

        public int? Family { get; set; }

        public FontScheme? Scheme { get; set; }

        public int? CharSet { get; set; }

        public bool IsEmpty => Name == null && !Bold.HasValue && !Italic.HasValue && !Underline.HasValue &&
                               !StrikeThrough.HasValue && !Size.HasValue && Color == null &&
                               !VerticalTextAlignment.HasValue && !Family.HasValue && !Scheme.HasValue &&
                               !CharSet.HasValue;

        /// <summary>
        /// The same values, the colors compared by their fields.
        /// </summary>
        public bool IsEqual(Font other)
        {
            return other != null && Name == other.Name && Bold == other.Bold && Italic == other.Italic &&
                   Underline == other.Underline && StrikeThrough == other.StrikeThrough && Size == other.Size &&
                   Equals(Color, other.Color) && VerticalTextAlignment == other.VerticalTextAlignment &&
                   Family == other.Family && Scheme == other.Scheme && CharSet == other.CharSet;
        }

        /// <summary>
        /// The font's values as run properties, so that a cell's font maps to tags as a run's formatting does.
        /// </summary>
        public RunProperties ToRunProperties()
        {
            return new RunProperties
            {
                Bold = Bold,
                Italic = Italic,
                Underline = Underline,
                StrikeThrough = StrikeThrough,
                Size = Size,
                Color = Color,
                VerticalTextAlignment = VerticalTextAlignment,
                FontName = Name,
                FontFamily = Family,
                FontScheme = Scheme,
                FontCharSet = CharSet
            };
        }

        /// <summary>
        /// The font of the cell's format (its style index, the first format without one), where the format applies
        /// its font; its color resolved to an RGB value. A missing cell, or a workbook without formats, has the
        /// default font.
        /// </summary>
        public static Font FromCell(CellType cell, StylesContext stylesContext, FontColorMapper fontColorMapper)
        {
            if (cell == null)
            {
                return Default;
            }

            var cellFormat = stylesContext.GetCellFormat((int)(cell.StyleIndex?.Value ?? 0));
            if (cellFormat == null || !cellFormat.ApplyFont || cellFormat.Font == null)
            {
                return Default;
            }

            var font = cellFormat.Font.Clone();
            if (font.Color != null)
            {
                font.Color = new FontColor { Auto = font.Color.Auto, Rgb = font.Color.Rgb, Theme = font.Color.Theme, Tint = font.Color.Tint, Indexed = font.Color.Indexed };
                fontColorMapper.ConvertFontColorToRgb(font.Color);
            }
            return font;
        }

        private Font Clone() => (Font)MemberwiseClone();
    }
}

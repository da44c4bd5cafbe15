namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    /// <summary>
    /// A font of the styles part (or the run properties of a rich text run): every value is
    /// nullable, and null means the font does not set it.
    /// </summary>
    internal class Font
    {
        /// <summary>
        /// A font that sets nothing, for cells whose format does not apply a font and for
        /// workbooks without fonts.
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
        /// The font's values as run properties, for formatting mapped the same way as a run's.
        /// </summary>
        public Strings.InlineFormatting.RunProperties ToRunProperties()
        {
            return new Strings.InlineFormatting.RunProperties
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
    }
}

using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting
{
    /// <summary>
    /// Every field is nullable; null means the run does not set that value.
    /// </summary>
    internal class RunProperties : IRunProperties<RunProperties>, ICloneable
    {
        public bool? Bold { get; set; }
        public bool? Italic { get; set; }
        public UnderlineStyle? Underline { get; set; }
        public FontColor Color { get; set; }
        public string FontName { get; set; }
        public int? FontFamily { get; set; }
        public FontScheme? FontScheme { get; set; }
        public int? FontCharSet { get; set; }
        public double? Size { get; set; }
        public bool? StrikeThrough { get; set; }
        public VerticalTextAlignment? VerticalTextAlignment { get; set; }

        /// <summary>
        /// A Color object counts as set even when all of its fields are null.
        /// </summary>
        public bool IsEmpty => !Bold.HasValue && !Italic.HasValue && !Underline.HasValue && Color == null &&
                               FontName == null && !FontFamily.HasValue && !FontScheme.HasValue &&
                               !FontCharSet.HasValue && !Size.HasValue && !StrikeThrough.HasValue &&
                               !VerticalTextAlignment.HasValue;

        public bool Any()
        {
            return !IsEmpty;
        }

        /// <summary>
        /// Fills only values the run leaves unset, so the run's own formatting wins.
        /// </summary>
        public void ApplyFont(Font font)
        {
            if (font.IsEmpty)
            {
                return;
            }

            Bold = Bold ?? font.Bold;
            Italic = Italic ?? font.Italic;
            Underline = Underline ?? font.Underline;
            Color = Color ?? font.Color;
            Size = Size ?? font.Size;
            StrikeThrough = StrikeThrough ?? font.StrikeThrough;
            VerticalTextAlignment = VerticalTextAlignment ?? font.VerticalTextAlignment;

            // Name, family, scheme and charset move as one group, so a font's family is never
            // mixed with another font's name.
            if (FontName != null)
            {
                return;
            }
            FontName = font.Name;
            FontFamily = font.Family;
            FontScheme = font.Scheme;
            FontCharSet = font.CharSet;
        }

        /// <summary>
        /// Keeps this side's values where the two differ. For example, Size 11 against 12 gives 11,
        /// and Bold true against true stays null. A value set only on the other side also comes out
        /// as null.
        /// </summary>
        public RunProperties Diff(RunProperties other)
        {
            var d = new RunProperties();
            if (Bold != other.Bold)
            {
                d.Bold = Bold;
            }
            if (Italic != other.Italic)
            {
                d.Italic = Italic;
            }
            if (Underline != other.Underline)
            {
                d.Underline = Underline;
            }
            if (!Equals(Color, other.Color))
            {
                d.Color = Color;
            }
            if (!Equals(Size, other.Size))
            {
                d.Size = Size;
            }
            if (StrikeThrough != other.StrikeThrough)
            {
                d.StrikeThrough = StrikeThrough;
            }
            if (VerticalTextAlignment != other.VerticalTextAlignment)
            {
                d.VerticalTextAlignment = VerticalTextAlignment;
            }
            // A different name carries this side's whole font group.
            if (FontName != other.FontName)
            {
                d.FontName = FontName;
                d.FontFamily = FontFamily;
                d.FontScheme = FontScheme;
                d.FontCharSet = FontCharSet;
            }

            return d;
        }

        /// <summary>
        /// Keeps only values equal on both sides; a value unset on both stays unset.
        /// </summary>
        public RunProperties Intersect(RunProperties other)
        {
            var d = new RunProperties();
            if (Bold == other.Bold)
            {
                d.Bold = Bold;
            }
            if (Italic == other.Italic)
            {
                d.Italic = Italic;
            }
            if (Underline == other.Underline)
            {
                d.Underline = Underline;
            }
            if (Equals(Color, other.Color))
            {
                d.Color = Color;
            }
            if (Equals(Size, other.Size))
            {
                d.Size = Size;
            }
            if (StrikeThrough == other.StrikeThrough)
            {
                d.StrikeThrough = StrikeThrough;
            }
            if (VerticalTextAlignment == other.VerticalTextAlignment)
            {
                d.VerticalTextAlignment = VerticalTextAlignment;
            }
            if (FontName == other.FontName)
            {
                d.FontName = FontName;
                d.FontFamily = FontFamily;
                d.FontScheme = FontScheme;
                d.FontCharSet = FontCharSet;
            }

            return d;
        }

        /// <summary>
        /// Values from this side win, and the other fills the gaps. For example, Bold null and Size
        /// 10 against Bold true and Size 12 give Bold true and Size 10.
        /// </summary>
        public RunProperties Union(RunProperties other)
        {
            var d = new RunProperties
            {
                Bold = Bold ?? other.Bold,
                Italic = Italic ?? other.Italic,
                Underline = Underline ?? other.Underline,
                Color = Color ?? other.Color,
                Size = Size ?? other.Size,
                StrikeThrough = StrikeThrough ?? other.StrikeThrough,
                VerticalTextAlignment = VerticalTextAlignment ?? other.VerticalTextAlignment,
                FontName = FontName,
                FontFamily = FontFamily,
                FontScheme = FontScheme,
                FontCharSet = FontCharSet
            };
            // The other side's font group is taken whole, so this side's family, scheme and
            // charset are replaced even when set.
            if (FontName == null)
            {
                d.FontName = other.FontName;
                d.FontFamily = other.FontFamily;
                d.FontScheme = other.FontScheme;
                d.FontCharSet = other.FontCharSet;
            }

            return d;
        }

        /// <summary>
        /// Shallow copy: the Color object is shared with the clone.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

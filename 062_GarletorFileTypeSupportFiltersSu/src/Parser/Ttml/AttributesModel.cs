using System.Drawing;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Ttml
{
    /// <summary>
    /// The timing and styling attributes of one TTML element, style or region; a value left null
    /// was not given.
    /// </summary>
    public class AttributesModel
    {
        public string Begin { get; set; }
        public string End { get; set; }
        public string Dur { get; set; }
        public string FontFamily { get; set; }
        public float? FontSize { get; set; }
        public bool? Bold { get; set; }
        public bool? Italic { get; set; }
        public bool? Underline { get; set; }
        public bool? StrikeThrough { get; set; }
        public Color? FontColor { get; set; }
        public Color? BackgroundColor { get; set; }
        public string TextDirection { get; set; }
        public TextPosition TextPosition { get; set; }

        /// <summary>
        /// Fills the values this model lacks from <paramref name="other"/> and returns this model,
        /// so values already set win over those of later unions.
        /// </summary>
        public AttributesModel Union(AttributesModel other)
        {
            if (other == null)
            {
                return this;
            }

            Begin = Begin ?? other.Begin;
            End = End ?? other.End;
            Dur = Dur ?? other.Dur;
            FontFamily = FontFamily ?? other.FontFamily;
            FontSize = FontSize ?? other.FontSize;
            Bold = Bold ?? other.Bold;
            Italic = Italic ?? other.Italic;
            Underline = Underline ?? other.Underline;
            StrikeThrough = StrikeThrough ?? other.StrikeThrough;
            FontColor = FontColor ?? other.FontColor;
            BackgroundColor = BackgroundColor ?? other.BackgroundColor;
            TextDirection = TextDirection ?? other.TextDirection;
            TextPosition = TextPosition ?? other.TextPosition;
            return this;
        }
    }
}

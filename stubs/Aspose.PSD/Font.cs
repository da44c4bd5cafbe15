// Stand-in for Aspose.PSD's Font: a font: its name, size and style.
namespace Aspose.PSD
{
    public class Font
    {
        public Font(string name, float size, FontStyle style)
        {
            Name = name;
            Size = size;
            Style = style;
        }

        public string Name { get; }

        public float Size { get; }

        public FontStyle Style { get; }

        public bool Bold => (Style & FontStyle.Bold) != 0;

        public bool Italic => (Style & FontStyle.Italic) != 0;

        public bool Underline => (Style & FontStyle.Underline) != 0;

        public bool Strikeout => (Style & FontStyle.Strikeout) != 0;
    }
}

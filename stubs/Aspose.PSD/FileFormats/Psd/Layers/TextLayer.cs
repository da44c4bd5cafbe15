// Stand-in for Aspose.PSD's TextLayer: a layer of text: its text, font, colour, the fonts its portions use and its
// text data. The stand-in reads no layers, so no text layer comes out of a file.
using Aspose.PSD.FileFormats.Psd.Layers.Text;

namespace Aspose.PSD.FileFormats.Psd.Layers
{
    public class TextLayer : Layer
    {
        private TextFontInfo[] _fonts = new TextFontInfo[0];

        public string Text { get; set; }

        public Font Font { get; set; }

        public Color TextColor { get; set; }

        public IText TextData { get; set; }

        public TextFontInfo[] GetFonts()
        {
            return _fonts;
        }
    }
}

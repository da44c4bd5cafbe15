// Stand-in for Aspose.PSD's TextFontInfo: a font that a text layer uses.
namespace Aspose.PSD.FileFormats.Psd.Layers.Text
{
    public class TextFontInfo
    {
        public string PostScriptName { get; set; }

        public string FamilyName { get; set; }

        public int FontType { get; set; }

        public int Script { get; set; }

        public FontStyle Style { get; set; }

        public bool Synthetic { get; set; }
    }
}

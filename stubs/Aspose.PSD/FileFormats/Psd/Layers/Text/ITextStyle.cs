// Stand-in for Aspose.PSD's ITextStyle: the style of a portion of a text layer.
using Aspose.PSD.FileFormats.Psd;

namespace Aspose.PSD.FileFormats.Psd.Layers.Text
{
    public interface ITextStyle
    {
        double FontSize { get; set; }

        int FontIndex { get; set; }

        bool AutoLeading { get; set; }

        double Leading { get; set; }

        int Tracking { get; set; }

        int Kerning { get; set; }

        bool HindiNumbers { get; set; }

        bool FauxBold { get; set; }

        bool FauxItalic { get; set; }

        bool Underline { get; set; }

        bool Strikethrough { get; set; }

        FontBaseline FontBaseline { get; set; }

        double BaselineShift { get; set; }

        FontCaps FontCaps { get; set; }

        Color FillColor { get; set; }

        Color StrokeColor { get; set; }
    }
}

// Stand-in for Aspose.PSD's ITextPortion: a run of text of one style in a text layer.
namespace Aspose.PSD.FileFormats.Psd.Layers.Text
{
    public interface ITextPortion
    {
        string Text { get; set; }

        ITextStyle Style { get; }

        ITextParagraph Paragraph { get; set; }
    }
}

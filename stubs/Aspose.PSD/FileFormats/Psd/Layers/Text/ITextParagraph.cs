// Stand-in for Aspose.PSD's ITextParagraph: a paragraph of a text layer.
namespace Aspose.PSD.FileFormats.Psd.Layers.Text
{
    public interface ITextParagraph
    {
    }
}

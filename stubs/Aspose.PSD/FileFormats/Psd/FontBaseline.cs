// Stand-in for Aspose.PSD's FontBaseline: the baseline of text: normal, superscript or subscript.
namespace Aspose.PSD.FileFormats.Psd
{
    public enum FontBaseline
    {
        None,
        Superscript,
        Subscript
    }
}

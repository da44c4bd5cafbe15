// Stand-in for Aspose.PSD's FontCaps: the capitals of text: as written, small capitals or all capitals.
namespace Aspose.PSD.FileFormats.Psd
{
    public enum FontCaps
    {
        None,
        SmallCaps,
        AllCaps
    }
}

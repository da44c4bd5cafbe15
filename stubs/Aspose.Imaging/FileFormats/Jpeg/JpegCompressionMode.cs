// Stand-in for Aspose.Imaging's JpegCompressionMode: how a saved JPEG image is compressed.
namespace Aspose.Imaging.FileFormats.Jpeg
{
    public enum JpegCompressionMode
    {
        Baseline,
        Progressive,
        Lossless,
        JpegLs
    }
}

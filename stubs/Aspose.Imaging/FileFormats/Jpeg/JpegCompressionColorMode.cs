// Stand-in for Aspose.Imaging's JpegCompressionColorMode: the colour model of a saved JPEG image.
namespace Aspose.Imaging.FileFormats.Jpeg
{
    public enum JpegCompressionColorMode
    {
        Grayscale,
        YCbCr,
        Cmyk,
        Ycck,
        Rgb
    }
}

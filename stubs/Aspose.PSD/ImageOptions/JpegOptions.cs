// Stand-in for Aspose.PSD's JpegOptions: options for saving an image as JPEG.
namespace Aspose.PSD.ImageOptions
{
    public class JpegOptions : ImageOptionsBase
    {
        public int Quality { get; set; } = 75;
    }
}

// Stand-in for Aspose.Imaging's JpegOptions: options for saving a JPEG image.
using Aspose.Imaging.FileFormats.Jpeg;

namespace Aspose.Imaging.ImageOptions
{
    public class JpegOptions : ImageOptionsBase
    {
        public JpegCompressionMode CompressionType { get; set; }

        public JpegCompressionColorMode ColorType { get; set; }

        public int Quality { get; set; } = 75;
    }
}

// Stand-in for Aspose.Imaging's JpegImage: a JPEG image. It is saved as JPEG through System.Drawing at the
// quality the options give; a raster image of any other kind is saved as JPEG the same way.
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Aspose.Imaging.ImageOptions;

namespace Aspose.Imaging.FileFormats.Jpeg
{
    public class JpegImage : RasterImage
    {
        internal JpegImage(byte[] content)
            : base(content)
        {
        }

        public override void Save(Stream stream, ImageOptionsBase options)
        {
            var quality = (options as JpegOptions)?.Quality ?? 75;
            var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (var parameters = new EncoderParameters(1))
            using (var bitmap = ToBitmap())
            {
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                bitmap.Save(stream, codec, parameters);
            }
        }
    }
}

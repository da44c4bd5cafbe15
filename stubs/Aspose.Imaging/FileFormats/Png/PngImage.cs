// Stand-in for Aspose.Imaging's PngImage: a PNG image. It is saved as PNG through System.Drawing, in full
// colour whatever colour type and palette the options ask for.
using System.Drawing.Imaging;
using System.IO;

namespace Aspose.Imaging.FileFormats.Png
{
    public class PngImage : RasterImage
    {
        internal PngImage(byte[] content)
            : base(content)
        {
        }

        public override void Save(Stream stream, ImageOptionsBase options)
        {
            using (var bitmap = ToBitmap())
            {
                bitmap.Save(stream, ImageFormat.Png);
            }
        }
    }
}

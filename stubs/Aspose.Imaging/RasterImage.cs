// Stand-in for Aspose.Imaging's RasterImage: an image made of pixels, decoded through System.Drawing when
// it is saved.
using System.Drawing;
using System.IO;

namespace Aspose.Imaging
{
    public abstract class RasterImage : Image
    {
        protected RasterImage(byte[] content)
            : base(content)
        {
        }

        internal Bitmap ToBitmap()
        {
            using (var stream = new MemoryStream(Content))
            using (var decoded = System.Drawing.Image.FromStream(stream))
            {
                return new Bitmap(decoded);
            }
        }
    }
}

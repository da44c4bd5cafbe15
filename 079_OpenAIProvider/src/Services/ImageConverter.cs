/*
 * Turns a GDI+ image into a frozen WPF BitmapImage by writing it as PNG bytes to memory and
 * decoding them back.
 */
namespace OpenAI.Provider.Services
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Media.Imaging;

    public class ImageConverter
    {
        /// <summary>
        /// Converts a System.Drawing.Image to WPF's BitmapImage.
        /// </summary>
        /// <returns>Converted BitmapImage.</returns>
        public BitmapImage ConvertImageFrom(Image image)
        {
            var ms          = new MemoryStream();
            var bitmapImage = new BitmapImage();

            bitmapImage.BeginInit();

            image.Save(ms, ImageFormat.Png);
            // Save leaves the stream position at the end, so it is rewound for the bitmap to read
            // from the first byte.
            ms.Seek(0, SeekOrigin.Begin);

            bitmapImage.StreamSource = ms;
            bitmapImage.EndInit();
            // Freezing makes the bitmap read-only, so it can be used from threads other than the
            // one that created it.
            bitmapImage.Freeze();

            return bitmapImage;
        }
    }
}

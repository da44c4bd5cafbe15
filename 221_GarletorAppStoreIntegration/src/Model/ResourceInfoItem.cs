/*
 * Describes a linked info tile, with an image converted from a location string.
 */
using System.Windows.Media;

namespace Garletor.AppStoreIntegration.Model
{
    public class ResourceInfoItem
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        public string ImageLocation { get; set; }
        public string HyperlinkText { get; set; }
        public ImageSource Image => GetImageSource();

        private ImageSource GetImageSource()
        {
            // The conversion runs on every read of Image. The as cast gives null when the
            // converter returns something that is not an ImageSource.
            ImageSource image = new ImageSourceConverter().ConvertFromString(ImageLocation) as ImageSource;

            return image;
        }
    }
}

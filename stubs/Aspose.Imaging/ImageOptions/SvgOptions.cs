// Stand-in for Aspose.Imaging's SvgOptions: options for saving a SVG image (the stand-in writes it as read).
namespace Aspose.Imaging.ImageOptions
{
    public class SvgOptions : ImageOptionsBase
    {
        public bool Compress { get; set; }
    }
}

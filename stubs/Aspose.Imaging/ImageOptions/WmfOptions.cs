// Stand-in for Aspose.Imaging's WmfOptions: options for saving a WMF image (the stand-in writes it as read).
namespace Aspose.Imaging.ImageOptions
{
    public class WmfOptions : ImageOptionsBase
    {
        public bool Compress { get; set; }
    }
}

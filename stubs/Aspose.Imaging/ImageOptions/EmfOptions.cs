// Stand-in for Aspose.Imaging's EmfOptions: options for saving a EMF image (the stand-in writes it as read).
namespace Aspose.Imaging.ImageOptions
{
    public class EmfOptions : ImageOptionsBase
    {
        public bool Compress { get; set; }
    }
}

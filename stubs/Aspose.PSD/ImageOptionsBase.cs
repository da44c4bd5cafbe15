// Stand-in for Aspose.PSD's ImageOptionsBase: the options an image is saved with.
namespace Aspose.PSD
{
    public abstract class ImageOptionsBase
    {
    }
}

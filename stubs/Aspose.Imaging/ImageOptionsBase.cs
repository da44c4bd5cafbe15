// Stand-in for Aspose.Imaging's ImageOptionsBase: the options an image is saved with.
namespace Aspose.Imaging
{
    public abstract class ImageOptionsBase
    {
    }
}

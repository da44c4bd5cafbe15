// Stand-in for Aspose.Imaging's WmfImage: a vector image. The stand-in saves it as it was read.
namespace Aspose.Imaging.FileFormats.Wmf
{
    public class WmfImage : Image
    {
        internal WmfImage(byte[] content)
            : base(content)
        {
        }
    }
}

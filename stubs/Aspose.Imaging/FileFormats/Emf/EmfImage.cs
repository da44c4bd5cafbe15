// Stand-in for Aspose.Imaging's EmfImage: a vector image. The stand-in saves it as it was read.
namespace Aspose.Imaging.FileFormats.Emf
{
    public class EmfImage : Image
    {
        internal EmfImage(byte[] content)
            : base(content)
        {
        }
    }
}

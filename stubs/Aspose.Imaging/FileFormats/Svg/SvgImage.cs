// Stand-in for Aspose.Imaging's SvgImage: a vector image. The stand-in saves it as it was read.
namespace Aspose.Imaging.FileFormats.Svg
{
    public class SvgImage : Image
    {
        internal SvgImage(byte[] content)
            : base(content)
        {
        }
    }
}

// Stand-in for Aspose.PSD's SectionDividerLayer: the layer that closes a layer group.
namespace Aspose.PSD.FileFormats.Psd.Layers
{
    public class SectionDividerLayer : Layer
    {
    }
}

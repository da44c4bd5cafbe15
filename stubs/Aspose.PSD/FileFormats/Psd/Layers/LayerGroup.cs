// Stand-in for Aspose.PSD's LayerGroup: a layer that groups the layers that follow it, up to its divider.
namespace Aspose.PSD.FileFormats.Psd.Layers
{
    public class LayerGroup : Layer
    {
    }
}

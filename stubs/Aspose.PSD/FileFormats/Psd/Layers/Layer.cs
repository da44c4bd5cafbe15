// Stand-in for Aspose.PSD's Layer: a layer of a Photoshop image: its name and whether it shows.
namespace Aspose.PSD.FileFormats.Psd.Layers
{
    public class Layer
    {
        public string DisplayName { get; set; }

        public bool IsVisible { get; set; } = true;
    }
}

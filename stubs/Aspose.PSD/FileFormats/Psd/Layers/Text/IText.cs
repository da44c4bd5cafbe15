// Stand-in for Aspose.PSD's IText: the text data of a text layer: its portions, which can be made, added and removed,
// and written back into the layer.
namespace Aspose.PSD.FileFormats.Psd.Layers.Text
{
    public interface IText
    {
        ITextPortion[] Items { get; }

        ITextPortion ProducePortion();

        void AddPortion(ITextPortion portion);

        void RemovePortion(int index);

        void UpdateLayerData();
    }
}

// Stand-in for Aspose.Imaging's IColorPalette: a colour palette for indexed images.
namespace Aspose.Imaging
{
    public interface IColorPalette
    {
        int EntriesCount { get; }
    }
}

// Stand-in for Aspose.Imaging's PngColorType: the colour type of a saved PNG image.
namespace Aspose.Imaging.FileFormats.Png
{
    public enum PngColorType
    {
        Grayscale = 0,
        Truecolor = 2,
        IndexedColor = 3,
        GrayscaleWithAlpha = 4,
        TruecolorWithAlpha = 6
    }
}

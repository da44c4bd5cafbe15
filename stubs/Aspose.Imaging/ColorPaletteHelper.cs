// Stand-in for Aspose.Imaging's ColorPaletteHelper. The stand-in builds no palette from the pixels: it hands
// back a palette of the asked size, and images are saved in full colour (see PngImage).
namespace Aspose.Imaging
{
    public static class ColorPaletteHelper
    {
        public static IColorPalette GetCloseTransparentImagePalette(RasterImage image, int entriesCount)
        {
            return new SizedPalette(entriesCount);
        }

        private class SizedPalette : IColorPalette
        {
            public SizedPalette(int entriesCount)
            {
                EntriesCount = entriesCount;
            }

            public int EntriesCount { get; }
        }
    }
}

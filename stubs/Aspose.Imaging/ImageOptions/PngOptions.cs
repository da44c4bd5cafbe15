// Stand-in for Aspose.Imaging's PngOptions: options for saving a PNG image.
using Aspose.Imaging.FileFormats.Png;

namespace Aspose.Imaging.ImageOptions
{
    public class PngOptions : ImageOptionsBase
    {
        public int CompressionLevel { get; set; }

        public bool Progressive { get; set; }

        public PngColorType ColorType { get; set; }

        public IColorPalette Palette { get; set; }
    }
}

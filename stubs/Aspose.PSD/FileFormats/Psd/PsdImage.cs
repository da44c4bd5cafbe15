// Stand-in for Aspose.PSD's PsdImage: a Photoshop image. The stand-in reads no layers out of the file and cannot draw it, so it cannot be saved as a picture.
using System;

namespace Aspose.PSD.FileFormats.Psd
{
    public class PsdImage : Image
    {
        internal PsdImage()
        {
        }

        public override FileFormat FileFormat => FileFormat.Psd;

        public override void Save(string filePath, ImageOptionsBase options)
        {
            throw new NotSupportedException("The Aspose.PSD stand-in cannot draw a Photoshop image as a picture.");
        }
    }
}

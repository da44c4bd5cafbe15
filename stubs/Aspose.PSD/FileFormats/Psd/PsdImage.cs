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

        /// <summary>
        /// The layers of the image, which the stand-in cannot read.
        /// </summary>
        public Layers.Layer[] Layers => throw new NotSupportedException("The Aspose.PSD stand-in reads no layers of a Photoshop image.");

        public void Save(string filePath)
        {
            throw new NotSupportedException("The Aspose.PSD stand-in cannot write a Photoshop image.");
        }

        public override void Save(string filePath, ImageOptionsBase options)
        {
            throw new NotSupportedException("The Aspose.PSD stand-in cannot draw a Photoshop image as a picture.");
        }
    }
}
